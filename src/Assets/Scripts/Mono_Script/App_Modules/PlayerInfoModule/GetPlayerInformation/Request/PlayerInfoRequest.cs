/*
 * Player-info request fields with no methods; every string starts null until it is set.
 */
using UnityEngine;


using Sfs2X.Entities.Data;

[System.Serializable]
public class PlayerInfoRequest : BaseDataModel
{
    public string id;
    public string username;
    public string email;
    public string mobile;
    public string otp;
    public string play_token;
    public string wallet_account_id;
}
