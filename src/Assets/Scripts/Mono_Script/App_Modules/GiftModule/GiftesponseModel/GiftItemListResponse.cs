/*
 * Gift catalogue reply: responsePacket is a list of gift items, each with an id, type, image,
 * animated image, sound and chips value, all as strings.
 */
using UnityEngine;

 

using Sfs2X.Entities.Data;
using System.Collections.Generic;


[System.Serializable]
public class GiftItemListResponse : BaseDataModel
{

    public string errorCode;
    public string success;
    public string message;

    public List<GiftItem> responsePacket;

    [System.Serializable]
    public class GiftItem
    {
        public string id;
        public string type;
        public string img;
        public string chips;
        public string gif_img;
        public string gift_sound;
    }
}
