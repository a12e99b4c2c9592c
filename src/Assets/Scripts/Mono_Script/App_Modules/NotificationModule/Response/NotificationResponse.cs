/*
 * Notification reply whose packet is a list of entries, each with an id, title, image and web link
 * as strings.
 */
using UnityEngine;

using System.Collections.Generic;

[System.Serializable]
public class NotificationResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;
    public List<ResponsePacket> responsePacket;

    [System.Serializable]
    public class ResponsePacket
    {
        public string id;
        public string title;
        public string image;
        public string web_link;
    }
}
