using System;
using Assets.Scripts.TableView;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts
{
public class GameCell : TableViewCell {

	public Text txtName;
	public Text txtMaxPlayers;

	public Text txtPointValue;
	public Text txtMinEntry;

	public Text txtPlaying;
	public Text txtRegisteringPlayers;

	public Button btnPlayNow;


	public int row; 
	public Action<GameCell> PlayButtonCallback;
	public GameListResponse.ResponsePacket item;
	// Use this for initialization
	void Start () {
		// Start runs once per component, so a reused cell never stacks duplicate click listeners.
		// The null check makes a click before PlayButtonCallback is assigned do nothing.
		btnPlayNow.onClick.AddListener(() =>
			{
				if (PlayButtonCallback!=null)
				{
					PlayButtonCallback(this);
				}
			});

	}



	//RQ to return the name of Item-Type.
	public override string ReuseIdentifier
	{

		// Must differ from other cell types' identifiers, such as "GameListCell".
		get { return "GAME_CELL"; }

	}

	//To do when highlighted the cell.
	public override void SetHighlighted()
	{

	}

	//To do when the cell is selected.
	public override void SetSelected()
	{

	}



	//To do when cell is to show.
	public override void Display()
	{

	}
}
}
