using UnityEngine;

/// <summary>
/// A downloaded sound (on its AudioSource) kept in AudioCacheUtils.
/// </summary>
public class CachedAudio
{
    public string url;
    public string uniqueId;
    public AudioSource audioSource;
}
