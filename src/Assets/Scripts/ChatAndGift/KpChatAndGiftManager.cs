/*
 * Keeps one persistent manager that holds the chat and gift catalogues fetched from the server,
 * and preloads each gift's still image and animated image. FixedUpdate polls every five seconds
 * and fetches again any list that is still empty. A successful gift fetch runs the caller's
 * callback and then starts the image downloads. Their completion counters drive a progress message
 * on a loader panel on platforms other than WebGL. PlaySound and StopSound share the single
 * audioSource field, so only the source passed most recently is tracked.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using static GiftItemListResponse;
using static ChatItemListResponse;
using UniGif;

public class KpChatAndGiftManager : MonoBehaviour
{

    public AudioSource audioSource;
    public static KpChatAndGiftManager Instance;

    public List<ChatItem> ChatItemList = new List<ChatItem>();

    public List<GiftItem> GiftItemList = new List<GiftItem>();
    public GameObject canvas;
    public Loading loading;
    /// <summary>
    /// Singleton setup: the first instance survives scene loads, while later duplicates destroy
    /// their own GameObject and return before touching the loader. A loader panel is created under
    /// canvas only when none was assigned, so canvas must be set in that case.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
        {
            //if not, set instance to this
            Instance = this;
        }
        //If instance already exists and it's not this:
        else if (Instance != this)
        {
            //Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of this manager.
            Destroy(gameObject);
            return;
        }

        //Sets this to not be destroyed when reloading scene
        DontDestroyOnLoad(gameObject);

        if (loading == null)
        {
            loading = KpCommon_Mono_Functions.CreateLoader(canvas.transform);
            loading.Hide(false);
        }
    }
    // Start is called before the first frame update
    void Start()
    {

    }
    /// <summary>
    /// Seconds accumulated in fixed steps since the last fetch retry.
    /// </summary>
    float elapsedTime = 0;
    void FixedUpdate()
    {
        elapsedTime += Time.fixedDeltaTime;

        // Retries every five seconds while a list is empty. Once a list is filled, this method
        // makes no further fetch for it.
        if (elapsedTime >= 5)
        {
            elapsedTime = 0;
            if (Instance.GiftItemList.Count <= 0)
            {
                Instance.FetchGiftItems(() => { });
            }

            if (Instance.ChatItemList.Count <= 0)
            {
                Instance.FetchChatItems(() => { });
            }
        }
        if (!KpCommon_Functions.GetDeviceType().Equals("UNITY_WEBGL"))
        {
            if (Instance.GiftItemList.Count > 0)
            {
                // Both counters are capped at GiftItemList.Count, so the loader hides once every
                // image of both kinds has reported back. An empty gift list skips this block
                // entirely.
                if (gifPngDownloadCount >= GiftItemList.Count && gifAnimDownloadCount >= GiftItemList.Count)
                {
                    loading.Hide(false);
                    return;
                }
                // Example: with 3 gifts, 2 stills done and 1 animation done, the text reads "3 of
                // 6".
                loading.Show("Downloding Game Data " + (gifPngDownloadCount + gifAnimDownloadCount) + " of " + (GiftItemList.Count * 2));
            }
        }
    }

    public void FetchChatItems(Action Callback)
    {
        // The callback is stored in a field, so a second fetch started before the first responds
        // replaces the callback that the earlier response will call.
        OnChatItemFetchedCallback = Callback;
        KpServerManager.Instance.GetChatItemListRequest(new ChatItemListRequest(), (ChatItemListResponse arg) =>
        {
            this.ChatItemList = arg.responsePacket;
            if (OnChatItemFetchedCallback != null)
            {
                OnChatItemFetchedCallback();
            }
        });
    }

    private Action OnChatItemFetchedCallback;

    private Action OnGiftItemFetchedCallback;
    public void FetchGiftItems(Action Callback)
    {
        OnGiftItemFetchedCallback = Callback;
        KpServerManager.Instance.GetGiftItemListRequest(new GiftItemListRequest(), (GiftItemListResponse arg) =>
        {
            // The list is replaced as a whole. Image downloads start after the callback runs, and
            // only when a non-null callback was supplied.
            this.GiftItemList = arg.responsePacket;
            if (OnGiftItemFetchedCallback != null)
            {

                OnGiftItemFetchedCallback();
                DownloadGiftImages();
                DownloadGiftAudio();

            }
        });
    }
    private int gifPngDownloadCount = 0;
    private int gifAnimDownloadCount = 0;
    public void DownloadGiftImages()
    {
        // Counters restart at zero for the new list. Each download callback increments only up to
        // the list size, so extra callbacks cannot push progress past the total.
        gifPngDownloadCount = 0;
        gifAnimDownloadCount = 0;
        for (int i = 0; i < GiftItemList.Count; i++)
        {
            var item = GiftItemList[i];
            new KpCommon_Mono_Functions().DownloadImage_With_Url(gameObject, "https://gameserver.example/admin/uploads/" + item.img, "https://gameserver.example/admin/uploads/" + item.img, (Sprite sprite) =>
             {
                 if (gifPngDownloadCount < GiftItemList.Count)
                 {
                     gifPngDownloadCount = gifPngDownloadCount + 1;
                 }
             });
            // The animation callback also stores the frames in the GIF cache under the URL,
            // because the GIF download path hands frames back without caching them.
            new KpCommon_Mono_Functions().Download_Gif_Image_With_Url(gameObject, "https://gameserver.example/admin/uploads/" + item.gif_img, "https://gameserver.example/admin/uploads/" + item.gif_img, (List<GifTexture> list, string url) =>
             {
                 if (gifAnimDownloadCount < GiftItemList.Count)
                 {
                     gifAnimDownloadCount = gifAnimDownloadCount + 1;
                 }
                 CachedGif cachedGif = new CachedGif();
                 cachedGif.imgUrl = url;
                 cachedGif.uniqueId = url;
                 cachedGif.gifTextures = list;
                 ImageCacheUtils.addGifImage(url, cachedGif);
             });
        }
    }
    public void DownloadGiftAudio()
    {
        for (int i = 0; i < GiftItemList.Count; i++)
        {
            var item = GiftItemList[i];
        }
    }
    /// <summary>
    /// Stops whatever source was tracked before switching. The new source is kept even when it
    /// cannot play yet, so a later StopSound targets it.
    /// </summary>
    public void PlaySound(AudioSource audioS)
    {
        StopSound();

        audioSource = audioS;

        if (audioSource != null && audioSource.clip != null && audioSource.clip.isReadyToPlay)
        {
            audioSource.Play();
        }
    }
    public void StopSound()
    {
        if (audioSource != null)
        {
            audioSource.Stop();
        }
    }

    // Update is called once per frame
    [Obsolete()]
    void Update()
    {

    }

    /// <summary>
    /// Linear scan by id that returns the first match, or null when nothing matches.
    /// </summary>
    public GiftItem GetGiftItemById(string gift_id)
    {
        GiftItem giftItem = null;
        foreach (var item in GiftItemList)
        {
            if (item.id.Equals(gift_id))
            {
                giftItem = item;
                break;
            }
        }
        return giftItem;
    }

}
