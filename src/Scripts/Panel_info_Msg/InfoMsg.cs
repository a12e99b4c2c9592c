/*
 * Shows a message panel, or hides it instead while the meld-card view is open, and can append a
 * seconds countdown to the stored message.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoMsg : BaseGame
{

    public Text TxtMsg;

    string message;

    private void OnEnable()
    {
        TxtMsg.text = "";
    }

    public void Show_With_Msg(string pMsg)
    {
        if (!GamePlayObj.CardsContainerObj.gameObjectMeldCard.activeSelf)
        {
            Show();
            TxtMsg.text = pMsg;
            message = pMsg;
        }
        else
        {
            Hide(false);
        }
    }

    public void Start_Count_Timer(int pCounter)
    {

        KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 0.01f, (obj) =>
      {
          Destroy(obj);
          KpCommon_Mono_Functions.StartSecondsCounter(gameObject, (seconds) =>
        {
            // With pCounter 10, after 3 seconds this shows the message plus "7 seconds"; once the
            // count passes zero the counter stops and 0 stays.
            int counter = pCounter - seconds;
            if (counter < 0)
            {
                KpCommon_Mono_Functions.StopSecondsCounter(gameObject);
                counter = 0;
            }
            TxtMsg.text = message + " " + counter + " seconds";
        });

      });

    }

}
