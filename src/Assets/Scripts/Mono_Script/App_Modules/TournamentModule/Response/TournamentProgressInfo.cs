/*
 * Progress of a running tournament: its table, current and total rounds, and prize, all as
 * strings.
 */
using System;

[Serializable]
public class TournamentProgressInfo : BaseDataModel
{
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
