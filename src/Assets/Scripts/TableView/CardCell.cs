/*
 * Table view cell with reuse identifier "CardCell"; its highlight, selection and display hooks do
 * nothing.
 */
using Assets.Scripts.TableView;
using UnityEngine;
using UnityEngine.UI;

public class CardCell : TableViewCell
{
    public override string ReuseIdentifier
    {
        get { return "CardCell"; }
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
