/*
 * Empty request model for the promo banner list; it has no fields.
 */
using UnityEngine;

using Sfs2X.Entities.Data;

[System.Serializable]
public class PromoBannerListRequest : BaseDataModel
{
    public PromoBannerListRequest()
    {

    }
}
