/*
 * Row view for the joined-games table: MyJoinedGame fills in the three buttons' texts and the
 * click handler, while the highlight, selection and display overrides do nothing.
 */
using Assets.Scripts.TableView;
using UnityEngine;
using UnityEngine.UI;

public class MyGamesCell : TableViewCell
{
    public Button btnGameType;
    public Button btnGameDes;
    public Button btnAction;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public override string ReuseIdentifier
    {
        get
        {
            return "ResultCell";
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
