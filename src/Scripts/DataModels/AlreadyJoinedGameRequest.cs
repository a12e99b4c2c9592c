/*
 * Packs the user id into a SmartFoxServer object under the USER_ID key.
 */
using Sfs2X.Entities.Data;
using System;
using UnityEngine;

[Serializable]
public class AlreadyJoinedGameRequest : BaseDataModel
{
    public string userId;

    public ISFSObject ToISFSObj()
    {
        ISFSObject data = new SFSObject();
        data.PutUtfString("USER_ID", userId);
        return data;
    }

}
