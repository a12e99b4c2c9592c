/*
 * Tournament request scoped to a category rather than to one tournament; ToISFSObj builds a new
 * SFSObject with the user id, event subtype and category id as UTF strings.
 */
using System;
using Sfs2X.Entities.Data;

[Serializable]
public class TournamentRequest : BaseDataModel
{
    public string USER_ID = "";
    public string TOURNAMENT_DATA_EVENT_SUBTYPE = "";
    public string TOURNAMENT_CATEGORY_ID = "";

    public ISFSObject ToISFSObj()
    {
        ISFSObject isfs = new SFSObject();
        isfs.PutUtfString("USER_ID", USER_ID);
        isfs.PutUtfString("TOURNAMENT_DATA_EVENT_SUBTYPE", TOURNAMENT_DATA_EVENT_SUBTYPE);
        isfs.PutUtfString("TOURNAMENT_CATEGORY_ID", TOURNAMENT_CATEGORY_ID);
        return isfs;
    }
}
