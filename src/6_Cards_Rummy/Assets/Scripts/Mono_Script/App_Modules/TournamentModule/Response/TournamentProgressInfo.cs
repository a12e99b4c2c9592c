using System;

[Serializable]
public class TournamentProgressInfo : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;
    public ResponsePacket responsePacket;

    [Serializable]
    public class ResponsePacket
    {
        public string tournament_table_id;
        public string current_round;
        public string total_rounds;
        public string tournament_prize;
    }
}
