/*
 * Row view for the gift table, holding the gift image and chip label; its reuse id matches the one
 * GiftBox requests.
 */
using UnityEngine;
using Assets.Scripts.TableView;
using UnityEngine.UI;

public class GiftCell : TableViewCell
{

    public Image img;

    public Text txtChips;

    public override string ReuseIdentifier => "GiftItemCell";

    public override void SetHighlighted()
    {
    }

    public override void SetSelected()
    {
    }

    public override void Display()
    {
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
