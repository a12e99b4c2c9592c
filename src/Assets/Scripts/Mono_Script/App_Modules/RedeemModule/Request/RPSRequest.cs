/*
 * Redeem request that sends USER_ID and REDEEM_POINTS; the points travel as a string and default
 * to "0".
 */
using UnityEngine;

using Sfs2X.Entities.Data;

[System.Serializable]
public class RPSRequest : BaseDataModel
{
    public string USER_ID = "";
    public string REDEEM_POINTS = "0";

    public ISFSObject ToISFSObj()
    {
        ISFSObject isfs = new SFSObject();
        isfs.PutUtfString("USER_ID", USER_ID);
        isfs.PutUtfString("REDEEM_POINTS", REDEEM_POINTS);
        return isfs;
    }
}
