/*
 * Shows network quality with two images and offers a reconnect button. setNetworkSinalStrength
 * picks one of four signal sprites from the lag value and host reachability, and one of two
 * server-connection sprites from reachability alone. The reconnect handler is registered in Start;
 * it disables the button for 8 seconds, closes any existing server connection and then calls
 * ConnectToServer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class NetworkSignalContainer : MonoBehaviour
{
    public Button btnReconnect;
    public Button btnHideShowSignalView;

    public Image ImgSignal, ImgGameServerConnection;
    /// <summary>
    /// Index 0 shows the weakest signal and index 3 the strongest; the list needs at least four
    /// entries or the lookup throws.
    /// </summary>
    public List<Sprite> ArrSignalSprite;
    /// <summary>
    /// Index 0 is shown when the host is unreachable and index 1 when it is reachable; the list
    /// needs two entries.
    /// </summary>
    public List<Sprite> ArrGameServerConnectionSprite;

    public Animator animatorObj;
    private bool isVisible = true;

    void Start()
    {
        btnReconnect.onClick.AddListener(() =>
        {
            // Clicks that arrive during the 8-second cooldown fail this check and are ignored.
            if (btnReconnect.IsInteractable())
            {
                //Disable button for a while
                btnReconnect.interactable = false;
                KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 8, delegate (KpCommon_Mono_Functions sender)
                {
                    btnReconnect.interactable = true;
                    // Removes the helper component passed to the callback once the button has been
                    // re-enabled.
                    Destroy(sender);
                });

                // When sfs is null only the connect call runs; otherwise the old connection is
                // closed before the new one starts.
                if (KpServerManager.Instance.sfs != null) KpServerManager.Instance.sfs.Disconnect();
                KpServerManager.Instance.ConnectToServer();
            }
        });
    }

    public void setNetworkSinalStrength(int lagValue, bool isHostReachable)
    {
        Sprite signalSprite;

        // The first branch that passes wins, so an unreachable host gives sprite 0 at any lag. The
        // tests are strictly greater-than, so a lag exactly equal to a threshold falls through to
        // the next, better branch.
        if (lagValue > KpConstants.NETWORK_STRENGTH_VALUE_1 || isHostReachable == false)
        {
            signalSprite = ArrSignalSprite[0];
        }
        else if (lagValue > KpConstants.NETWORK_STRENGTH_VALUE_2)
        {
            signalSprite = ArrSignalSprite[1];
        }
        else if (lagValue > KpConstants.NETWORK_STRENGTH_VALUE_3)
        {
            signalSprite = ArrSignalSprite[2];
        }
        else
        {
            signalSprite = ArrSignalSprite[3];
        }
        ImgSignal.sprite = signalSprite;

        Sprite connectionSprite;

        if (isHostReachable == false)
        {
            connectionSprite = ArrGameServerConnectionSprite[0];
        }
        else
        {
            connectionSprite = ArrGameServerConnectionSprite[1];
        }
        ImgGameServerConnection.sprite = connectionSprite;
    }
}
