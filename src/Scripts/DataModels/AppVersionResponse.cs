/*
 * Server reply to the version query: Android and iOS version strings, a description and an
 * is_force flag, all kept as strings.
 */
using System;
using UnityEngine;

[Serializable]
public class AppVersionResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;
    public string eventType;
    public ResponsePacket responsePacket;


    [Serializable]
    public class ResponsePacket
    {
        public string id;
        public string version_android;
        public string version_ios;
        public string description;
        public string is_force;
        public string updated_at;
        public string created_at;
        public string status;
    }
}
