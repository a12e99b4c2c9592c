/*
 * Deactivates the popup object whenever the close button is clicked; Start attaches the listener.
 */
using UnityEngine;
using UnityEngine.UI;

public class Drop_Go_Popup : MonoBehaviour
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
