/*
 * Redeem options reply whose packet is a list of entries, each holding key, value and display_text
 * strings.
 */
using UnityEngine;

using System.Collections.Generic;

[System.Serializable]
public class RPSListResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;

    public List<ResponsePacket> responsePacket;

    [System.Serializable]
    public class ResponsePacket
    {
        public string key;
        public string value;
        public string display_text;
    }
}
