using UnityEngine;
using UnityEngine.UI;

public class Drop_And_Go_Popup_Scripts : MonoBehaviour
{
    public Button btnClose;
    public GameObject DropPopup;

    void Start ()
    {
        Debug.Log("");
        btnClose.onClick.AddListener(()=>
        {
            DropPopup.SetActive(false);
        });
    }

    void Update ()
    {

    }
}
