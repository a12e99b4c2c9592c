using System;
using System.Collections.Generic;

[Serializable]
public class TournamentResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;
    public List<ResponsePacket> responsePacket;

    [Serializable]
    public class ResponsePacket
    {
        public string id;
        public string name;
    }
}
