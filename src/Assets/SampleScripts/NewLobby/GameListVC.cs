/*
 * Feeds a list of game-list response packets into a table view, acting as both its data source and
 * delegate. Start registers itself with the table, registers the cell prefab and schedules a
 * reload. SetGameList later swaps in a new list and reloads. Each row's cell is filled from its
 * packet's fields according to the packet's game subtype. A play click on a cell maps the cell's
 * stored index back to its packet, records the packet's token and game type globally, then hands
 * the packet to PlayButtonCallback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Assets.Scripts;
using Assets.Scripts.TableView;
using System;

public class GameListVC : KpBaseMono, ITableViewDataSource, ITableViewDelegate
{
	public Action<GameListResponse.ResponsePacket> PlayButtonCallback;
	public TableView tableView;
	public float cellHeight;
	public List<GameListResponse.ResponsePacket> gameList;

	void Start()
	{
		// Starts empty, so the table shows zero rows until SetGameList supplies data.
		gameList = new List<GameListResponse.ResponsePacket>();
		SetTableViewDelegate(this, tableView);

		// Cells are registered in table while important changes please change the below prefab.
		GameObject cellObject = RegisterTableViewCell(tableView, "GameListCell", "GameListCell");
		// Height of the registered prefab's rect, kept in a public field.
		cellHeight = cellObject.GetComponent<RectTransform>().rect.height;

		DelayReloadTable(tableView);
	}

	#region TableView Delegates and Datasource methods.

	public int NumberOfRowsInTableView(TableView tableView)
	{
		return  gameList.Count;
	}
	
	public float SizeForRowInTableView(TableView tableView, int row)
	{
		// With equal bounds, Range returns that bound, so every row is 85 units tall.
		return UnityEngine.Random.Range(85f, 85f);
	}

	// Get Table view cell.
	public TableViewCell CellForRowInTableView(TableView tableView, int row)
	{
		TableViewCell genericCell = tableView.ReusableCellForRow("GameListCell",row);

		GameListCell myCell = (GameListCell) genericCell;
		// The callback and index let a later play click be traced back to this row's packet.
		myCell.PlayButtonCallback = PlayButtonDidClicked;
		myCell.index = row;
		genericCell.name = "Cell " + row;

		GameListResponse.ResponsePacket responsePacket = gameList[row];

		// Points, Pool and Deals differ only in what fills the deck and value columns; any other
		// subtype sets no text at all.
		if (responsePacket.gameSubType.Equals("Points"))
		{
			myCell.TxtName.text = responsePacket.gameTitle;
			myCell.TxtDeck.text = responsePacket.numberOfDeck;
			myCell.TxtSeat.text = responsePacket.seats;
			myCell.TxtPoitnsValue.text = responsePacket.pointValue.ToString();
			myCell.TxtEntryFee.text = responsePacket.getEntryFee();
			myCell.TxtActivePlayers.text = responsePacket.activePlayers;
		}
		else if (responsePacket.gameSubType.Equals("Pool"))
		{
			myCell.TxtName.text = responsePacket.gameTitle;
			myCell.TxtDeck.text = responsePacket.poolGameType;
			myCell.TxtSeat.text = responsePacket.seats;
			myCell.TxtPoitnsValue.text = responsePacket.prizeAfterDeduction ;
			myCell.TxtEntryFee.text = responsePacket.getEntryFee();
			myCell.TxtActivePlayers.text = responsePacket.activePlayers;
		}
		else if (responsePacket.gameSubType.Equals("Deals"))
		{
			myCell.TxtName.text = responsePacket.gameTitle;
			myCell.TxtDeck.text = responsePacket.deals;
			myCell.TxtSeat.text = responsePacket.seats;
			myCell.TxtPoitnsValue.text = responsePacket.prizeAfterDeduction;
			myCell.TxtEntryFee.text = responsePacket.getEntryFee();
			myCell.TxtActivePlayers.text = responsePacket.activePlayers;
		}

		// Backgrounds alternate by row: row 0 is light grey (236/255 per channel), row 1 is white,
		// row 2 is grey again, and so on.
		if (row % 2 == 0)
		{
			genericCell.gameObject.GetComponent<Image>().color = new Color(236f/255f, 236f/255f, 236f/255f);
		}
		else
		{
			genericCell.gameObject.GetComponent<Image>().color = Color.white;
		}

		return genericCell;
	}
	
	//  Delegate methods 
	public void TableViewDidHighlightCellForRow(TableView tableView, int row)
	{
	}
	
	public void TableViewDidSelectCellForRow(TableView tableView, int row)
	{
	}

	#endregion

	private void PlayButtonDidClicked(TableViewCell pCell)
	{
		GameListCell myCell = (GameListCell) pCell;
		GameListResponse.ResponsePacket responsePacket = gameList[myCell.index];
		// The global data is set before the callback, so its handler can read the selected token
		// and game type.
		KpGlobalData.SetGlobalData(responsePacket.token, null, null, responsePacket.gameType);
		PlayButtonCallback(responsePacket);
	}

	public void SetGameList(List<GameListResponse.ResponsePacket> pList)
	{
		gameList = pList;
		// Reloads only when the table already has both a data source and a delegate.
		if(tableView.DataSource != null && tableView.Delegate != null)
		{
			DelayReloadTable(tableView);
		}
	}
}
