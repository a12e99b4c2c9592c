/*
 * Server reply whose responsePacket is itself the list of chat items, each with an id, text and
 * image.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ChatItemListResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;
    public List<ChatItem> responsePacket;

    [Serializable]
    public class ChatItem
    {
        public string id;
        public string text;
        public string img;
    }
}
