using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// --> One row of the game result (prefab "ResultCell-Row") : player , result , points , won / total , final groups
/// GameResult fills it with SetCellInfo and colours it and its trophy itself
public class ResultCell : MonoBehaviour
{
    public UserCardsContainer UserCardsContainerObj;
    public int index;
    public Image imgTrophy;
    public Text TxtUserName;
    public Text TxtResult;
    public Text TxtScore;
    public Text TxtWon;

    public void SetCellInfo(bool isSelfDropped, GameTableResponse.PlayerModel player, GamePlay gamePlay)
    {
        bool isSelf = player.userDetails.access_token.Equals(KpGlobalData.Get_Self_RecordId());

        TxtUserName.text = player.userDetails.getDisplayName();
        TxtResult.text = GetResultText(player);
        TxtScore.text = player.points;

        //Points : what the deal won or lost ; Pool / Deals : the running total (GameResult's header says "Won" or "Total")
        if (gamePlay != null && gamePlay.GameDetails != null && gamePlay.GameDetails.gameSubType != null &&
            !gamePlay.GameDetails.gameSubType.Equals("Points"))
        {
            TxtWon.text = player.totalPointsForPoolGame;
        }
        else
        {
            TxtWon.text = player.getWinnings();
        }

        //who dropped out does not see the others' hands
        if (isSelfDropped && !isSelf)
        {
            UserCardsContainerObj.UpdateResultData(new List<GameTableResponse.CardModel>());
        }
        else
        {
            UserCardsContainerObj.UpdateResultData(player.inHandCardList);
        }
    }

    private string GetResultText(GameTableResponse.PlayerModel player)
    {
        if (!string.IsNullOrEmpty(player.resultText))
        {
            return player.resultText;
        }
        string status = player.playerStatus;
        if (status == null)
        {
            return "";
        }
        if (status.Equals("WINNER"))
        {
            return "Winner";
        }
        if (status.Equals("DROP"))
        {
            return "Drop";
        }
        if (status.Equals("MIDDLE_DROP"))
        {
            return "Middle Drop";
        }
        if (status.Equals("WRONG_SHOW"))
        {
            return "Wrong Show";
        }
        if (!player.isMeldCardReceived)
        {
            return "Waiting";
        }
        return "Lost";
    }
}
