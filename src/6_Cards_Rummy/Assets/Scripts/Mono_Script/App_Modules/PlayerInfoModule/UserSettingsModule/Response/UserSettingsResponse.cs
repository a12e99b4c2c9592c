using System;

[Serializable]
public class UserSettingsResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;
}
