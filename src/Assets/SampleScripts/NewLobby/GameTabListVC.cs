/*
 * Shows a list of game plays as tabs in a table view, acting as its data source and delegate.
 * Start registers itself with the table and registers the tab cell, and SetTabList replaces the
 * list and reloads. Selecting a row reports its index through GameTabCallback, and a play flagged
 * as selected is drawn highlighted.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts;
using Assets.Scripts.TableView;
using System;

public class GameTabListVC : KpBaseMono, ITableViewDataSource, ITableViewDelegate
{
	public Action<int> GameTabCallback;
	public TableView tableView;
	public KpGamePlayList GamePlayList;
	public float cellHeight;
	
	void Start()
	{
		GamePlayList = new KpGamePlayList();
		SetTableViewDelegate(this, tableView);
		
		// Cells are registered in table while important changes please change the below prefab.
		GameObject cellObject = RegisterTableViewCell(tableView, "GTabCell", "GTabCell");
		cellHeight = cellObject.GetComponent<RectTransform>().rect.height;

		DelayReloadTable(tableView);
	}
	
	#region TableView Delegates and Datasource methods.
	
	public int NumberOfRowsInTableView(TableView tableView)
	{
		return  GamePlayList.Count;
	}
	
	public float SizeForRowInTableView(TableView tableView, int row)
	{
		// With equal bounds, Range returns that bound, so every tab is 197.2 units tall.
		return UnityEngine.Random.Range(197.2f, 197.2f);
	}
	
	// Get Table view cell.
	public TableViewCell CellForRowInTableView(TableView tableView, int row)
	{
		TableViewCell genericCell = tableView.ReusableCellForRow("GTabCell", row);
		
		GameTabCell myCell = (GameTabCell) genericCell;
		// The list entry is cast with as to GamePlay to read its table id and selection flag.
		GamePlay gamePlay = GamePlayList[row] as GamePlay;
		myCell.TxtId.text = gamePlay.TableId;

		// A selected tab gets a red background and white id text; the others get a white
		// background and blue id text.
		if (gamePlay.IsSelected)
		{
			myCell.GetComponent<Image>().color = Color.red;
			myCell.TxtId.color = Color.white;
		}
		else
		{
			myCell.GetComponent<Image>().color = Color.white;
			myCell.TxtId.color = Color.blue;
		}
		
		return genericCell;
	}
	
	//  Delegate methods 
	public void TableViewDidHighlightCellForRow(TableView tableView, int row)
	{
	}
	
	public void TableViewDidSelectCellForRow(TableView tableView, int row)
	{
		GameTabCallback(row);
	}

	#endregion

	public void SetTabList(KpGamePlayList pGamePlayList)
	{
		GamePlayList = pGamePlayList;
		// Reloads after every list swap, without checking the table's data source or delegate.
		DelayReloadTable(tableView);
	}
}
