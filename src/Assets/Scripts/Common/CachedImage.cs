using UnityEngine;

/// <summary>
/// A downloaded image kept in ImageCacheUtils.
/// </summary>
public class CachedImage
{
    public string imgUrl;
    // e.g. the user record the picture belongs to: a changed url of the same id replaces the entry
    public string uniqueId;
    public Sprite sprite;
}
