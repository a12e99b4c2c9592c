/*
 * Shows the player's audio, vibration and chip-display settings as toggles and saves every change
 * to the server. Each toggle handler flips the matching 0/1 field in the shared player data at
 * once, then sends all three current values in one settings request, with a loading overlay shown
 * until the reply arrives. If the reply has error code "1", the handler flips the field back and
 * resets the toggle silently, so the local data and the toggle match again. The close button plays
 * a click and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingContainer : KpBaseMono
{
    public Button btnClose;
    public Toggle toggleAudio;
    public Toggle toggleVibration;
    public Toggle toggleShowChips;

    public GameObject settingGameObject;

    /// <summary>
    /// The toggles get their starting state before any listener is added, so setting isOn here does
    /// not send any requests. Audio and vibration are inverted: each toggle is on when its getter
    /// returns false. Show-chips is not inverted.
    /// </summary>
    private void Start()
    {
        toggleAudio.isOn = !KpGlobalData.PlayerInfoData.responsePacket.getSound();
        toggleVibration.isOn = !KpGlobalData.PlayerInfoData.responsePacket.getVibrate();
        toggleShowChips.isOn = KpGlobalData.PlayerInfoData.responsePacket.getShowChips();

        btnClose.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            Hide(true);
        });

        // The handler flips the stored sound value and does not read isOn, so it relies on the
        // field and the toggle staying in step.
        toggleAudio.onValueChanged.AddListener((isOn) =>
        {
            KpSoundManager.Instance.Play_AS_Click();

            if (KpGlobalData.PlayerInfoData.responsePacket.sound == 0)
                KpGlobalData.PlayerInfoData.responsePacket.sound = 1;
            else
                KpGlobalData.PlayerInfoData.responsePacket.sound = 0;

            // A new loader is created under this panel for every change and hidden again in the
            // reply callback.
            Loading loader = KpCommon_Mono_Functions.CreateLoader(transform);
            loader.Show("Updating settings...");
            // The request carries all three settings, not just the changed one, so the server
            // always receives the full current state.
            UserSettingsRequest userSettingsRequestObj = new UserSettingsRequest();
            userSettingsRequestObj.USER_ID = KpGlobalData.PlayerInfoData.responsePacket.access_token;
            userSettingsRequestObj.SOUND = KpGlobalData.PlayerInfoData.responsePacket.sound;
            userSettingsRequestObj.VIBRATE = KpGlobalData.PlayerInfoData.responsePacket.vibrate;
            userSettingsRequestObj.SHOW_CHIPS = KpGlobalData.PlayerInfoData.responsePacket.showChips;


            KpServerManager.Instance.UserSettingsRequest(userSettingsRequestObj, model =>
            {
                loader.Hide(true);

                // Only error code "1" undoes the change. Any other code leaves the new value in
                // place.
                if (model.errorCode == "1")
                {
                    if (KpGlobalData.PlayerInfoData.responsePacket.sound == 1)
                        KpGlobalData.PlayerInfoData.responsePacket.sound = 0;
                    else
                        KpGlobalData.PlayerInfoData.responsePacket.sound = 1;
                    // SetIsOnWithoutNotify restores the toggle without firing this listener again,
                    // so the undo does not send a second request. For example, if the user turns
                    // audio on and gets code "1", sound returns to its old value and the toggle
                    // goes back to off.
                    toggleAudio.SetIsOnWithoutNotify(!isOn);
                    return;
                }
            });

        });

        // Same flow as the audio handler, for the vibrate field.
        toggleVibration.onValueChanged.AddListener((isOn) =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            if (KpGlobalData.PlayerInfoData.responsePacket.vibrate == 0)
                KpGlobalData.PlayerInfoData.responsePacket.vibrate = 1;
            else
                KpGlobalData.PlayerInfoData.responsePacket.vibrate = 0;
            Loading loader = KpCommon_Mono_Functions.CreateLoader(transform);
            loader.Show("Updating settings...");
            UserSettingsRequest userSettingsRequestObj = new UserSettingsRequest();
            userSettingsRequestObj.USER_ID = KpGlobalData.PlayerInfoData.responsePacket.access_token;
            userSettingsRequestObj.SOUND = KpGlobalData.PlayerInfoData.responsePacket.sound;
            userSettingsRequestObj.VIBRATE = KpGlobalData.PlayerInfoData.responsePacket.vibrate;
            userSettingsRequestObj.SHOW_CHIPS = KpGlobalData.PlayerInfoData.responsePacket.showChips;

            KpServerManager.Instance.UserSettingsRequest(userSettingsRequestObj, model =>
            {
                loader.Hide(true);

                if (model.errorCode == "1")
                {
                    if (KpGlobalData.PlayerInfoData.responsePacket.vibrate == 1)
                        KpGlobalData.PlayerInfoData.responsePacket.vibrate = 0;
                    else
                        KpGlobalData.PlayerInfoData.responsePacket.vibrate = 1;
                    toggleVibration.SetIsOnWithoutNotify(!isOn);
                    return;
                }
            });

        });

        // Same flow as the audio handler, for the showChips field.
        toggleShowChips.onValueChanged.AddListener((isOn) =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            if (KpGlobalData.PlayerInfoData.responsePacket.showChips == 0)
                KpGlobalData.PlayerInfoData.responsePacket.showChips = 1;
            else
                KpGlobalData.PlayerInfoData.responsePacket.showChips = 0;

            Loading loader = KpCommon_Mono_Functions.CreateLoader(transform);
            loader.Show("Updating settings...");
            UserSettingsRequest userSettingsRequestObj = new UserSettingsRequest();
            userSettingsRequestObj.USER_ID = KpGlobalData.PlayerInfoData.responsePacket.access_token;
            userSettingsRequestObj.SOUND = KpGlobalData.PlayerInfoData.responsePacket.sound;
            userSettingsRequestObj.VIBRATE = KpGlobalData.PlayerInfoData.responsePacket.vibrate;
            userSettingsRequestObj.SHOW_CHIPS = KpGlobalData.PlayerInfoData.responsePacket.showChips;

            KpServerManager.Instance.UserSettingsRequest(userSettingsRequestObj, model =>
            {
                loader.Hide(true);

                if (model.errorCode == "1")
                {
                    if (KpGlobalData.PlayerInfoData.responsePacket.showChips == 1)
                        KpGlobalData.PlayerInfoData.responsePacket.showChips = 0;
                    else
                        KpGlobalData.PlayerInfoData.responsePacket.showChips = 1;
                    toggleShowChips.SetIsOnWithoutNotify(!isOn);
                    return;
                }
            });

        });

    }
}
