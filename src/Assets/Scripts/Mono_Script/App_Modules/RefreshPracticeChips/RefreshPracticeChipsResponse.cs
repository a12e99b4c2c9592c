/*
 * Practice-chip refresh reply whose packet carries the fun_chips balance as a string.
 */
using UnityEngine;
using System;
  
using Sfs2X.Entities.Data;

[System.Serializable]
public class RefreshPracticeChipsResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;
    public ResponsePacket responsePacket;

    [System.Serializable]
    public class ResponsePacket
    {
        public string fun_chips;
    }
}
