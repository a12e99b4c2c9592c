// Stand-in for UniGif (the project's modified copy; plain, nothing drawn): UniGifImage decodes no frames; a download
// (SetGifFromUrl with forDownloading) answers GifDownloadCallback on the next frame with an empty frame list.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UniGifImage : MonoBehaviour
{
    public enum State
    {
        None,
        Loading,
        Ready,
        Playing,
        Pause,
    }

    public State nowState;
    public List<UniGif.GifTexture> m_gifTextureList;
    public bool forDownloading;
    public Action<List<UniGif.GifTexture>, string> GifDownloadCallback;

    public void SetGifFromUrl(string url, bool autoPlay)
    {
        nowState = State.Loading;
        StartCoroutine(DecodeNothing(url, autoPlay));
    }

    private IEnumerator DecodeNothing(string url, bool autoPlay)
    {
        yield return null;
        m_gifTextureList = new List<UniGif.GifTexture>();
        nowState = State.Ready;
        if (forDownloading)
        {
            if (GifDownloadCallback != null) GifDownloadCallback(m_gifTextureList, url);
        }
        else if (autoPlay)
        {
            Play();
        }
    }

    public void Play()
    {
        if (nowState != State.Ready) return;
        nowState = State.Playing;
    }

    public void Stop()
    {
        if (nowState != State.Playing && nowState != State.Pause) return;
        nowState = State.Ready;
    }
}

namespace UniGif
{
    // One decoded frame; the stand-in decodes none, so nothing of it is read.
    public class GifTexture
    {
    }

    // The scripts add the component as UniGif.UniGifImage and hold it as the global UniGifImage.
    public class UniGifImage : global::UniGifImage
    {
    }
}
