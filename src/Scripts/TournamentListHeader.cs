/*
 * Builds a row of toggles, one per tournament category fetched from the server, and keeps exactly
 * one of them on. Each enable calls FetchList, whose callback replaces listItem, rebuilds the
 * toggles in SetData and selects the first entry. Selecting a toggle shows that category's
 * tournaments in the dashboard's tournament list view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts;

public class TournamentListHeader : KpBaseMono
{
    List<TournamentResponse.ResponsePacket> listItem = new List<TournamentResponse.ResponsePacket>();
    public Dashboard_Mobile dashboard_MobileObj;

    public GameObject parentView;
    public GameObject itemCell;

    void Start()
    {
    }

    void OnEnable(){
        FetchList();
    }

    public void FetchList()
    {
        listItem.Clear();

        TournamentRequest request = new TournamentRequest();
        // The request's USER_ID field carries the player's access token.
        request.USER_ID = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        request.TOURNAMENT_DATA_EVENT_SUBTYPE = "TOURNAMENT_TYPE";
        KpServerManager.Instance.TournamentRequest(request, (TournamentResponse obj) =>
        {
            listItem = obj.responsePacket;
            SetData();
            // An empty response leaves the row empty and selects nothing, so ClickCallBack never
            // indexes an empty list.
            if (listItem.Count > 0) {
                ClickCallBack(0);
            }
        });
    }

    void SetData()
    {

        // Destroy only takes effect at the end of the frame, so DetachChildren is needed to stop
        // the old cells from being counted when ClickCallBack collects toggles in the same frame.
        foreach (Transform child in parentView.transform)
            Destroy(child.gameObject);
        parentView.transform.DetachChildren();

        for (int i = 0; i < listItem.Count; i++)
		{

            GameObject newGameViewComp = Instantiate(itemCell);
            newGameViewComp.SetActive(true);
            Text textObj = newGameViewComp.GetComponentInChildren<Text>();
            textObj.text = listItem[i].name;
            newGameViewComp.transform.localScale = new Vector3(1,1,1);
            textObj.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);

            // Copying i into a local gives each listener its own index; capturing the loop
            // variable itself would make every toggle report listItem.Count.
            var index = i;
            Toggle toggle = newGameViewComp.GetComponent<Toggle>();
            toggle.onValueChanged.AddListener((bool arg) => {
                if(arg)
                    ClickCallBack(index);
            });
            newGameViewComp.transform.SetParent(parentView.transform, false);
		}
    }


    void ClickCallBack(int index)
    {
        // Toggle order matches listItem order because cells are parented in list order. Setting
        // isOn raises onValueChanged, but the listener ignores the off events.
        Toggle[] toggles = parentView.GetComponentsInChildren<Toggle>();
        for(int i=0;i<toggles.Length;i++){
            if(i == index){
                toggles[i].isOn = true;
            }else{
                toggles[i].isOn = false;
            }
        }


        dashboard_MobileObj.tournamentListVCObj.Show(listItem[index].id, listItem[index].name);
    }
}
