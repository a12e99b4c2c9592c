/*
 * Shows the tournaments of one category in a table view and lets the player join, unjoin, rejoin a
 * running tournament, or open its info page. Show stores the category id and calls FetchList,
 * which asks the server for the list and, on error code "0", replaces listItem and reloads the
 * table; the data source methods then read listItem by row. Cell buttons report their row index to
 * JoinButtonCallback or BtnTournyInfoCallback. A successful join or unjoin refreshes the list once
 * the player dismisses the result alert, and server tournament events refresh it without a loader.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Assets.Scripts.TableView;
using Assets.Scripts;

public class TournamentListVC : KpBaseMono, ITableViewDataSource, ITableViewDelegate
{
    /// <summary>
    /// Source for row count and cell contents; each successful fetch replaces the whole list rather
    /// than merging into it.
    /// </summary>
    List<TournamentListResponse.ResponsePacket> listItem = new List<TournamentListResponse.ResponsePacket>();

    public Dashboard_Mobile dashboard_MobileObj;

    public Assets.Scripts.TableView.TableView tableView;
    private Rect cellRect;

    /// <summary>
    /// Sent as TOURNAMENT_CATEGORY_ID; stays null until Show sets it.
    /// </summary>
    private string tournamnetTypeId;

    void Start()
    {
        // Hooked up in Start so server tournament events trigger FetchOnEventList, a refresh with
        // no loader.
        KpServerManager.Instance.TournamentEventCallback = FetchOnEventList;
       
        this.SetTableViewDelegate(this, tableView);
		GameObject go = this.RegisterTableViewCell(this.tableView, "TOURNAMENT_CELL", "TOURNAMENT_CELL");
		// Every row uses this height, read once from the registered cell's RectTransform.
		this.cellRect = go.GetComponent<RectTransform>().rect;
		this.DelayReloadTable(this.tableView);
    }

    public void Show(string id, string name)
    {
        tournamnetTypeId = id;
        FetchList(true);
    }

    public int NumberOfRowsInTableView(Assets.Scripts.TableView.TableView tableView)
	{
		return this.listItem.Count;
	}

	public float SizeForRowInTableView(Assets.Scripts.TableView.TableView tableView, int row)
	{
		return this.cellRect.height;
	}

	public TableViewCell CellForRowInTableView(Assets.Scripts.TableView.TableView tableView, int row)
	{
		var cell = tableView.ReusableCellForRow("TOURNAMENT_CELL", row) as TournamentListCell;
        cell.SetData(listItem[row]);

        // The row index is stored on the cell so its Join and Info buttons can report which
        // listItem entry they belong to.
        cell.index = row;
        cell.JoinCallback = JoinButtonCallback;
        cell.InfoCallback = BtnTournyInfoCallback;

        return cell;
	}


    public void BtnTournyInfoCallback(int index)
    {
        dashboard_MobileObj.WebContainer.ShowWebView("Tournaments", "&cloned_tournaments_id="+listItem[index].cloned_tournaments_id, false);
    }

	public void JoinButtonCallback(int index)
	{
        TournamentListResponse.ResponsePacket packetObj = listItem[index];

        // Only "Running" and "Registration_Start" lead to any action; any other status makes the
        // button do nothing.
        if (packetObj.tournament_status.Equals("Running"))
        {
            // A running tournament is entered only by an already joined player, as a rejoin built
            // from a local game description that uses the cloned tournament id as both table id
            // and user game token.
            if(packetObj.is_joined){
                
                KpGlobalData.SetGlobalData(packetObj.cloned_tournaments_id, packetObj.cloned_tournaments_id, null, "Tournament");
                
                GameListResponse.ResponsePacket expectedPacketObj = new GameListResponse.ResponsePacket();
                expectedPacketObj.token = KpGlobalData.GameId;
                expectedPacketObj.gameType = "Tournament";
                expectedPacketObj.gameTitle = "Tournament";
                expectedPacketObj.gameSubType = "Deals";
                expectedPacketObj.numberOfCards = "13";
                expectedPacketObj.numberOfDeck = "2";
                expectedPacketObj.seats = "6";
                expectedPacketObj.pointValue = 0;
                expectedPacketObj.entryFee = "";
                expectedPacketObj.poolGameType = "";
                expectedPacketObj.poolDealPrize = "";
                expectedPacketObj.prizeAfterDeduction = "";
                expectedPacketObj.deals = "6";
                expectedPacketObj.activePlayers = "0";
                expectedPacketObj.isSelected = true;

                AlreadyJoinedGameResponse.AlreadyJoinedGameBean gameViewDetails = new AlreadyJoinedGameResponse.AlreadyJoinedGameBean();
                gameViewDetails.tableId = packetObj.cloned_tournaments_id;
                gameViewDetails.userGameToken = packetObj.cloned_tournaments_id;
                gameViewDetails.responsePacket = expectedPacketObj;

                dashboard_MobileObj.ReJoinGame(gameViewDetails);

            }
        }
        else if (packetObj.tournament_status.Equals("Registration_Start"))
        {
            // Waitlisted or not, a player who has not joined sends the same "JOIN" request; a
            // joined player sends "UN_JOIN".
            if (packetObj.is_waiting_list && !packetObj.is_joined)
            {
                // waitlist
                JoinUnJoin("JOIN", packetObj.cloned_tournaments_id, "Joining Tournament");
            }
            else if (!packetObj.is_waiting_list && !packetObj.is_joined)
            {
                // join
                JoinUnJoin("JOIN", packetObj.cloned_tournaments_id, "Joining Tournament");

            }
            else if (packetObj.is_joined)
            {
                // unjoin
                JoinUnJoin("UN_JOIN", packetObj.cloned_tournaments_id, "Unjoining Tournament");
            }

        }

	}


	public void TableViewDidHighlightCellForRow(Assets.Scripts.TableView.TableView tableView, int row)
	{
	}

	public void TableViewDidSelectCellForRow(Assets.Scripts.TableView.TableView tableView, int row)
	{

	}

    public void FetchList(bool isLoading)
    {
        TournamentRequest request = new TournamentRequest();
        // The player's access token is what goes in USER_ID.
        request.USER_ID = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        request.TOURNAMENT_DATA_EVENT_SUBTYPE = "TOURNAMENT_LIST";
        request.TOURNAMENT_CATEGORY_ID = tournamnetTypeId;

        // The loader is skipped for event-driven refreshes, which pass false.
        if (isLoading)
        {
            KpCommon_Mono_Functions.CreateLoader(dashboard_MobileObj.transform).Show();
        }
        
        KpServerManager.Instance.TournamentListRequest(request, (TournamentListResponse obj) =>
        {
            // The loader is removed before the result is checked, so it goes away on both success
            // and failure.
            KpCommon_Mono_Functions.DestroyLoader();

            if (obj.errorCode.Equals("0"))
            {
                listItem = obj.responsePacket;
                tableView.ReloadData();
            }
            else
            {
                AlertView alertObj = KpCommon_Mono_Functions.CreateAlert(dashboard_MobileObj.transform);
                alertObj.Show("Ok", obj.message, () =>
                {
                    alertObj.Hide(true);
                });
            }
        });
    }

    public void FetchOnEventList()
    {
        FetchList(false);
    }

    public void JoinUnJoin(string type, string id, string message)
    {
        KpCommon_Mono_Functions.CreateLoader(dashboard_MobileObj.transform).Show(message);

        TournamentJoinUnJoinRequest request = new TournamentJoinUnJoinRequest();
        request.USER_ID = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        request.TOURNAMENT_DATA_EVENT_SUBTYPE = type;
        request.TOURNAMENT_ID = id;

        KpServerManager.Instance.TournamentJoinUnJoinRequest(request, (TournamentJoinUnJoinResponse obj) =>
        {
            KpCommon_Mono_Functions.DestroyLoader();

            // The alert appears for both outcomes; only a success refetches the list, with a
            // loader, and only after OK is pressed.
            KpCommon_Mono_Functions.CreateAlert(dashboard_MobileObj.transform).Show("Ok", obj.message, () =>
            {
                KpCommon_Mono_Functions.DestroyAlert();
                if (obj.errorCode.Equals("0"))
                {
                    FetchList(true);
                }
            });
        });
    }
}
