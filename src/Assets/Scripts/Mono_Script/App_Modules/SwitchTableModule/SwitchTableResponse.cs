/*
 * Reply to a table switch: an error code, a message and the new table's id.
 */
using System;

[Serializable]
public class SwitchTableResponse : BaseDataModel
{
    public string errorCode;
    public string message;
    public ResponsePacket responsePacket;

    [Serializable]
    public class ResponsePacket
    {
        public string newTableId;
    }
}
