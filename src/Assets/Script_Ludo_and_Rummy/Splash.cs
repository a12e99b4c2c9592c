/*
 * Drives the splash screen: a progress bar fills over KpGameValues.Splash_Time seconds while the
 * app decides between the login scene and the dashboard. On WebGL the session comes from query
 * parameters in the page URL. On other platforms it comes from stored prefs. When a session
 * exists, it connects to the server and logs in automatically once connected. The login result
 * sets nextSceneIndex, which Update reads when the bar is full. On WebGL a successful login opens
 * the dashboard at once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using KpSceneManager;

public class Splash : KpBaseMono
{
    public Slider slider;
    public Text progressText;

    private float timeInSecond = 0f;
    private bool splashFinished = false;
    /// <summary>
    /// -1 means not yet decided, 0 means go to login, and 1 means go to the dashboard.
    /// </summary>
    private int nextSceneIndex = -1;

    // Start is called before the first frame update
    void Start()
    {
        if (Application.absoluteURL != null && Application.absoluteURL.Length > 0)
        {
            if (!KpCommon_Functions.GetDeviceType().Equals("UNITY_WEBGL"))
            {
                new Uri(Application.absoluteURL);
            }
        }

        // Tells the hosting page, through JavaScript, that the app is ready.
        Application.ExternalEval("OnAppReady()");

        KpSoundManager.Instance.Play_AS_GameResult();
        KpServerManager.Instance.GameTableResponseCallback = null;
        KpServerManager.Instance.TableGroupStaticsCallback = null;
        KpServerManager.Instance.LoginSignUpCallback = null;

        bool isAutoLogin = false;
        String[] tokenComponents = null;

        // In a browser, prefs are cleared so the session comes only from the page URL.
        if (Application.absoluteURL != null && Application.absoluteURL != "" && KpCommon_Functions.GetDeviceType().Equals("UNITY_WEBGL"))
        {
            //Here, its WEB GL. and url is coming from browser
            //force clear prefs for browser url

            KpPrefs.clearAllData();

            if (Application.absoluteURL.IndexOf("?", StringComparison.Ordinal) != -1)
            {
                // Only the text between the first and second '?' is used. For example,
                // "page?a&b&c&d" gives the chunks a, b, c and d.
                tokenComponents = Application.absoluteURL.Split('?')[1].Split('&'); // this will split the param string into chunks
            }
            string tokenInfo = null;
            String userName = null;
            String userId = null;
            String referalCode = null;
            // The first four chunks are taken by position as token, user name, user id and
            // referral code. With fewer than four, the token stays null and the login scene
            // follows.
            if (tokenComponents != null && tokenComponents.Length >= 4)
            {
                tokenInfo = tokenComponents[0];
                userName = tokenComponents[1];
                userId = tokenComponents[2];
                referalCode = tokenComponents[3];
            }

            KpGlobalData.UserAccessToken = null;
            KpGlobalData.PlayerInfoData = null;
            if (tokenInfo != null)
            {
                KpGlobalData.SetGlobalData(userName, userId, tokenInfo, referalCode);
                isAutoLogin = true;
            }
            else
            {
                nextSceneIndex = 0;
            }
        }
        else
        {
            // The first argument is the current millisecond as text, a value from "0" to "999".
            KpGlobalData.SetGlobalData(DateTime.Now.Millisecond.ToString(), null, null, null);

            if (KpPrefs.Get_IsLoggedIn())
            {
                KpGlobalData.UserAccessToken = KpPrefs.Get_LoggedInUserData().responsePacket.access_token;
                isAutoLogin = true;
            }
            else
            {
                nextSceneIndex = 0;
            }
        }

        if (isAutoLogin)
        {
            // The connected callback is set only for auto-login. The server connection itself is
            // always opened.
            KpServerManager.Instance.SFSConnectedCallback = SFSConnectedCallback;
        }
        KpServerManager.Instance.ConnectToServer();
        if (KpFirebaseManager.Instance != null)
        {
            KpFirebaseManager.Instance.RegisterPushNotification();
        }
    }



    private void SFSConnectedCallback()
    {
        // Clearing the callback makes direct login run only once per connection.
        KpServerManager.Instance.SFSConnectedCallback = null;
        KpServerManager.Instance.DirectLogin(Handle_LoginSignUpResponse);
    }


    private void Handle_LoginSignUpResponse(bool success, int errorCode, PlayerInfoResponse pModel)
    {
        KpServerManager.Instance.LoginSignUpCallback = null;

        // A browser goes to the dashboard immediately. Other platforms wait for Update to finish
        // the progress bar.
        if (errorCode == KpConstants.ResultCode.SUCCESS)
        {
            if (KpCommon_Functions.GetDeviceType().Equals("UNITY_WEBGL"))
            {
                GotoDashBoard();
            }
            else
            {
                nextSceneIndex = 1;
            }
        }
        else
        {
            nextSceneIndex = 0;
        }
    }

    private void GotoDashBoard()
    {
        KpSceneLoader lKpSceneLoader = new KpSceneLoader();
        lKpSceneLoader.GotoScene_Async(KpSceneLoader.DASHBOARD_Mobile, Kp_SCENE_LOAD_MODE.LoadSceneSingle, () =>
        {
        });
    }

    private void GotoLogin()
    {
        // Only the four listed device types load the login scene. Any other type asks the hosting
        // page to exit the app.
        if (KpCommon_Functions.GetDeviceType().Equals("UNITY_IOS") || KpCommon_Functions.GetDeviceType().Equals("UNITY_ANDROID") || KpCommon_Functions.GetDeviceType().Equals("UNITY_STANDALONE_WIN") || KpCommon_Functions.GetDeviceType().Equals("UNITY_STANDALONE_OSX"))
        {
            KpSceneLoader lKpSceneLoader = new KpSceneLoader();
            lKpSceneLoader.GotoScene_Sync(KpSceneLoader.LoginSignUp, Kp_SCENE_LOAD_MODE.LoadSceneSingle);
        }
        else
        {
            Application.ExternalEval("OnAppExit()");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!splashFinished)
        {
            timeInSecond += Time.deltaTime;
            // With Splash_Time 3 and 1.5 s elapsed, the slider is at 0.5 and the text reads "50%".
            slider.value = timeInSecond / KpConstants.KpGameValues.Splash_Time;
            progressText.text = String.Format("{0}%", Mathf.RoundToInt((slider.value * 100f)));
            // While nextSceneIndex is still -1, this check repeats every frame until the login
            // response sets it. splashFinished then stops further loads.
            if (slider.value >= 1)
            {
                if (nextSceneIndex == 0)
                {
                    splashFinished = true;
                    GotoLogin();
                }
                else if (nextSceneIndex == 1)
                {
                    splashFinished = true;
                    GotoDashBoard();
                }
            }
        }
    }
}
