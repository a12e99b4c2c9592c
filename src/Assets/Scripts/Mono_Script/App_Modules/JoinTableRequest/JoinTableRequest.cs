/*
 * Join-table request: ToISFSObj adds the location from KpGlobalData and the device type from
 * KpCommon_Functions to the user id, game id and game type. gameType starts as "Cash", so other
 * modes need it overwritten before sending.
 */
using UnityEngine;
using System;


using Sfs2X.Entities.Data;

[System.Serializable]
public class JoinTableRequest : BaseDataModel
{
    public string userId = "";
    public string gameId = "";
    public string gameType = "Cash";
    public ISFSObject ToISFSObj()
    {
        ISFSObject isfs = new SFSObject();
        isfs.PutUtfString("LATITUDE", KpGlobalData.latitude);
        isfs.PutUtfString("LONGITUDE", KpGlobalData.longitude);
        isfs.PutUtfString("DEVICE_TYPE", KpCommon_Functions.GetDeviceType());
        isfs.PutUtfString("USER_ID", userId);
        isfs.PutUtfString("GAME_ID", gameId);
        isfs.PutUtfString("GAME_TYPE", gameType);
        return isfs;
    }

}
