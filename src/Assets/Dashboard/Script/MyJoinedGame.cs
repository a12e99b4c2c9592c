/*
 * Lists the games the player has already joined and lets the player rejoin one. Start prepares the
 * table and calls FetchGameList, which shows a loader while it asks the server for the list;
 * LoadData then reloads the table and shows the "No Active Games" label when the list is empty.
 * Each row's action button stores the game's token and table in KpGlobalData, closes this view,
 * and rejoins through PlayButtonCallback if it is set, otherwise through the dashboard.
 * RefreshList lets a caller replace the list from a response it already has.
 */
using Assets.Scripts.TableView;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts;

public class MyJoinedGame : KpBaseMono, ITableViewDataSource, ITableViewDelegate
{
    public Button BtnClose;

    public TableView tableView;

    public Text tvEmptyGame;

    public Dashboard_Mobile dashboard_MobileObj;
    /// <summary>
    /// When this is set, the caller takes over rejoining and the dashboard's ReJoinGame is skipped.
    /// </summary>
    public Action<AlreadyJoinedGameResponse.AlreadyJoinedGameBean> PlayButtonCallback;

    private List<AlreadyJoinedGameResponse.AlreadyJoinedGameBean> joinedGameList;

    private Rect cellRect;

    void Start()
    {
        BtnClose.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            Hide(true);
        });

        // The list is created before the table is wired, so row counts work before the first
        // server reply arrives.
        joinedGameList = new List<AlreadyJoinedGameResponse.AlreadyJoinedGameBean>();

        MyGamesCell cell =
          (RegisterTableViewCell(tableView, "MyGamesCell", "MyGamesCell"))
              .GetComponent<MyGamesCell>();
        cellRect = cell.GetComponent<RectTransform>().rect;
        SetTableViewDelegate(this, tableView);
        DelayReloadTable(tableView);

        FetchGameList();
    }

    public int NumberOfRowsInTableView(TableView tableView)
    {
        return joinedGameList.Count;
    }

    public float SizeForRowInTableView(TableView tableView, int row)
    {
        // Both bounds are equal, so every row gets the template height read in Start.
        return UnityEngine.Random.Range(cellRect.height, cellRect.height);
    }

    public TableViewCell CellForRowInTableView(TableView tableView, int row)
    {
        MyGamesCell cell = tableView.ReusableCellForRow("MyGamesCell", row) as MyGamesCell;
        var rowModel = joinedGameList[row];
        cell.btnGameType.GetComponentInChildren<Text>().text = "ID - #" + rowModel.tableId + " - " + rowModel.responsePacket.gameTitle;
        string gameDescription = "None";
        if (rowModel.responsePacket.gameSubType.Equals("Deals"))
        {
            // Example: 2 seats, 2 deals and a fee of 80 give "(2p - Best of 2 - Rs 80)"; a subtype
            // that matches no branch leaves "None".
            gameDescription = "(" + rowModel.responsePacket.seats + "p - Best of " + rowModel.responsePacket.deals + " - Rs " + rowModel.responsePacket.getEntryFee() + ")";
        }
        else if (rowModel.responsePacket.gameSubType.Equals("Points"))
        {
            gameDescription = "(" + rowModel.responsePacket.seats + "p -  " + rowModel.responsePacket.pointValue + "pts)";
        }
        else if (rowModel.responsePacket.gameSubType.Equals("Pool"))
        {
            gameDescription = "(" + rowModel.responsePacket.seats + "p - " + rowModel.responsePacket.poolGameType + " - Rs " + rowModel.responsePacket.getEntryFee() + ")";
        }

        cell.btnGameDes.GetComponentInChildren<Text>().text = gameDescription;
        cell.btnGameDes.gameObject.SetActive(true);
        // Cells are reused, so the previous row's listener is removed; otherwise one tap would run
        // the handler of every row the cell has shown.
        cell.btnAction.onClick.RemoveAllListeners();
        cell.btnAction.onClick.AddListener(() =>
        {
            // The global game data is set before the view hides and before either rejoin path
            // runs.
            KpGlobalData.SetGlobalData(rowModel.userGameToken, rowModel.tableId, null, rowModel.responsePacket.gameType);
            Hide(true);
            if (PlayButtonCallback != null)
            {
                PlayButtonCallback(rowModel);
                return;
            }
            dashboard_MobileObj.ReJoinGame(rowModel);
        });
        return cell;
    }

    public void TableViewDidHighlightCellForRow(TableView tableView, int row)
    {
    }

    public void TableViewDidSelectCellForRow(TableView tableView, int row)
    {
    }

    public void RefreshList(AlreadyJoinedGameResponse response)
    {
         
        joinedGameList = response.responsePacket.alreadyJoinedGameBeans;
        // Unlike FetchGameList, this does not update the empty-list label.
        DelayReloadTable(tableView);
    }

    public void FetchGameList()
    {
        tvEmptyGame.gameObject.SetActive(false);
        AlreadyJoinedGameRequest alreadyJoinedGameRequest = new AlreadyJoinedGameRequest();
        // This needs KpGlobalData.PlayerInfoData, which Logout clears to null; the access token is
        // sent as the user id.
        alreadyJoinedGameRequest.userId = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        // The loader is attached to the dashboard when one is set, and otherwise to this view.
        var loading = KpCommon_Mono_Functions.CreateLoader(dashboard_MobileObj != null ? dashboard_MobileObj.transform : transform);
        loading.Show();
        KpServerManager.Instance.AlreadyJoinedGameRequest(alreadyJoinedGameRequest, (obj) =>
        {
            loading.Hide(true);
            // On a non-zero error code the previous list is kept, and LoadData still runs so that
            // the label matches that list.
            if (obj.errorCode == "0")
            {
                joinedGameList = obj.responsePacket.alreadyJoinedGameBeans;
            }
            LoadData();
        });
    }

    void LoadData()
    {
        tableView.ReloadData();
        if (joinedGameList.Count == 0)
        {
            tvEmptyGame.gameObject.SetActive(true);
            tvEmptyGame.text = "No Active Games";
        }
        else
        {
            tvEmptyGame.gameObject.SetActive(false);
        }
    }

    private bool isInitialLoading = true;

    private void OnEnable()
    {
        if (!isInitialLoading)
        {
            FetchGameList();
        }
    }

    private void OnDisable()
    {
    }
}
