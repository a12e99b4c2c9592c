/*
 * Drives the dashboard header. It shows the player's name, chip, cash and bonus balances, the
 * profile picture and the online player count. Buttons open web pages or prefab panels, refresh
 * practice chips through the server, and persist the new balance. UpdatePlayerInfo fills the
 * labels from a player info response. Start registers ServerStaticsCallback with the server
 * manager, so online player counts pushed by the server update the header.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts;

public class DashboardHeader : BaseDashboard
{
    public Dashboard_Mobile dashboard_MobileObj;

    public Button btnProfile;
    public Button btnAddCash, btnWithdraw, btnAddBonus, btnRefreshFunChips, btnSettings, btnRPS;
    public Button btnMyGames;
    public Button btnLevel;

    public Text tvUsername;
    public Text tvFunChips;
    public Text tvCash;
    public Text tvBonus;
    public Text tvOnlinePlayers;
    public Image imgUser;

    public Action AddCashCallback;
    public Action MyJoinedGamesCallback;

    private void Start()
    {
        btnProfile.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();

            dashboard_MobileObj.WebContainer.ShowWebView("Profile", "", false);
        });
        btnRefreshFunChips.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();

            // On errorCode "0", the new chip count is written into the global player data and
            // saved to prefs before the label changes. The stored value passes through
            // ConvertToFloat, while the label shows the server's raw string. Any other code shows
            // the server message in an alert.
            RefreshPracticeChips(delegate (RefreshPracticeChipsResponse obj)
            {
                if (obj.errorCode == "0")
                {
                    KpGlobalData.PlayerInfoData.responsePacket.wallet_account.fun_chips = string.Concat(KpCommon_Functions.ConvertToFloat(obj.responsePacket.fun_chips));
                    KpPrefs.Set_LoggedInUserData(KpGlobalData.PlayerInfoData);
                    tvFunChips.text = obj.responsePacket.fun_chips;
                }
                else
                {
                    KpCommon_Mono_Functions.CreateAlert(dashboard_MobileObj.transform).Show("Ok", obj.message, null);
                }
            });
        });
        btnAddCash.onClick.AddListener(() =>
        {
            AddCash();
        });
        btnWithdraw.onClick.AddListener(() =>
        {
            WithdrawCash();
        });
        btnAddBonus.onClick.AddListener(() =>
        {
            AddCash();
        });
        btnSettings.onClick.AddListener(() =>
        {
            // Works as a toggle: if any settings panel exists, the first one found is hidden and
            // the handler returns before playing a sound or creating another.
            SettingContainer[] settings = FindObjectsOfType<SettingContainer>();
            for (int i = 0; i < settings.Length; i++)
            {
                KpCommon_Mono_Functions.Hide(settings[i].gameObject);
                return;
            }

            KpSoundManager.Instance.Play_AS_Click();

            SettingContainer settingContainerObj = Instantiate(KpCommon_Mono_Functions.LoadPrefab("Panel-setting")).GetComponent<SettingContainer>();

            // SetParent keeps world transforms by default, so the scale is reset to 1 afterwards.
            // The offsets then pin the panel's edges to its anchors, at zero and one pixel.
            settingContainerObj.transform.SetParent(dashboard_MobileObj.transform);
            settingContainerObj.transform.localScale = new Vector3(1, 1, 1);

            RectTransform rectTransform = settingContainerObj.transform.GetComponent<RectTransform>();
            rectTransform.offsetMin = new Vector2(0, 0);
            rectTransform.offsetMax = new Vector2(1, 1);
            rectTransform.pivot = new Vector2(0.5f, 0.5f);

            settingContainerObj.Show();
        });
        btnRPS.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();

            dashboard_MobileObj.WebContainer.ShowWebView("REEDEM_RPS", "", false);
        });
        btnMyGames.onClick.AddListener(() =>
        {
            // Only one joined-games panel is created. If one is already under the dashboard, the
            // tap does nothing. The new panel gets the dashboard reference before Show is called.
            if (dashboard_MobileObj.transform.GetComponentInChildren<MyJoinedGame>() == null)
            {
                KpSoundManager.Instance.Play_AS_Click();

                MyJoinedGame myJoinedGame = Instantiate(KpCommon_Mono_Functions.LoadPrefab("MyGameContainer")).GetComponent<MyJoinedGame>();

                myJoinedGame.transform.SetParent(dashboard_MobileObj.transform);
                myJoinedGame.transform.localScale = new Vector3(1, 1, 1);

                RectTransform rectTransform = myJoinedGame.transform.GetComponent<RectTransform>();
                rectTransform.offsetMin = new Vector2(0, 0);
                rectTransform.offsetMax = new Vector2(1, 1);
                rectTransform.pivot = new Vector2(0.5f, 0.5f);
                myJoinedGame.dashboard_MobileObj = dashboard_MobileObj;
                myJoinedGame.Show();
            }
        });
        btnLevel.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();

            dashboard_MobileObj.WebContainer.ShowWebView("Level Info", "", false);
        });
        // Plain assignment replaces any callback registered earlier, so only the most recently
        // started header receives online player counts.
        KpServerManager.Instance.ServerStaticsCallback = ServerStaticsCallback;
    }

    /// <summary>
    /// Builds the same request as the base class version, from the stored access token and
    /// username.
    /// </summary>
    public void RefreshPracticeChips(Action<RefreshPracticeChipsResponse> pCallback)
    {
        RefreshPracticeChipsRequest request = new RefreshPracticeChipsRequest();
        request.userId = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        request.userName = KpGlobalData.PlayerInfoData.responsePacket.username;
        KpServerManager.Instance.RefreshPracticeChipsRequest(request, pCallback);
    }

    public void UpdatePlayerInfo(PlayerInfoResponse pModel)
    {
        // Returns without changes when the response or its packet is missing, leaving the previous
        // labels in place.
        if (gameObject == null || pModel == null || pModel.responsePacket == null)
        {
            return;
        }

        tvUsername.text = pModel.responsePacket.username;

        PlayerInfoResponse.ResponsePacket.WalletAccount walletAccount = pModel.responsePacket.wallet_account;

        tvFunChips.text = walletAccount.fun_chips.ToString();
        // Cash is converted to text first and then through ConvertToFloat. The bonus value is
        // passed to ConvertToFloat as it is.
        tvCash.text = KpCommon_Functions.ConvertToFloat(walletAccount.total_cash_balance.ToString()).ToString();
        tvBonus.text = KpCommon_Functions.ConvertToFloat(walletAccount.total_bonus).ToString();

        // Downloads the profile picture for the player's own record id. The sprite is applied only
        // when one arrives, so a failed download keeps the current image.
        new KpCommon_Mono_Functions().DownloadImage_With_Url(gameObject, KpGlobalData.Get_Self_RecordId(), pModel.responsePacket.profile_pic, (sprite) =>
        {
            if(sprite != null)
            {
                imgUser.sprite = sprite;
            }
        });
    }

    public void ServerStaticsCallback(ServerStaticsResponse obj)
    {
        // Guards against a missing label, since the server can push statistics at any time after
        // registration.
        if(tvOnlinePlayers != null)
        {
            tvOnlinePlayers.text = obj.totalOnlinePlayers;
        }
    }

    private void AddCash()
    {
        KpSoundManager.Instance.Play_AS_Click();

        dashboard_MobileObj.WebContainer.ShowWebView("Add Cash", "", false);
    }

    private void WithdrawCash()
    {
        KpSoundManager.Instance.Play_AS_Click();

        dashboard_MobileObj.WebContainer.ShowWebView("Withdraw", "", false);
    }
}
