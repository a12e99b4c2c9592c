/*
 * Promo banner reply whose packet is a list of banners, each with an id, title, image and
 * display_in string.
 */
using UnityEngine;

using System.Collections.Generic;

[System.Serializable]
public class PromoBannerListResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;

    public List<PromoBannerItem> responsePacket;

    [System.Serializable]
    public class PromoBannerItem
    {
        public string id;
        public string title;
        public string image;
        public string display_in;
    }
}
