using UnityEngine;
using UnityEngine.UI;

public class PointGameScoreCell : Assets.Scripts.TableView.TableViewCell
{
    public Text TxtDeal;
    public Text[] TxtUserScore;
    // Start is called before the first frame update

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override string ReuseIdentifier => "ResultCell";

    public override void SetHighlighted()
    {
    }

    public override void SetSelected()
    {
    }

    public override void Display()
    {
    }

    public void UpdateCellInfo(ScoreBoardResponse.ScoreRow gameData)
    {
        for (int i = 0; i < gameData.scoreList.Count; i++)
        {
            TxtUserScore[i].text = gameData.scoreList[i];
        }
    }
}
