using UnityEngine.UI;

/// --> "Auto drop" check box of the table (ButtonStats.toggleBoxAutoDrop)
/// Clicking ticks or clears it ; when the turn comes with the box ticked , PlayerContainer drops the game
public class ToggleBox : BaseGame
{
    public Button BtnCheckBox;
    public Image ImgCheck;          //the tick

    public bool isCheck = false;

    void Start()
    {
        ImgCheck.gameObject.SetActive(isCheck);

        BtnCheckBox.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            isCheck = !isCheck;
            ImgCheck.gameObject.SetActive(isCheck);
        });
    }

    public void Uncheck()
    {
        isCheck = false;
        ImgCheck.gameObject.SetActive(false);
    }
}
