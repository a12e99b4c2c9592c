/*
 * Congratulation popup: clicking OK plays the click sound, calls Hide(true), then runs the
 * callback saved by the latest Show.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class AlertViewCongratulation : KpBaseMono
{
    public Text TxtMessage;
    public Button BtnOk;

    private Action BtnOkCallback;

    void Start()
    {
        BtnOk.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            Hide(true);
            BtnOkCallback?.Invoke();
        });
    }

    public void Show(string pMessage, Action pOkCallback)
    {
        TxtMessage.text = pMessage;
        // A null callback keeps the one saved by an earlier Show, so OK may run that one.
        if (pOkCallback != null)
        {
            BtnOkCallback = pOkCallback;
        }
        BtnOk.gameObject.SetActive(true);
        gameObject.SetActive(true);
    }
}
