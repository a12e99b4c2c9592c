/*
 * Loads promo banners from the server and shows them as slides in a horizontal snap scroller that
 * moves forward on its own. Start fetches the list, and the callback stores it and rebuilds the
 * slides. Update uses two five-second timers: one fetches again while the list is still empty, and
 * the other moves to the next slide. When the layout's size changes, every slide is removed, the
 * scroller is reinitialised and the list is fetched again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Assets.Scripts;

public class SlideBanner : KpBaseMono
{
    public Dashboard_Mobile dashboard_MobileObj;
    /// <summary>
    /// This stays empty until a successful non-empty response arrives. Update reads it to decide
    /// whether to fetch again and whether to scroll.
    /// </summary>
    private System.Collections.Generic.List<PromoBannerListResponse.PromoBannerItem> promoBannerItems;

    public GameObject scrollContainerObj;
    public HorizontalScrollSnap horizontalScrollSnapObj;
    public SlideBannerItem SlideBannerItemObj;

    /// <summary>
    /// The refresh timer resets each time it passes five seconds. The scroll timer resets only when
    /// it fires with items present.
    /// </summary>
    float elapsedTimeToRefreshItems = 0;
    float elapsedTimeToScrollItem = 0;

    private void Start()
    {
        promoBannerItems = new System.Collections.Generic.List<PromoBannerListResponse.PromoBannerItem>();
        FetchPromoBannerList();
    }
    private void Update()
    {
        elapsedTimeToRefreshItems += Time.deltaTime;
        if (elapsedTimeToRefreshItems > 5f)
        {
            elapsedTimeToRefreshItems = 0f;
            if (promoBannerItems.Count <= 0)
                FetchPromoBannerList();
        }

        // While no items exist, the scroll timer keeps growing. So the first advance happens on
        // the first frame after items arrive.
        elapsedTimeToScrollItem += Time.deltaTime;
        if (elapsedTimeToScrollItem >= 5f)
        {
            if (promoBannerItems.Count > 0)
            {
                elapsedTimeToScrollItem = 0f;
                // A non-interactable Next button is treated as reaching the last slide. In that
                // case the scroller wraps back to the first slide.
                if (horizontalScrollSnapObj.NextButton.GetComponent<Button>().interactable)
                    horizontalScrollSnapObj.NextScreen();
                else
                    horizontalScrollSnapObj.GoToScreen(0);
            }
        }
    }

    private void FetchPromoBannerList()
    {
        KpServerManager.Instance.GetPromoBannerListRequest(new PromoBannerListRequest(), PromoBannerListCallback);
    }
    /// <summary>
    /// The list is replaced only on error code "0" with a non-empty packet. In every other case the
    /// old list stays, and an empty list leads to another fetch from Update.
    /// </summary>
    private void PromoBannerListCallback(PromoBannerListResponse promoBannerListResponse)
    {
        if (promoBannerListResponse != null)
        {
            if (promoBannerListResponse.errorCode.Equals("0"))
            {
                if (promoBannerListResponse.responsePacket != null)
                {
                    if (promoBannerListResponse.responsePacket.Count > 0)
                    {
                        promoBannerItems = promoBannerListResponse.responsePacket;
                        SetData();
                    }
                }
            }
        }
    }
    void SetData()
    {
        foreach (Transform child in scrollContainerObj.transform)
            Destroy(child.gameObject);
        // Destroy only takes effect at the end of the frame. Detaching the children removes them
        // from the container straight away, before the new slides are added.
        scrollContainerObj.transform.DetachChildren();
        for (int i = 0; i < promoBannerItems.Count; i++)
        {
            PromoBannerListResponse.PromoBannerItem promoBannerItem = promoBannerItems[i];
            // Only items whose display_in is "Promotions" get a slide. Other items stay in the
            // list but are not shown.
            if (promoBannerItem.display_in.Equals("Promotions"))
            {
                SlideBannerItem slideBannerItem = Instantiate(SlideBannerItemObj.gameObject).GetComponent<SlideBannerItem>();
                slideBannerItem.gameObject.SetActive(true);
                slideBannerItem.transform.localScale = new Vector3(1f, 1f, 1f);

                Image img = slideBannerItem.ImgSlider;
                Button btn = slideBannerItem.GetComponent<Button>();

                KpCommon_Mono_Functions monoFunctions = new KpCommon_Mono_Functions();
                // The image address is built from a fixed upload path plus the item's image name.
                string imageUrl = "https://cdn.example/admin/uploads/" + promoBannerItem.image;
                // The download finishes later. If it returns no sprite, the slide keeps the image
                // it was created with.
                monoFunctions.DownloadImage_With_Url(gameObject, promoBannerItem.id, imageUrl, sprite =>
                {
                    if (sprite != null)
                    {
                        RectTransform tmpIconRT = img.GetComponent<RectTransform>();
                        img.sprite = sprite;
                    }
                });
                img.transform.localScale = new Vector3(1f, 1f, 1f);

                // Passing worldPositionStays false keeps the local layout values of the new slide
                // instead of its world position.
                slideBannerItem.transform.SetParent(scrollContainerObj.transform, worldPositionStays: false);
                // The scroller needs each slide registered through AddChild so that it can page
                // between them.
                horizontalScrollSnapObj.AddChild(slideBannerItem.gameObject);

                btn.onClick.AddListener(() =>
                {

                });
            }
        }

    }
    /// <summary>
    /// Turning the scroller off and on again makes it rebuild its pages for the new size. The fetch
    /// then refills the slides through the callback.
    /// </summary>
    void OnRectTransformDimensionsChange()
    {
        GameObject[] removedChildren;
        horizontalScrollSnapObj.RemoveAllChildren(out removedChildren);
        foreach (GameObject child in removedChildren)
            Destroy(child);

        // De-activate & re-activate @HorizontalScrollSnap to initialize it properly.

        horizontalScrollSnapObj.enabled = false;
        horizontalScrollSnapObj.enabled = true;
        FetchPromoBannerList();
    }
}
