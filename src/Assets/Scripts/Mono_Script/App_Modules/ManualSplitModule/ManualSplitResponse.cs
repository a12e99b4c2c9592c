/*
 * Manual split reply with only the error code, success and message strings; its nested packet type
 * is empty.
 */
using UnityEngine;
using System;

 
using Sfs2X.Entities.Data;

[System.Serializable]
public class ManualSplitResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;

    [System.Serializable]
    public class ResponsePacket
    {
    }

}
