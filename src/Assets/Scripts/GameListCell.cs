using System;
using Assets.Scripts.TableView;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts{
/// <summary>
/// A table row whose single action button reports the cell itself to PlayButtonCallback.
/// </summary>
public class GameListCell : TableViewCell {

    public Action<TableViewCell> PlayButtonCallback;

    public Text TxtName;
    public Text TxtDeck;
    public Text TxtSeat;
    public Text TxtPoitnsValue;
    public Text TxtEntryFee;

    public Text TxtActivePlayers;
    public Button BtnAction;

    public int index;



    void Start()
    {
        // Start runs once per component, so this listener is added once even when the cell is
        // reused.
        BtnAction.onClick.AddListener(() =>
            {
                PlayButtonCallback(this);
            });
    }

    //RQ to return the name of Item-Type.
    public override string ReuseIdentifier
    {

        // Must differ from GameCell's "GAME_CELL".
        get { return "GameListCell"; }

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
