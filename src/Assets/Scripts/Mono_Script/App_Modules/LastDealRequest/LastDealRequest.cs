/*
 * Last-deal request; ToISFSObj sends the lowercase gametype field under the key GAME_TYPE,
 * alongside USER_ID and TABLE_ID.
 */
using UnityEngine;
using System;

using Sfs2X.Entities.Data;


[System.Serializable]
public class LastDealRequest : BaseDataModel
{
    public string USER_ID = "";
    public string TABLE_ID = "";
    public string gametype = "";

    public ISFSObject ToISFSObj()
    {
        ISFSObject isfs = new SFSObject();
        isfs.PutUtfString("USER_ID", USER_ID);
        isfs.PutUtfString("TABLE_ID", TABLE_ID);
        isfs.PutUtfString("GAME_TYPE", gametype);
        return isfs;
    }
}
