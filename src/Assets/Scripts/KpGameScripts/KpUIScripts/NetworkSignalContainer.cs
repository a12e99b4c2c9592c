using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class NetworkSignalContainer : MonoBehaviour
{
    public Button btnReconnect;
    public Button btnHideShowSignalView;

    public Image ImgSignal, ImgGameServerConnection;
    public List<Sprite> ArrSignalSprite;
    public List<Sprite> ArrGameServerConnectionSprite;

    public Animator animatorObj;
    private bool isVisible = true;

    void Start()
    {
        btnReconnect.onClick.AddListener(() =>
        {
            if (btnReconnect.IsInteractable())
            {
                //Disable button for a while
                btnReconnect.interactable = false;
                KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 8, delegate (KpCommon_Mono_Functions sender)
                {
                    btnReconnect.interactable = true;
                    Destroy(sender);
                });

                if (KpServerManager.Instance.sfs != null) KpServerManager.Instance.sfs.Disconnect();
                KpServerManager.Instance.ConnectToServer();
            }
        });
    }

    public void setNetworkSinalStrength(int lagValue, bool isHostReachable)
    {
        Sprite sprite_P2PS;

        if (lagValue > 300 || isHostReachable == false)
        {
            sprite_P2PS = ArrSignalSprite[0];
        }
        else if (lagValue > 150)
        {
            sprite_P2PS = ArrSignalSprite[1];
        }
        else if (lagValue > 90)
        {
            sprite_P2PS = ArrSignalSprite[2];
        }
        else
        {
            sprite_P2PS = ArrSignalSprite[3];
        }
        ImgSignal.sprite = sprite_P2PS;

        Sprite sprite_GSC;

        if (isHostReachable == false)
        {
            sprite_GSC = ArrGameServerConnectionSprite[0];
        }
        else
        {
            sprite_GSC = ArrGameServerConnectionSprite[1];
        }
        ImgGameServerConnection.sprite = sprite_GSC;
    }
}
