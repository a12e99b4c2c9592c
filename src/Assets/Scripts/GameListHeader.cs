/*
 * Relabels the child Text of the five header buttons for the point, pool or deal list layouts.
 * Each call overwrites all five labels; the pool and deal methods set the same titles.
 */
using System;
using Assets.Scripts.TableView;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts{
public class GameListHeader : MonoBehaviour {

    public Button BtnName;
    public Button BtnMaxPlayers;
    public Button BtnPointValue;
    public Button BtnMinEntryFee;
    public Button BtnAction;

    public   void UpdateTitlesForPointRummy()
    {
       
        BtnName.GetComponentInChildren<Text>().text = "Name";
        BtnMaxPlayers.GetComponentInChildren<Text>().text = "Max Players";
        BtnPointValue.GetComponentInChildren<Text>().text = "Point Value";
        BtnMinEntryFee.GetComponentInChildren<Text>().text = "Min Entry";
        BtnAction.GetComponentInChildren<Text>().text = "Action";

    }

    public   void UpdateTitlesForPoolRummy()
    {
       
        BtnName.GetComponentInChildren<Text>().text = "Name";
        BtnMaxPlayers.GetComponentInChildren<Text>().text = "Max Players";
        // Third and fourth columns read Entry Fee and Prize, matching the non-Points cells in
        // GameListContainer.
        BtnPointValue.GetComponentInChildren<Text>().text = "Entry Fee";
        BtnMinEntryFee.GetComponentInChildren<Text>().text = "Prize";
        BtnAction.GetComponentInChildren<Text>().text = "Action";

    } 
    
    public  void UpdateTitlesForDealRummy()
    {
        BtnName.GetComponentInChildren<Text>().text = "Name";
        BtnMaxPlayers.GetComponentInChildren<Text>().text = "Max Players";
        BtnPointValue.GetComponentInChildren<Text>().text = "Entry Fee";
        BtnMinEntryFee.GetComponentInChildren<Text>().text = "Prize";
        BtnAction.GetComponentInChildren<Text>().text = "Action";

    }
}
}
