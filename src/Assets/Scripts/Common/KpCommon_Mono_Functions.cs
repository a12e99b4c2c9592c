/*
 * Gathers static helpers for UI panels, Resources loading, screen orientation and location checks.
 * It also provides download helpers that attach a fresh instance of this component to a caller's
 * GameObject, so a coroutine can run there and a per-instance callback field is kept. Image, GIF
 * and audio downloads share one order: an empty URL answers at once, an in-memory cache keyed by
 * URL is tried, and any stale entry with the same unique id is removed. The asset is then read
 * from disk (images only) or fetched over the network and cached. Timers use the same attach, run
 * and destroy pattern, and panels built from prefabs are torn down through Hide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UniGif;
using System.Linq;

public class KpCommon_Mono_Functions : MonoBehaviour
{
    public KpCommon_Mono_Functions()
    {

    }

    /// <summary>
    /// Each call adds a new component, so one GameObject can carry several helpers at once, each
    /// with its own callback and counter fields.
    /// </summary>
    private static KpCommon_Mono_Functions Create(GameObject pGameObject)
    {
        return pGameObject.AddComponent<KpCommon_Mono_Functions>();
    }
    public static void Show(GameObject Obj)
    {
        if (Obj != null)
        {
            Obj.SetActive(true);

        }
    }

    /// <summary>
    /// Objects carrying a Card component get their tag reset before deactivation. With isDestroy,
    /// the object is destroyed (Unity defers this to the end of the frame), unused assets are
    /// unloaded and a garbage collection is forced. This happens once per call, so destroying many
    /// objects in a loop repeats both steps.
    /// </summary>
    public static void Hide(GameObject Obj, bool isDestroy = false)
    {
        if (Obj != null)
        {

            if (Obj.GetComponent<Card>() != null)
            {
                Obj.tag = "CARD_NOT_SELECTED";
            }
            Obj.SetActive(false);

            if (isDestroy)
            {
                Destroy(Obj);

                Resources.UnloadUnusedAssets();

                System.GC.Collect();
            }
        }
    }

    /// <summary>
    /// The helper is added to Obj, so the task is dropped if Obj is destroyed before the delay
    /// ends, because coroutines stop with their GameObject.
    /// </summary>
    public static void ExecuteAfterTime(GameObject Obj, float time, Action<KpCommon_Mono_Functions> pCallback)
    {
        KpCommon_Mono_Functions kp = Create(Obj);
        kp.StartCoroutine(kp.ExecuteCoroutine(time, pCallback));
    }

    private IEnumerator ExecuteCoroutine(float time, Action<KpCommon_Mono_Functions> pTask)
    {
        yield return new WaitForSeconds(time);
        pTask?.Invoke(this);
        // Only the helper component is removed; Obj itself stays.
        Destroy(this);
    }

    Action<Sprite> ImgDownloadCallback;

    /// <summary>
    /// The work runs on a fresh helper attached to Obj, not on the instance this is called on, so
    /// the callback is stored on that helper.
    /// </summary>
    public void DownloadImage_With_Url(GameObject Obj, string pUniqueId, string pUrl, Action<Sprite> pCallback)
    {
        // An empty URL answers null synchronously, without attaching a helper.
        if (string.IsNullOrEmpty(pUrl))
        {
            pCallback
                .Invoke(null);
            return;
        }
        KpCommon_Mono_Functions kp = Create(Obj);
        kp.ImgDownloadCallback = pCallback;

        CachedImage cacheditem = ImageCacheUtils.GetCachedImage(pUrl);

        if (cacheditem != null && cacheditem.sprite != null)
        {
            kp.ImgDownloadCallback(cacheditem.sprite);
            return;
        }

        // A cached entry with the same unique id but a different URL is dropped, so the id maps
        // only to the newest image.
        cacheditem = ImageCacheUtils.GetCachedImage_With_UniqueId(pUniqueId);
        if (cacheditem != null)
        {
            ImageCacheUtils.DeleteCachedImage(cacheditem.imgUrl);
        }

        // Disk files are named by the Base64 form of the URL, the same name used when a download
        // is saved. If this yields null or empty, no load or download starts and the callback is
        // not invoked.
        String fileTransferId =
        KpCommon_Functions.ToBase64(pUrl);
        if (fileTransferId != null && fileTransferId.Length > 0)
        {
            byte[] imageBytes = KpCommon_Functions.GetBytesFrom_PersistentStorage(
                                       fileTransferId
                                       );
            if (imageBytes != null && imageBytes.Length > 0)
            {

                // LoadImage resizes the 1x1 placeholder to the stored image's dimensions.
                Texture2D texture = new Texture2D(1, 1);
                texture.LoadImage(imageBytes);

                // Pivot Vector2.one puts the sprite's origin at its top-right corner, at 100
                // pixels per unit.
                Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.one, 100);

                cacheditem = new CachedImage();
                cacheditem.imgUrl = pUrl;
                cacheditem.uniqueId = pUniqueId;
                cacheditem.sprite = sprite;

                ImageCacheUtils.addCachedImage(pUrl, cacheditem);

                kp.ImgDownloadCallback(cacheditem.sprite);
            }
            else
            {
                // Neither the memory cache nor disk holds the image, so it is fetched over the
                // network on the helper.
                kp.StartCoroutine(kp.DownloadImage(pUniqueId, pUrl));
            }
        }

    }

    IEnumerator DownloadImage(string pUniqueId, string pUrl)
    {
        // 1. Make a web download request
        Dictionary<string, string> headers = new Dictionary<string, string>();
        using (WWW www = new WWW(pUrl, null, headers))
        {
            // 2. Wait until it is finished downloading
            yield return www;

            // Success needs an error-free response with a texture. Anything else reports null and
            // caches nothing.
            if (String.IsNullOrEmpty(www.error) && www.texture != null)
            {

                Texture2D texture = new Texture2D(www.texture.width, www.texture.height, TextureFormat.ARGB32, false);
                www.LoadImageIntoTexture(texture);
                Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.one, 100);

                CachedImage cacheditem = new CachedImage();
                cacheditem.imgUrl = pUrl;
                cacheditem.uniqueId = pUniqueId;
                cacheditem.sprite = sprite;

                // The memory cache is filled first and the callback runs next. The PNG is then
                // saved to disk, so a later call for the same URL loads from storage instead of
                // downloading.
                ImageCacheUtils.addCachedImage(pUrl, cacheditem);

                ImgDownloadCallback(sprite);

                byte[] textureBytes = texture.EncodeToPNG();

                KpCommon_Functions.SaveBytesAt_PersistentStorage(textureBytes, KpCommon_Functions.ToBase64(pUrl));
                www.Dispose();
            }
            else
            {
                ImgDownloadCallback(null);
            }
        }
    }

    Action<List<GifTexture>, string> GifDownloadCallback;

    /// <summary>
    /// Follows the same lookup order as images but has no disk step. On a miss, the URL is handed
    /// to a UniGifImage added to the helper's GameObject.
    /// </summary>
    public void Download_Gif_Image_With_Url(GameObject Obj, string pUniqueId, string pUrl, Action<List<GifTexture>, string> pCallback)
    {
        if (string.IsNullOrEmpty(pUrl))
        {
            pCallback
                .Invoke(null, null);
            return;
        }
        KpCommon_Mono_Functions kp = Create(Obj);
        kp.GifDownloadCallback = pCallback;

        CachedGif cacheditem = ImageCacheUtils.GetGifImage(pUrl);

        if (cacheditem != null && cacheditem.gifTextures != null && cacheditem.gifTextures.Count > 0)
        {
            // The stored field is used only on this cache hit. On a miss, pCallback goes straight
            // to UniGifImage, so putting frames into the GIF cache is left to the callback.
            kp.GifDownloadCallback(cacheditem.gifTextures, pUrl);
            return;
        }

        cacheditem = ImageCacheUtils.GetCachedGif_With_UniqueId(pUniqueId);

        if (cacheditem != null)
        {
            ImageCacheUtils.DeleteCachedGif(cacheditem.imgUrl);
        }

        UniGifImage uniGifImage = kp.gameObject.AddComponent<UniGif.UniGifImage>();
        uniGifImage.forDownloading = true;
        uniGifImage.GifDownloadCallback = pCallback;
        uniGifImage.SetGifFromUrl(pUrl, false);
    }
    #region AUDIO_DOWNLOAD
    Action<UnityEngine.AudioSource, string> AudioDownloadCallback;

    /// <summary>
    /// Follows the same memory-cache order as images. The AudioSource object itself is what gets
    /// cached, not only its clip.
    /// </summary>
    public void Download_Audio_With_Url(GameObject Obj, string pUniqueId, string pUrl, Action<UnityEngine.AudioSource, string> pCallback)
    {
        if (string.IsNullOrEmpty(pUrl))
        {
            pCallback
                .Invoke(null, null);
            return;
        }
        KpCommon_Mono_Functions kp = Create(Obj);
        kp.AudioDownloadCallback = pCallback;

        CachedAudio cacheditem = AudioCacheUtils.GetCachedAudio(pUrl);

        if (cacheditem != null && cacheditem.audioSource != null && cacheditem.audioSource.clip != null)
        {
            kp.AudioDownloadCallback(cacheditem.audioSource, pUrl);
            return;
        }

        cacheditem = AudioCacheUtils.GetCachedAudio_With_UniqueId(pUniqueId);

        if (cacheditem != null)
        {
            AudioCacheUtils.DeleteCachedAudio(cacheditem.url);
        }

        kp.StartCoroutine(kp.DownloadAudio(pUniqueId, pUrl));
    }

    IEnumerator DownloadAudio(string pUniqueId, string pUrl)
    {
        // The AudioSource is added to the helper's GameObject before the request and stays there
        // even when the download fails.
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();

        using (WWW www = new WWW(pUrl))
        {
            // 2. Wait until it is finished downloading
            yield return www;

            // On error, the callback gets a null source together with the URL.
            if (!String.IsNullOrEmpty(www.error))
            {
                AudioDownloadCallback(null, pUrl);
                yield break;
            }

            audioSource.clip = www.GetAudioClipCompressed();

            CachedAudio cacheditem = new CachedAudio();
            cacheditem.url = pUrl;
            cacheditem.uniqueId = pUniqueId;
            cacheditem.audioSource = audioSource;

            AudioCacheUtils.addCachedAudio(pUrl, cacheditem);

            AudioDownloadCallback(audioSource, pUrl);

        }
    }

    #endregion
    Action<int> SecondsCounterCallback;
    bool IsCounter;
    int Counter;
    Coroutine CounterCoroutine;

    /// <summary>
    /// The callback fires at once with 0, then about once per second with 1, 2 and so on until
    /// stopped.
    /// </summary>
    public static void StartSecondsCounter(GameObject Obj, Action<int> pCallback)
    {
        KpCommon_Mono_Functions kp = Create(Obj);
        kp.SecondsCounterCallback = pCallback;

        kp.IsCounter = true;
        kp.Counter = 0;
        kp.CounterCoroutine = kp.StartCoroutine(kp.SecondsCounter());
    }
    public static void StopSecondsCounter(GameObject Obj)
    {
        // Only the first helper on Obj with a running counter is stopped and removed. Other
        // counters on the same object keep going.
        KpCommon_Mono_Functions kp = Obj.GetComponents<KpCommon_Mono_Functions>().FirstOrDefault(item => item.IsCounter);
        if (kp != null)
        {
            kp.StopCoroutine(kp.CounterCoroutine);
            kp.IsCounter = false;
            Destroy(kp);
        }
    }
    IEnumerator SecondsCounter()
    {
        while (IsCounter)
        {
            SecondsCounterCallback?.Invoke(Counter);
            Counter = Counter + 1;
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Resources.Load returns null when no asset exists at that path under a Resources folder, and
    /// so does each loader below.
    /// </summary>
    public static GameObject LoadPrefab(String pResourceName)
    {
        return Resources.Load("prefabs/" + pResourceName) as GameObject;
    }
    public static Sprite LoadCard(String pResourceName)
    {
        return Resources.Load<Sprite>("images/cards/" + pResourceName);
    }
    /// <summary>
    /// LoadIcon, Load_Level_Image and Load_Background_Image all read the same folder.
    /// </summary>
    public static Sprite LoadIcon(String pResourceName)
    {
        return Resources.Load<Sprite>("images/Backgrounds/" + pResourceName);
    }
    public static Sprite Load_GamePlay_Image(String pResourceName)
    {
        return Resources.Load<Sprite>("images/game-play/" + pResourceName);
    }
    public static Sprite Load_Menu(String pResourceName)
    {
        return Resources.Load<Sprite>("images/menus/" + pResourceName);
    }
    public static Sprite Load_Mobile_Image(string pResourceName)
    {
        return Resources.Load<Sprite>("images/mobile-resources/" + pResourceName);
    }
    public static Sprite Load_Web_Image(string pResourceName)
    {
        return Resources.Load<Sprite>("images/web-resources/" + pResourceName);
    }
    public static Sprite Load_ProfilePic(string pResourceName)
    {
        return Resources.Load<Sprite>("images/profile-pic/" + pResourceName);
    }
    public static Sprite Load_Level_Image(string pResourceName)
    {
        return Resources.Load<Sprite>("images/Backgrounds/" + pResourceName);
    }

    public static Sprite Load_Background_Image(string pResourceName)
    {
        return Resources.Load<Sprite>("images/Backgrounds/" + pResourceName);
    }

    /// <summary>
    /// This is a coroutine, so the caller must run it with StartCoroutine. It reports true when the
    /// request to a fixed external host completes without error.
    /// </summary>
    public static IEnumerator CheckInternetConnection(Action<bool> action)
    {
        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error != null)
        {
            action(false);
        }
        else
        {
            action(true);
        }
        www.Dispose();
    }

    /// <summary>
    /// Accepts RRGGBB or RRGGBBAA hex with an optional '#', and six digits get full alpha. Example:
    /// "#FF8000" becomes FF8000FF, giving r 1, g 128/255 ≈ 0.502, b 0 and a 1. Convert.ToUInt32
    /// throws on non-hex characters.
    /// </summary>
    public static Color ToColor(String color)
    {
        // Check if the string starts with '#'
        if (color.StartsWith("#", StringComparison.InvariantCulture))
        {
            color = color.Substring(1);
        }

        // Parse the hex color string
        if (color.Length == 6)
        {
            color += "FF"; // Add alpha channel if not present
        }

        uint hexValue = System.Convert.ToUInt32(color, 16);
        float x = ((hexValue & 0xFF000000) >> 24) / 255f;
        float y = ((hexValue & 0x00FF0000) >> 16) / 255f;
        float z = ((hexValue & 0x0000FF00) >> 8) / 255f;
        float w = ((hexValue & 0x000000FF)) / 255f;
        return new UnityEngine.Color(x, y, z, w);
    }

    public static AlertView CreateAlert(Transform trans)
    {
        AlertView alertView = Instantiate(LoadPrefab("Panel-alert")).GetComponent<AlertView>();
        // SetParent keeps world position, so local scale, RectTransform offsets and pivot are
        // reset afterwards. CreateLoader and CreateCongratsAlert repeat the same steps.
        alertView.transform.SetParent(trans);
        alertView.transform.localScale = new Vector3(1, 1, 1);
        RectTransform uiPos = alertView.transform.GetComponent<RectTransform>();
        uiPos.offsetMin = new Vector2(0, 0);
        uiPos.offsetMax = new Vector2(1, 1);
        uiPos.pivot = new Vector2(0.5f, 0.5f);
        return alertView;
    }

    public static void DestroyAlert()
    {
        // FindObjectsOfType returns only active objects, so inactive alerts are left in place. The
        // other Destroy helpers below behave the same way.
        AlertView[] alerts = GameObject.FindObjectsOfType<AlertView>();
        foreach (AlertView item in alerts)
        {
            KpCommon_Mono_Functions.Hide(item.gameObject, true);
        }
    }

    public static Loading CreateLoader(Transform trans)
    {
        Loading loading = Instantiate(LoadPrefab("Panel-Loading-bg")).GetComponent<Loading>();
        loading.transform.SetParent(trans);
        loading.transform.localScale = new Vector3(1, 1, 1);
        RectTransform uiPos = loading.transform.GetComponent<RectTransform>();
        uiPos.offsetMin = new Vector2(0, 0);
        uiPos.offsetMax = new Vector2(1, 1);
        uiPos.pivot = new Vector2(0.5f, 0.5f);
        return loading;
    }

    public static void DestroyLoader()
    {
        Loading[] loaders = GameObject.FindObjectsOfType<Loading>();
        foreach (Loading item in loaders)
        {
            KpCommon_Mono_Functions.Hide(item.gameObject, true);
        }
    }

    public static void DestroyResult()
    {
        GameResult[] results = GameObject.FindObjectsOfType<GameResult>();
        foreach (GameResult item in results)
        {
            KpCommon_Mono_Functions.Hide(item.gameObject, true);
        }
    }

    public static void DestroyNavigation()
    {
        GamePlayNavigation[] navigations = GameObject.FindObjectsOfType<GamePlayNavigation>();
        foreach (GamePlayNavigation item in navigations)
        {
            KpCommon_Mono_Functions.Hide(item.gameObject, true);
        }
    }

    public static void DestroyPointGameScoreBoard()
    {
        PointGameScoreBoard[] scoreBoards = GameObject.FindObjectsOfType<PointGameScoreBoard>();
        foreach (PointGameScoreBoard item in scoreBoards)
        {
            KpCommon_Mono_Functions.Hide(item.gameObject, true);
        }
    }

    public static void DestroyDiscardedCards()
    {
        DiscardedCards[] discardedCards = GameObject.FindObjectsOfType<DiscardedCards>();
        foreach (DiscardedCards item in discardedCards)
        {
            KpCommon_Mono_Functions.Hide(item.gameObject, true);
        }
    }

    public static AlertViewCongratulation CreateCongratsAlert(Transform trans)
    {
        AlertViewCongratulation alertView = Instantiate(LoadPrefab("Panel-alert-congrats")).GetComponent<AlertViewCongratulation>();
        alertView.transform.SetParent(trans);
        alertView.transform.localScale = new Vector3(1, 1, 1);
        RectTransform uiPos = alertView.transform.GetComponent<RectTransform>();
        uiPos.offsetMin = new Vector2(0, 0);
        uiPos.offsetMax = new Vector2(1, 1);
        uiPos.pivot = new Vector2(0.5f, 0.5f);
        return alertView;
    }

    public static class AbbrevationUtility
    {
        /// <summary>
        /// SortedDictionary keeps keys ascending, so the last index holds the largest threshold.
        /// </summary>
        private static readonly SortedDictionary<long, string> abbrevations = new SortedDictionary<long, string>
        {
            { 1000, "K" }, { 100000, "L" }, { 10000000, "Cr" }
        };

        /// <summary>
        /// Example: 250000 fails the 10000000 test, passes 100000, and 2.5 is floored to give "2L".
        /// 1500 gives "1K", and 999 is returned as "999".
        /// </summary>
        public static string AbbreviateNumber(float number)
        {
            // Go through the dictionary in reverse order.
            for (int i = abbrevations.Count - 1; i >= 0; i--)
            {
                var pair = abbrevations.ElementAt(i);

                if (Mathf.Abs(number) >= pair.Key)
                {
                    // Once we have a match, convert to the abbreviated number.
                    return Mathf.FloorToInt(number / pair.Key) + pair.Value;
                }
            }

            // If there is no match, just return the number as a string.
            return number.ToString();
        }
    }

    #region LOCATION

    /// <summary>
    /// Returns true only when permission is granted, location is enabled in device settings, and
    /// stored coordinates are set. Each failed check shows an alert under obj and returns false.
    /// </summary>
    public static bool isValidLocation(GameObject obj)
    {
        if (!KpLocationManager.Instance.hasUserAuthorizedPermission_Request_If_Not())
        {
            AlertView alertView = CreateAlert(obj.transform);
            alertView.Show("Ok", "To play cash game allow location access in device's settings.",
                () =>
                {
                    alertView.Hide(true);
                });
            return false;
        }
        else
        {
            if (!KpLocationManager.Instance.isLocationAllowedInDeviceSettings())
            {
                AlertView alertView = CreateAlert(obj.transform);
                alertView.Show("Ok", "To play cash game allow location access in device's settings.",
                    () =>
                    {
                        alertView.Hide(true);
                    });
                return false;
            }
        }
        // A fetch is requested before the stored coordinates are read. The coordinates are
        // compared as strings, so only null or exactly "0" counts as unset.
        KpLocationManager.Instance.FetchLocation();

        if (KpGlobalData.latitude == null || KpGlobalData.longitude == null
            || KpGlobalData.latitude.Equals("0") || KpGlobalData.longitude.Equals("0"))
        {
            AlertView alertView = CreateAlert(obj.transform);
            alertView.Show("Ok", "Fetching your device location, check whether location access allowed to This App in your device settings. OR wait for few minutes as device take some time to fetch location.",
                () =>
                {
                    alertView.Hide(true);
                });
            return false;
        }
        return true;
    }
    /// <summary>
    /// Applies the same coordinate test as isValidLocation, without alerts or a fetch.
    /// </summary>
    public static bool isLatLongValid()
    {
        if (KpGlobalData.latitude == null || KpGlobalData.longitude == null
            || KpGlobalData.latitude.Equals("0") || KpGlobalData.longitude.Equals("0"))
        {
            return false;
        }
        return true;
    }
    #endregion

    #region ORIENTATION
    public static void setScreen_To_LandScape()
    {
        // The orientation is forced first so the screen turns at once. Autorotation is then
        // limited to the two landscape sides before AutoRotation is re-enabled.
        // setScreen_To_Portrait mirrors this for portrait.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        Screen.orientation = ScreenOrientation.AutoRotation;
    }
    public static void setScreen_To_Portrait()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        Screen.autorotateToPortrait = true;
        Screen.autorotateToPortraitUpsideDown = true;
        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToLandscapeRight = false;
        Screen.orientation = ScreenOrientation.AutoRotation;
    }

    #endregion
    /// <summary>
    /// Holds the open quit dialog; while it is non-null, QuitApp creates no second dialog.
    /// </summary>
    static AlertView alertViewAppQuitOnBackButton;

    public static void QuitApp(Transform pTransform)
    {
        if (alertViewAppQuitOnBackButton == null)
        {
            alertViewAppQuitOnBackButton = KpCommon_Mono_Functions.CreateAlert(pTransform);
            // Both buttons destroy the dialog and clear the field, so a later call can open a new
            // one. Ok then quits the application.
            alertViewAppQuitOnBackButton.Show("Ok", "Cancel", "Do you want to exit app ?",
                () =>
                {
                    alertViewAppQuitOnBackButton.Hide(true);
                    alertViewAppQuitOnBackButton = null;
                    Application.Quit();
                },
                () =>
                {
                    alertViewAppQuitOnBackButton.Hide(true);
                    alertViewAppQuitOnBackButton = null;
                }
            );
        }
    }


}
