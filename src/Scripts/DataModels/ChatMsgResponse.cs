/*
 * Server reply carrying one chat message: sender, receiver or send-to-all flag, text, message id
 * and table id.
 */
using System;
using UnityEngine;

[Serializable]
public class ChatMsgResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;
    public ChatMsg responsePacket;

    [Serializable]
    public class ChatMsg
    {
        public bool sendToAll;
        public string receiverId;
        public string senderId;
        public string msg;
        public string msg_id;
        public string tableId;
    }
}
