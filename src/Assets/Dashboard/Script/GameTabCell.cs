/*
 * Table-view cell that supplies its reuse identifier and a text field; its highlight, select and
 * display hooks do nothing.
 */
using Assets.Scripts.TableView;
using UnityEngine;
using UnityEngine.UI;

public class GameTabCell : TableViewCell
{
    public Text TxtId;

    public override string ReuseIdentifier
    {
        get
        {
            return "GameTabCell";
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
