/*
 * Table-view cell for a joined game whose action button reports the cell's Index to
 * PlayButtonCallback.
 */
using Assets.Scripts.TableView;
using UnityEngine;
using UnityEngine.UI;

public class JoinedGameCell : TableViewCell
{
    public Text TxtTableId;
    public Text TxtGameType;
    public Button BtnAction;
    public int Index;
    public System.Action<int> PlayButtonCallback;

    void Start()
    {
        BtnAction.onClick.AddListener(() =>
        {
            // Index is read at click time, not in Start, so the owner can reassign it when the
            // cell is reused; PlayButtonCallback must be set before the first click.
            PlayButtonCallback(Index);
        });
    }

    public override string ReuseIdentifier
    {
        get
        {
            return "JoinedGameCell";
        }
    }

    public override void SetHighlighted()
    {
    }

    public override void SetSelected()
    {
    }

    public override void Display()
    {
    }
}
