/*
 * A reusable alert panel. Each Show overload sets the message text and, in some overloads, button
 * labels. It stores the callbacks, chooses which of the OK, second OK and Cancel buttons are
 * visible, hides the timer button and activates the panel. Start wires each button once: it plays
 * a click sound, hides the panel, then runs the stored callback if one was given. Callbacks and
 * labels are fields that persist, so an overload that doesn't set one keeps the value from an
 * earlier call.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AlertView : MonoBehaviour
{
    /// <summary>
    /// Set by the Show overloads and read by the listeners added in Start. They are never cleared,
    /// so a later Show that omits one leaves the old delegate in place.
    /// </summary>
    private Action BtnOkCallback;
    private Action BtnOk2Callback;
    private Action BtnCancelCallback;

    public Text TxtMessage;
    public Text tvHeader;

    public Button BtnOk, BtnOk2, BtnCancel;

    public Button btnTimer;

    void Start()
    {
        btnTimer.gameObject.SetActive(false);
        // The panel is hidden before the callback runs. A callback that opens another alert can
        // then reactivate the panel without being undone by this Hide.
        BtnOk.onClick.AddListener(() =>
		{
        KpSoundManager.Instance.Play_AS_Click();
        Hide();
        if (BtnOkCallback != null)
            BtnOkCallback();
    });
        BtnOk2.onClick.AddListener(() =>
		{
        KpSoundManager.Instance.Play_AS_Click();
        // Unlike the other two buttons, the second OK goes through the Hide overload that passes
        // true to the shared helper.
        Hide(true);
        if (BtnOk2Callback != null)
            BtnOk2Callback();
    });
        BtnCancel.onClick.AddListener(() =>
		{
        KpSoundManager.Instance.Play_AS_Click();
        Hide();
        if (BtnCancelCallback != null)
            BtnCancelCallback();
    });
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Show(string pMessage, Action pOkCallback)
    {
        this.TxtMessage.text = pMessage;
        this.BtnOkCallback = pOkCallback;
        this.BtnOk2.gameObject.SetActive(false);
        this.BtnOk.gameObject.SetActive(true);
        this.BtnCancel.gameObject.SetActive(false);
        btnTimer.gameObject.SetActive(false);
        gameObject.SetActive(true);
    }
    public void Show(string pMessage, Action pOkCallback, Action pCancelCallback)
    {
        this.TxtMessage.text = pMessage;
        this.BtnOkCallback = pOkCallback;
        this.BtnCancelCallback = pCancelCallback;
        this.BtnOk.gameObject.SetActive(true);
        this.BtnOk2.gameObject.SetActive(false);
        this.BtnCancel.gameObject.SetActive(true);
        btnTimer.gameObject.SetActive(false);
        gameObject.SetActive(true);
    }
    public void Show(string pOkBtnTitle, string pMessage, Action pOkCallback)
    {
        this.TxtMessage.text = pMessage;
        // The label comes from the first Text found under the button. The two-argument Show never
        // resets it, so a custom title stays until another overload replaces it.
        this.BtnOk.GetComponentInChildren<Text>().text = pOkBtnTitle;
        this.BtnOkCallback = pOkCallback;
        this.BtnOk.gameObject.SetActive(true);
        this.BtnOk2.gameObject.SetActive(false);
        this.BtnCancel.gameObject.SetActive(false);
        btnTimer.gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    public void Show(string pOkBtnTitle, string pCancelBtnTitle, string pMessage, Action pOkCallback, Action pCancelCallback)
    {
        this.TxtMessage.text = pMessage;
        this.BtnOk.GetComponentInChildren<Text>().text = pOkBtnTitle;
        this.BtnCancel.GetComponentInChildren<Text>().text = pCancelBtnTitle;
        this.BtnOkCallback = pOkCallback;
        this.BtnCancelCallback = pCancelCallback;
        this.BtnOk.gameObject.SetActive(true);
        this.BtnOk2.gameObject.SetActive(false);
        this.BtnCancel.gameObject.SetActive(true);
        btnTimer.gameObject.SetActive(false);
        gameObject.SetActive(true);
    }


    //3 Buttons
    public void Show(string pOkBtnTitle, string pOkBtnTitle2, string pCancelBtnTitle, string pMessage, Action pOkCallback, Action pOkCallback2, Action pCancelCallback)
    {
        this.TxtMessage.text = pMessage;
        this.BtnOk.GetComponentInChildren<Text>().text = pOkBtnTitle;
        this.BtnOk2.GetComponentInChildren<Text>().text = pOkBtnTitle2;
        this.BtnCancel.GetComponentInChildren<Text>().text = pCancelBtnTitle;
        this.BtnOkCallback = pOkCallback;
        this.BtnOk2Callback = pOkCallback2;
        this.BtnCancelCallback = pCancelCallback;
        this.BtnOk.gameObject.SetActive(true);
        this.BtnOk2.gameObject.SetActive(true);
        this.BtnCancel.gameObject.SetActive(true);
        btnTimer.gameObject.SetActive(false);
        gameObject.SetActive(true);
    }


    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Hands the flag on to the shared helper rather than only deactivating the object as Hide()
    /// does.
    /// </summary>
    public void Hide(bool isDistroy)
    {
        KpCommon_Mono_Functions.Hide(this.gameObject, isDistroy);
    }
}
