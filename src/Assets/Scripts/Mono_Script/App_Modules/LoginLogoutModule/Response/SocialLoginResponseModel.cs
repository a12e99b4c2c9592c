/*
 * Plain serializable record of a social sign-in result; every field starts as an empty string, so
 * an unset value is never null.
 */
using System;

[Serializable]
public class SocialLoginResponseModel
{
    public string FirstName = "";
    public string LastName = "";
    public string UserId = "";
    public string Email = "";
    public string SocailAccountType = "";
    public string ProfilePicUrl = "";
    public string deviceToken = "";
    public string deviceType = "";
    public string referralCode = "";
}
