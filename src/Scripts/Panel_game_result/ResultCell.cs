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
        TxtResult.text = GetResultText(player, gamePlay);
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

    private string GetResultText(GameTableResponse.PlayerModel player, GamePlay gamePlay)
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
        if (!player.isMeldCardReceived || IsWaitingForResult(player, gamePlay))
        {
            return "Waiting";
        }
        return "Lost";
    }

    //a player of the live game before GAME_RESULT : not decided yet (GameResult : "Please wait for other players result")
    //the last deal's players are not at the live table
    private bool IsWaitingForResult(GameTableResponse.PlayerModel player, GamePlay gamePlay)
    {
        if (gamePlay == null || gamePlay.GameTableObj == null || gamePlay.GameTableObj.GameTableResponse == null ||
            gamePlay.GameTableObj.GameTableResponse.responsePacket == null)
        {
            return false;
        }
        GameTableResponse.ResponsePacket table = gamePlay.GameTableObj.GameTableResponse.responsePacket;
        return table.tableChairList != null && table.liveGame != null &&
            table.tableChairList.GetPlayers().Contains(player) && !"GameResult".Equals(table.liveGame.gameStatus);
    }
}
