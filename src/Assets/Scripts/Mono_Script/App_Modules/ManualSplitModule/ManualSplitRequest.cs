/*
 * Manual split request that ToISFSObj packs into USER_ID, TABLE_ID, GAME_TYPE and ACCEPT_FLAG,
 * using the same keys and defaults as the rejoin request; the flag stays false unless set.
 */
using UnityEngine;
using System;

using Sfs2X.Entities.Data;

[System.Serializable]
public class ManualSplitRequest : BaseDataModel {
    public string USER_ID = "";

    public string TABLE_ID = "";

    public string GAME_TYPE = "";

    public bool ACCEPT_FLAG = false;

    public ISFSObject ToISFSObj()
    {
        ISFSObject isfs = new SFSObject();
        isfs.PutUtfString("USER_ID", USER_ID);
        isfs.PutUtfString("TABLE_ID", TABLE_ID);
        isfs.PutUtfString("GAME_TYPE", GAME_TYPE);
        isfs.PutBool("ACCEPT_FLAG", ACCEPT_FLAG);
        return isfs;
    }
}
