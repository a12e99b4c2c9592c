/*
 * Loading overlay that spins an icon and, while a message is shown, adds up to three dots after it
 * every 0.4 seconds of physics time. Show and Hide switch it on and off. Once Hide(true) marks it
 * destroyed, Show and FixedUpdate do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Loading : MonoBehaviour
{
    /// <summary>
    /// Degrees added to the icon's z rotation each fixed step; the sign sets the spin direction.
    /// </summary>
    public float speed = -10f;
    public bool IsRotate = true;
    public bool IsIntractable = true;

    public Image ImageLoading;
    public Text TextMessage;

    private Image ImagePanel;
    private bool isDestroyed = false;
    private string dotText = "";
    private string loadingText = "";
    private float elapsedTimeForText = 0f;
    private int dotCountInText = 0;

    void Start()
    {
        ImagePanel = GetComponent<Image>();
    }

    void Update()
    {
    }

    void FixedUpdate()
    {
        if (!isDestroyed)
        {
            if (IsRotate)
            {
                ImageLoading.transform.Rotate(0.0f, 0.0f, speed);
            }
            // Copied every step, so changing IsIntractable at runtime decides whether the panel
            // blocks clicks to what lies beneath it.
            ImagePanel.raycastTarget = IsIntractable;
            if (TextMessage.text.Length > 0)
            {
                elapsedTimeForText += Time.fixedDeltaTime;
                if (elapsedTimeForText > 0.4f)
                {
                    elapsedTimeForText = 0;
                    dotCountInText++;
                    // Ticks 1 to 3 each add a dot and tick 4 clears them, e.g. "Wait" -> "Wait."
                    // -> "Wait.." -> "Wait..." -> "Wait".
                    if (dotCountInText <= 3)
                    {
                        dotText = dotText + ".";
                    }
                    else
                    {
                        dotCountInText = 0;
                        dotText = "";
                    }
                    TextMessage.text = loadingText + dotText;

                }
            }
        }
    }

    public void Show()
    {
        if (!isDestroyed)
        {
            // The dot animation only runs on non-empty text, so this overload shows the spinner
            // with no text and no dots.
            TextMessage.text = "";
            gameObject.SetActive(true);
        }
    }

    public void Show(String pMessage)
    {
        if (!isDestroyed)
        {
            loadingText = pMessage;
            TextMessage.text = loadingText;
            gameObject.SetActive(true);
        }
    }

    public void Hide()
    {
        Hide(false);
    }

    public void Hide(bool isDestroy)
    {
        if (gameObject != null)
        {
            // Set before hiding, so after a destroying hide, later Show calls and FixedUpdate are
            // skipped.
            isDestroyed = isDestroy;
            KpCommon_Mono_Functions.Hide(gameObject, isDestroy);
        }
    }
}
