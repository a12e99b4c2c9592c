/*
 * Narrows the dashboard's game list to the selections in the game-selection container and passes
 * the result to sliderGameList. It also serves as the table view's data source and delegate: rows
 * come from filteredGameList and Play presses go to Dashboard_Mobile.Lobby_PlayButtonCallback. The
 * filters run in order: game type, then subtype with blind flag, then seat count, then pool
 * variant or deal count.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.TableView;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts{
public class GameListContainer : KpBaseMono ,ITableViewDataSource, ITableViewDelegate {

    public Dashboard_Mobile dashboard_MobileObj;
    public SliderGameList sliderGameList;
	Rect cellRect;

    /// <summary>
    /// Starts empty and is replaced on each UpdateGameList call; the row methods read it, so rows
    /// reflect the last filter run.
    /// </summary>
    List<GameListResponse.ResponsePacket> filteredGameList = new List<GameListResponse.ResponsePacket>();
    
	// Use this for initialization
	void Start () {

	}
    
    public void UpdateGameList()
    {
        // This instance is created only to call the filter methods.
        var gameListResponse = new GameListResponse();
        filteredGameList = gameListResponse.Filter_GameList_With_GameType(dashboard_MobileObj.gameListResponseObj.responsePacket, dashboard_MobileObj.gameSelectionContainerObj.selectedCashOrPracticeOrTournament);
        filteredGameList = gameListResponse.Filter_GameList_With_GameSubType(filteredGameList, dashboard_MobileObj.gameSelectionContainerObj.selectedPointsOrPoolOrDeal,dashboard_MobileObj.gameSelectionContainerObj.BlindGame);
        
        // "-1" means no seat count is chosen, so the seat filter is skipped.
        if (!dashboard_MobileObj.gameSelectionContainerObj.selectedPlayerCount.Equals("-1"))
        {
            filteredGameList = gameListResponse.Filter_GameList_With_SeatSize(filteredGameList, dashboard_MobileObj.gameSelectionContainerObj.selectedPlayerCount);
            Debug.Log("Filter_GameList_With_SeatSize :"+filteredGameList.Count);
        }
        
        // Runs only for Pool with a variant chosen; only "101" and "201" filter, and any other
        // value leaves the list unchanged.
        if (dashboard_MobileObj.gameSelectionContainerObj.selectedPointsOrPoolOrDeal.Equals("Pool") && !dashboard_MobileObj.gameSelectionContainerObj.selectedPoolGame.Equals("-1"))
        {
            if (dashboard_MobileObj.gameSelectionContainerObj.selectedPoolGame.Equals("101"))
            {
                filteredGameList = gameListResponse.Get_Pool_101_GameList(filteredGameList);
                Debug.Log("Get_Pool_101_GameList :"+filteredGameList.Count);

            }
            else   if (dashboard_MobileObj.gameSelectionContainerObj.selectedPoolGame.Equals("201"))
            {
                filteredGameList = gameListResponse.Get_Pool_201_GameList(filteredGameList);
                Debug.Log("Get_Pool_201_GameList :"+filteredGameList.Count);

            }
        }

        

        // Runs only for Deals with a count chosen; only "2", "4" and "6" filter, each also taking
        // the blind flag, and any other value leaves the list unchanged.
        if (dashboard_MobileObj.gameSelectionContainerObj.selectedPointsOrPoolOrDeal.Equals("Deals") && !dashboard_MobileObj.gameSelectionContainerObj.selectedDealsCount.Equals("-1"))
        {
            

            if (dashboard_MobileObj.gameSelectionContainerObj.selectedDealsCount.Equals("2"))
            {
                filteredGameList = gameListResponse.Get_Deal_2_GameList(filteredGameList,dashboard_MobileObj.gameSelectionContainerObj.BlindGame);
                Debug.Log("Get_Deal_2_GameList :"+filteredGameList.Count);

            }
            else   if (dashboard_MobileObj.gameSelectionContainerObj.selectedDealsCount.Equals("4"))
            {
                filteredGameList = gameListResponse.Get_Deal_4_GameList(filteredGameList,dashboard_MobileObj.gameSelectionContainerObj.BlindGame);
                Debug.Log("Get_Deal_4_GameList :"+filteredGameList.Count);

            }
            else   if (dashboard_MobileObj.gameSelectionContainerObj.selectedDealsCount.Equals("6"))
            {
                filteredGameList = gameListResponse.Get_Deal_6_GameList(filteredGameList,dashboard_MobileObj.gameSelectionContainerObj.BlindGame);
                Debug.Log("Get_Deal_6_GameList :"+filteredGameList.Count);

            }
         


        }

        
              
        //Updating the cell data. 
        sliderGameList.UpdateGameData(filteredGameList);

    }
    
    public float SizeForRowInTableView(Assets.Scripts.TableView.TableView tableView, int row)
	{

        // Min and max are equal, so this returns cellRect.height.
        return UnityEngine.Random.Range(cellRect.height, cellRect.height);


	}

	public TableViewCell CellForRowInTableView(Assets.Scripts.TableView.TableView tableView, int row)
    {

        // Relies on the table view giving back a GameCell for "GAME_CELL"; any other type makes
        // the cast null.
        var cell = tableView.ReusableCellForRow("GAME_CELL", row) as GameCell;
        cell.PlayButtonCallback = PlayButtonCallBack;
        cell.row = row;
        cell.item = filteredGameList[row];
        cell.txtName.text = filteredGameList[row].gameTitle;
        cell.txtMaxPlayers.text = filteredGameList[row].seats;

        // Points rows show the point value and the entry fee; Pool and Deals rows show the entry
        // fee and the prize after deduction, matching GameListHeader's titles.
        if (dashboard_MobileObj.gameSelectionContainerObj.selectedPointsOrPoolOrDeal.Equals("Points"))
        {
            cell.txtPointValue.text = filteredGameList[row].pointValue.ToString();
            cell.txtMinEntry.text = filteredGameList[row].getEntryFee();
        }
        else
        {

            cell.txtPointValue.text = filteredGameList[row].getEntryFee();
            cell.txtMinEntry.text = filteredGameList[row].prizeAfterDeduction;
        }

      
        cell.txtPlaying.text = filteredGameList[row].activePlayers;
        // Both counters are filled and then hidden, so they are never shown.
        cell.txtRegisteringPlayers.text = "0/0" ;
        cell.txtPlaying.gameObject.SetActive(false);
        cell.txtRegisteringPlayers.gameObject.SetActive(false);


		return cell;
	}

    void PlayButtonCallBack(GameCell gameCell)
    {
        // Passes the row's stored item, not the row index.
        dashboard_MobileObj.Lobby_PlayButtonCallback(gameCell.item);


    }

	public int NumberOfRowsInTableView(Assets.Scripts.TableView.TableView tableView)
	{

       return filteredGameList.Count;  

	}

	public void TableViewDidHighlightCellForRow(Assets.Scripts.TableView.TableView tableView, int row)
	{
	}

	public void TableViewDidSelectCellForRow(Assets.Scripts.TableView.TableView tableView, int row)
	{
	}
}
}
