using System.Collections.Generic;
using UniGif;

/// <summary>
/// A downloaded GIF animation (its frames) kept in ImageCacheUtils.
/// </summary>
public class CachedGif
{
    public string imgUrl;
    public string uniqueId;
    public List<GifTexture> gifTextures;
}
