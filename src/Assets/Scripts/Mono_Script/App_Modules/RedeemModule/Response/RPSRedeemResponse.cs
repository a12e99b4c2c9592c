/*
 * Redeem reply holding only the status strings and an empty packet type.
 */
using UnityEngine;


[System.Serializable]
public class RPSRedeemResponse : BaseDataModel
{

    public string errorCode;
    public string success;
    public string message;
    public ResponsePacket responsePacket;

    [System.Serializable]
    public class ResponsePacket
    {

    }
}
