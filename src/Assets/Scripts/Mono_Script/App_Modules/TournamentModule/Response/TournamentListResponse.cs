/*
 * Tournament list reply: responsePacket is a list holding one entry per tournament.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class TournamentListResponse : BaseDataModel
{
    public string errorCode;
    public string message;
    public List<ResponsePacket> responsePacket;

    [Serializable]
    public class ResponsePacket
    {
        public string cloned_tournaments_id;
        public string tournament_title;
        /// <summary>
        /// Dates and times arrive as separate strings, for the tournament start and for both ends
        /// of registration.
        /// </summary>
        public string tournament_start_date;
        public string tournament_start_time;
        public string registration_start_date;
        public string registration_start_time;
        public string registration_end_date;
        public string registration_end_time;
        public string entry_type;
        public string entry_value;
        public string expected_prize_amount;
        /// <summary>
        /// Counts and amounts arrive as strings; is_joined and is_waiting_list are the only fields
        /// sent as booleans.
        /// </summary>
        public string number_of_registered_users;
        public string max_players;
        public string tournament_status;
        public bool is_joined;
        public bool is_waiting_list;
    }
}
