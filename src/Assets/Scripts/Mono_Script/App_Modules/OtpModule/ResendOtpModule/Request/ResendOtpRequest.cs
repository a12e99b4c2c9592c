/*
 * OTP resend request; ToISFSObj sends access_token under the key USER_ID and the mobile number
 * under MOBILE.
 */
using UnityEngine;

 


using Sfs2X.Entities.Data;

public class ResendOtpRequest : BaseDataModel
{
    public string access_token;
    public string mobile;

    public ISFSObject ToISFSObj()
    {
        ISFSObject isfs = new SFSObject();
        isfs.PutUtfString("USER_ID", access_token);
        isfs.PutUtfString("MOBILE", mobile);
        return isfs;
    }

}
