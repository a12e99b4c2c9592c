/*
 * Join reply holding status strings, with responsePacket typed as a plain string; the nested
 * ResponsePacket separately wraps a tableId into an SFSObject under the key tableId.
 */
using UnityEngine;
using System;

 

using Sfs2X.Entities.Data;

[System.Serializable]
public class JoinTableResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;

    public string responsePacket;

    [System.Serializable]
    public class ResponsePacket
    {
        public string tableId;


        public ISFSObject ToISFSObj()
        {
            ISFSObject isfs = new SFSObject();
            isfs.PutUtfString("tableId", tableId);
            return isfs;
        }
    }

}
