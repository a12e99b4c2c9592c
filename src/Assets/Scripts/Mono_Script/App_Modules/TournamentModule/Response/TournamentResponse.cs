/*
 * Reply listing tournament entries, one id and name pair per entry.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class TournamentResponse : BaseDataModel
{
    public List<ResponsePacket> responsePacket;

    [Serializable]
    public class ResponsePacket
    {
        public string id;
        public string name;
    }
}
