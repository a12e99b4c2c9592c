/*
 * Shows a pool-game scoreboard: player names and running totals in fixed header slots, above a
 * table with one row per deal from response. Start registers the row prefab, reads its height for
 * row sizing, then fills the headers and reloads the table. The table then calls the data source
 * methods to size and fill each row.
 */
using UnityEngine;
using UnityEngine.UI;

public class PoolGameScoreBoard : BaseGame, Assets.Scripts.TableView.ITableViewDataSource, Assets.Scripts.TableView.ITableViewDelegate
{

    public Text[] TxtUserName;
    public Text[] TxtUserScoreTotal;

    public Assets.Scripts.TableView.TableView tableView;
    public Rect cellRect;

    public ScoreBoardResponse response = new ScoreBoardResponse();

    public Button BtnClose;

    void Start()
    {
        BtnClose.onClick.AddListener(() =>
        {
            Hide(true);
        });
        SetTableViewDelegate(this, tableView);

        var obj = RegisterTableViewCell(tableView, "PoolGameScoreCell", "PoolGameScoreCell-row");

        cellRect = obj.GetComponent<RectTransform>().rect;

        DelayReloadTable(tableView);

        UpdateResult();
    }

    /// <summary>
    /// Entry i of each list goes into slot i of the matching Text array, so each array needs at
    /// least as many slots as its list has entries; the two loops run separately, so the names and
    /// totals lists can differ in length.
    /// </summary>
    public void UpdateResult()
    {
        if (response != null)
        {
            for (int i = 0; i < response.responsePacket.userNameList.Count; i++)
            {
                TxtUserName[i].text = response.responsePacket.userNameList[i];
            }
            for (int i = 0; i < response.responsePacket.userTotalScoreList.Count; i++)
            {
                TxtUserScoreTotal[i].text = response.responsePacket.userTotalScoreList[i];
            }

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
        // Equal bounds return the prefab height for every row.
        return Random.Range(cellRect.height, cellRect.height);
    }

    public Assets.Scripts.TableView.TableViewCell CellForRowInTableView(Assets.Scripts.TableView.TableView tableView, int row)
    {
        Assets.Scripts.TableView.TableViewCell c = tableView.ReusableCellForRow("PoolGameScoreCell", row);
        ScoreBoardResponse.ScoreRow gameData = response.responsePacket.scoreRows[row];
        PoolGameScoreCell cell = (PoolGameScoreCell)c;
        // Row numbers are shown starting from 1.
        cell.TxtDeal.text = (row + 1).ToString();
        cell.UpdateCellInfo(gameData);


        return c;
    }

    public void TableViewDidHighlightCellForRow(Assets.Scripts.TableView.TableView tableView, int row)
    {
    }

    public void TableViewDidSelectCellForRow(Assets.Scripts.TableView.TableView tableView, int row)
    {
    }


}
