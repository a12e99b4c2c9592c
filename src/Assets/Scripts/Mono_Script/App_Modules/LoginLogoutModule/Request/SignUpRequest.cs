/*
 * Sign-up request fields with no defaults and no methods, so every string starts null until it is
 * set.
 */
using System;

 
using Sfs2X.Entities.Data;

[Serializable]
public class SignUpRequest : BaseDataModel
{
    public string username;
    public string password;
    public string mobileNumber;
    public string email;
    public string referralCode;
    public string otp;
    public string deviceToken;
    public string deviceType;
    public string dob;

}
