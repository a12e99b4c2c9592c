/*
 * Shows a points-game scoreboard: the player's total score above a table with one row per scored
 * deal, filled from response. Start registers the row prefab and takes its height for every row.
 * Each enable refreshes the total and reloads the table, and the table then calls the data source
 * methods to size and fill each row.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointGameScoreBoard : BaseGame, Assets.Scripts.TableView.ITableViewDataSource, Assets.Scripts.TableView.ITableViewDelegate
{

    public Text TxtTotalScore;

    public Assets.Scripts.TableView.TableView tableView;
    public Rect cellRect;

    public ScoreBoardResponse response = new ScoreBoardResponse();

    public GameTableResponse.Game GameResponseObj;

    public Button BtnClose;

    // Start is called before the first frame update
    void Start()
    {
        BtnClose.onClick.AddListener(() =>
        {
            Hide(true);
        });
        SetTableViewDelegate(this, tableView);

        var obj = RegisterTableViewCell(tableView, "PointGameScoreCell", "PointGameScoreCell-row");

        cellRect = obj.GetComponent<RectTransform>().rect;

        DelayReloadTable(tableView);
    }

    public void UpdateResult()
    {
        if (response != null)
        {
            TxtTotalScore.text = response.responsePacket.userTotalScore;
            SetTableViewDelegate(this, tableView);
            DelayReloadTable(tableView);
        }
    }

    public int NumberOfRowsInTableView(Assets.Scripts.TableView.TableView tableView)
    {
        return response.responsePacket.scoreRows.Count;
    }

    public float SizeForRowInTableView(Assets.Scripts.TableView.TableView tableView, int row)
    {
        // Equal bounds make Random.Range return that height, so every row is as tall as the
        // registered prefab.
        return Random.Range(cellRect.height, cellRect.height);
    }

    public Assets.Scripts.TableView.TableViewCell CellForRowInTableView(Assets.Scripts.TableView.TableView tableView, int row)
    {
        Assets.Scripts.TableView.TableViewCell c = tableView.ReusableCellForRow("PointGameScoreCell", row);
        ScoreBoardResponse.ScoreRow gameData = response.responsePacket.scoreRows[row];
        PointGameScoreCell cell = (PointGameScoreCell)c;
        // Rows are shown starting from 1, so row 0 is labelled deal 1.
        cell.TxtDeal.text = (row+1).ToString();
        cell.UpdateCellInfo(gameData);


        return c;
    }

    public void TableViewDidHighlightCellForRow(Assets.Scripts.TableView.TableView tableView, int row)
    {
    }

    public void TableViewDidSelectCellForRow(Assets.Scripts.TableView.TableView tableView, int row)
    {
    }


    /// <summary>
    /// On first activation Unity calls this before Start, so the first refresh runs before the row
    /// prefab is registered; Start reloads the table again after registering it.
    /// </summary>
    private void OnEnable()
    {
        UpdateResult();
    }
}
