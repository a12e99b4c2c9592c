/*
 * Login request fields; accessToken starts as an empty string, while the other strings start as
 * null.
 */
using System;

 

using Sfs2X.Entities.Data;

[Serializable]
public class RummyLoginRequest : BaseDataModel
{
    public string username;
    public string password;
    public string deviceToken;
    public string deviceType;
    public string accessToken = "";
}
