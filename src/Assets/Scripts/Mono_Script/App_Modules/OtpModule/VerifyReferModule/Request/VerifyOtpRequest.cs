/*
 * OTP verification request; ToISFSObj maps access_token to USER_ID, mobile to MOBILE and otp to
 * OTP.
 */
using UnityEngine;
using System;

 


using Sfs2X.Entities.Data;

[System.Serializable]
public class VerifyOtpRequest : BaseDataModel
{
    public string access_token;

    public string mobile;

    public string otp;

    public ISFSObject ToISFSObj()
    {
        ISFSObject isfs = new SFSObject();
        isfs.PutUtfString("USER_ID", access_token);
        isfs.PutUtfString("MOBILE", mobile);
        isfs.PutUtfString("OTP", otp);
        return isfs;
    }
}
