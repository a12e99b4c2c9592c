/*
 * Empty request model for the gift list; it carries no fields.
 */
using UnityEngine;

using Sfs2X.Entities.Data;



[System.Serializable]
public class GiftItemListRequest : BaseDataModel
{
    public GiftItemListRequest()
    {
         
    }
}
