/*
 * Keeps downloaded sounds in one static dictionary shared by the whole process. Entries stay until
 * deleted by url, url look-ups are direct, and unique-id look-ups scan every entry.
 */
using System.Collections.Generic;

/// <summary>
/// In-memory cache of downloaded sounds, keyed by url, with a look-up by unique id.
/// </summary>
public static class AudioCacheUtils
{
    static readonly Dictionary<string, CachedAudio> CachedAudios = new Dictionary<string, CachedAudio>();

    public static CachedAudio GetCachedAudio(string pUrl)
    {
        CachedAudio item;
        if (pUrl != null && CachedAudios.TryGetValue(pUrl, out item))
        {
            return item;
        }
        return null;
    }

    public static CachedAudio GetCachedAudio_With_UniqueId(string pUniqueId)
    {
        if (pUniqueId == null)
        {
            return null;
        }
        foreach (CachedAudio item in CachedAudios.Values)
        {
            // The first match in enumeration order wins; when several entries share an id, which
            // one comes back is not fixed.
            if (pUniqueId.Equals(item.uniqueId))
            {
                return item;
            }
        }
        return null;
    }

    public static void addCachedAudio(string pUrl, CachedAudio pItem)
    {
        if (pUrl != null && pItem != null)
        {
            // Indexer assignment: a url already present is overwritten.
            CachedAudios[pUrl] = pItem;
        }
    }

    public static void DeleteCachedAudio(string pUrl)
    {
        if (pUrl != null)
        {
            CachedAudios.Remove(pUrl);
        }
    }
}
