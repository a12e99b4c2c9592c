using System;

[Serializable]
public class TableGroupStaticsResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;
    public string token;
    public string totalActivePlayers;
}
