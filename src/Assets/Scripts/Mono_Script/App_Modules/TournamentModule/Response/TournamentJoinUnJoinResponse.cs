/*
 * Reply to a tournament join or leave: error code and message.
 */
using System;

[Serializable]
public class TournamentJoinUnJoinResponse : BaseDataModel
{
    public string errorCode;
    public string message;
}
