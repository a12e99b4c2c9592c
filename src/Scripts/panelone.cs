/*
 * Flips paneltwo's visibility on each showhidepanelone call, and the close button hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class panelone : MonoBehaviour
{
    public GameObject paneltwo;
    public Button btnClose;

    int counter = 0;

    public void showhidepanelone()
    {
        counter++;
        // Odd counts hide, even counts show; the close button leaves counter unchanged.
        if (counter % 2 == 1)
        {
            paneltwo.gameObject.SetActive(false);
        }
        else
        {
            paneltwo.gameObject.SetActive(true);
        }
    }

    public void Start()
    {
        btnClose.onClick.AddListener(() =>
        {
            paneltwo.SetActive(false);
        });
    }
}
