/*
 * Last-deal reply whose packet reuses GameTableResponse.Game, so it has the same fields as that
 * game snapshot.
 */
using UnityEngine;

 using Sfs2X.Entities.Data;

[System.Serializable]
public class LastDealResponse : BaseDataModel
{

    public string errorCode;
    public string success;
    public string message;
    public GameTableResponse.Game responsePacket;
}
