/*
 * Mobile update reply with status strings and an empty packet type that derives from
 * BaseDataModel.
 */
using UnityEngine;
using System;

 


using Sfs2X.Entities.Data;

[System.Serializable]
public class UpdateMobileNumResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;
    
    public ResponsePacket responsePacket;

    [System.Serializable]
    public class ResponsePacket : BaseDataModel
    {

    }
}
