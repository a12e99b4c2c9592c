/*
 * Request about a single tournament, named by TOURNAMENT_ID; ToISFSObj packs the user id, the
 * event subtype and the tournament id as UTF strings under their field names.
 */
using System;
using Sfs2X.Entities.Data;

[Serializable]
public class TournamentJoinUnJoinRequest : BaseDataModel
{
    public string USER_ID = "";
    public string TOURNAMENT_DATA_EVENT_SUBTYPE = "";
    public string TOURNAMENT_ID = "";

    public ISFSObject ToISFSObj()
    {
        ISFSObject isfs = new SFSObject();
        isfs.PutUtfString("USER_ID", USER_ID);
        isfs.PutUtfString("TOURNAMENT_DATA_EVENT_SUBTYPE", TOURNAMENT_DATA_EVENT_SUBTYPE);
        isfs.PutUtfString("TOURNAMENT_ID", TOURNAMENT_ID);
        return isfs;
    }
}
