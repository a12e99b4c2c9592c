/*
 * Level-info reply: the packet gives the min, max and current points as strings, plus the current
 * and next level names and images and a display message. Any progress calculation has to parse the
 * point strings first.
 */
using UnityEngine;
using System;

 
using Sfs2X.Entities.Data;

[System.Serializable]
public class LevelInfoResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;
    public ResponsePacket responsePacket;

    [System.Serializable]
    public class ResponsePacket
    {
        public string min_points;         
        public string max_points;         
        public string current_points;
        public string current_level_name;
        public string next_level_name; 
        public string current_level_image;
        public string next_level_image; 
        public string display_message;    
                       
        
    }
}
