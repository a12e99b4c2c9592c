using System;

[Serializable]
public class SwitchTableResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;
    public ResponsePacket responsePacket;

    [Serializable]
    public class ResponsePacket
    {
        public string newTableId;
    }
}
