/*
 * Builds a table event request as a SmartFoxServer object holding the user id, table id and event
 * type, plus GAME_TYPE taken from KpGlobalData. For tournaments the table id comes from
 * KpGlobalData.GameId.
 */
using Sfs2X.Entities.Data;
using System;
using UnityEngine;

[Serializable]
public class GameTableRequest : BaseDataModel
{
    public string USER_ID = "";
    public string TABLE_ID = "";
    public string TABLE_EVENT_TYPE = "";

    public ISFSObject ToISFSObj()
    {
        ISFSObject data = new SFSObject();
        data.PutUtfString("USER_ID", USER_ID);
        data.PutUtfString("TABLE_ID", TABLE_ID);
        data.PutUtfString("TABLE_EVENT_TYPE", TABLE_EVENT_TYPE);

        data.PutUtfString("GAME_TYPE", KpGlobalData.GameType);
        // A null KpGlobalData.GameType throws here. For "Tournament", putting TABLE_ID again
        // replaces the value taken from the field.
        if (KpGlobalData.GameType.Equals("Tournament"))
        {
            data.PutUtfString("TABLE_ID", KpGlobalData.GameId);
        }

        return data;
    }
}
