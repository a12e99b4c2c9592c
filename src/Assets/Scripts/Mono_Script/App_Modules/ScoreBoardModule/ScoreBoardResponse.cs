/*
 * Score board reply: the packet holds one ScoreRow per row, each a list of score strings,
 * alongside the player names and the per-player and overall totals.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ScoreBoardResponse : BaseDataModel
{
    public string errorCode;
    public string message;
    public ResponsePacket responsePacket;

    [Serializable]
    public class ResponsePacket
    {
        public bool isPointsRummy;
        public List<ScoreRow> scoreRows;
        public List<string> userNameList;
        public string userTotalScore;
        public List<string> userTotalScoreList;
    }

    [Serializable]
    public class ScoreRow
    {
        public List<string> scoreList;
    }
}
