using System;

[Serializable]
public class ServerStaticsResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;
    public string totalOnlinePlayers;
}
