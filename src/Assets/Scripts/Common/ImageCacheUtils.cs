/*
 * Keeps downloaded sprites and GIF frame lists in two separate static dictionaries with matching
 * methods. Adding stores by url and overwrites an existing entry, deleting removes by url, and the
 * unique-id look-ups scan every value. The two stores are independent, so the same url can be held
 * as both an image and a GIF, and deleting one leaves the other.
 */
using System.Collections.Generic;

/// <summary>
/// In-memory cache of downloaded images and GIFs, keyed by url, with a look-up by unique id.
/// </summary>
public static class ImageCacheUtils
{
    /// <summary>
    /// Entries are never evicted; they stay for the life of the process unless deleted by url.
    /// </summary>
    static readonly Dictionary<string, CachedImage> CachedImages = new Dictionary<string, CachedImage>();
    static readonly Dictionary<string, CachedGif> CachedGifs = new Dictionary<string, CachedGif>();

    #region IMAGE

    public static CachedImage GetCachedImage(string pUrl)
    {
        CachedImage item;
        if (pUrl != null && CachedImages.TryGetValue(pUrl, out item))
        {
            return item;
        }
        return null;
    }

    public static CachedImage GetCachedImage_With_UniqueId(string pUniqueId)
    {
        if (pUniqueId == null)
        {
            return null;
        }
        foreach (CachedImage item in CachedImages.Values)
        {
            // Returns the first match in enumeration order; if two urls hold the same id, either
            // may come back.
            if (pUniqueId.Equals(item.uniqueId))
            {
                return item;
            }
        }
        return null;
    }

    public static void addCachedImage(string pUrl, CachedImage pItem)
    {
        if (pUrl != null && pItem != null)
        {
            CachedImages[pUrl] = pItem;
        }
    }

    public static void DeleteCachedImage(string pUrl)
    {
        if (pUrl != null)
        {
            // Removing a url that is not present does nothing.
            CachedImages.Remove(pUrl);
        }
    }

    #endregion

    #region GIF

    public static CachedGif GetGifImage(string pUrl)
    {
        CachedGif item;
        if (pUrl != null && CachedGifs.TryGetValue(pUrl, out item))
        {
            return item;
        }
        return null;
    }

    public static CachedGif GetCachedGif_With_UniqueId(string pUniqueId)
    {
        if (pUniqueId == null)
        {
            return null;
        }
        // Same linear scan as for images, over the GIF store only.
        foreach (CachedGif item in CachedGifs.Values)
        {
            if (pUniqueId.Equals(item.uniqueId))
            {
                return item;
            }
        }
        return null;
    }

    public static void addGifImage(string pUrl, CachedGif pItem)
    {
        if (pUrl != null && pItem != null)
        {
            CachedGifs[pUrl] = pItem;
        }
    }

    public static void DeleteCachedGif(string pUrl)
    {
        if (pUrl != null)
        {
            CachedGifs.Remove(pUrl);
        }
    }

    #endregion
}
