/*
 * Table-view cell for a menu entry whose button passes the cell itself to menuClickCallback, so
 * the handler can read selectedIndex and tvTitle from the clicked cell.
 */
using Assets.Scripts.TableView;
using UnityEngine;
using UnityEngine.UI;

public class MenuCell : TableViewCell
{
    public Button btnAction;
    public Text tvTitle;
    public int selectedIndex;
    public System.Action<MenuCell> menuClickCallback;

    private void Start()
    {
        btnAction.onClick.AddListener(() =>
        {
            // A click with no callback assigned is ignored.
            if(menuClickCallback != null)
            {
                menuClickCallback.Invoke(this);
            }
        });
    }

    public override string ReuseIdentifier
    {
        get
        {
            return "NotificationCell";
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
