/*
 * Runs the login and sign-up screen: it clears server callbacks left by other scenes, then wires
 * the Login and SignUp panels to handlers here that switch panels, check input and send requests
 * through KpServerManager. Every login path ends in one response handler,
 * Handle_LoginSignUpResponse. On success it stores the player data and loads the dashboard. On
 * failure it removes the loading overlay and shows an alert. The overlay shown before each request
 * stays up until that handler or the Facebook failure branch removes it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LoginSignUp : KpBaseMono
{
    public Login Login;
    public SignUp SignUp;
    public Button BtnForgotPwd;
    public WebContainer ForgotPwdWebViewObj;

    // Start is called before the first frame update
    void Start()
    {
        // ExternalEval runs this string as JavaScript in the page hosting a WebGL build, so the
        // page learns this scene has started.
        Application.ExternalEval("OnUnitySceneStart()");
        // Nulling these stops responses meant for handlers from earlier scenes from reaching them.
        // Login responses here use callbacks passed with each request instead.
        KpServerManager.Instance.GameTableResponseCallback = null;
        KpServerManager.Instance.TableGroupStaticsCallback = null;
        KpServerManager.Instance.SFSConnectedCallback = null;
        KpServerManager.Instance.LoginSignUpCallback = null;

        // The panels only raise these callbacks. Validation and server calls stay in this class,
        // so the panels never touch the server manager.
        Login.GoToSignUpScreenCallback = GotoSignUpScreen;
        SignUp.GoToLoginScreenCallback = GotoScreenLogin;
        SignUp.SignUpCallback = SignUpOperation;
        Login.LoginCallback = LoginOperation;

        BtnForgotPwd.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            ForgotPwdWebViewObj.ShowWebView("FORGOT_PWD", "", true);
        });
    }

    // Update is called once per frame
    void Update()
    {
        // Escape also receives the Android back key. The activeSelf check stops an inactive screen
        // from quitting the app.
        if (Input.GetKeyDown(KeyCode.Escape) && gameObject.activeSelf)
        {
            KpCommon_Mono_Functions.QuitApp(transform);
        }
    }

    private void GotoSignUpScreen()
    {
        // Only one panel is visible at a time, so each switch hides one panel and shows the other.
        Login.Hide(false);
        SignUp.Show();
    }

    private void GotoScreenLogin()
    {
        Login.Show();
        SignUp.Hide(false);
    }

    private void LoginOperation(RummyLoginRequest pModel)
    {
        // Checks run in order and stop at the first failure with an alert. A whitespace-only
        // username such as "  " counts as empty, but the model is sent untrimmed.
        if (pModel.username == null || pModel.username.Trim().Equals(""))
        {
            AlertView lAlertView = KpCommon_Mono_Functions.CreateAlert(gameObject.transform);
            lAlertView.Show("Please Enter Username", () =>
            {
                lAlertView.Hide(true);
            });
            return;
        }

        if (pModel.password == null || pModel.password.Trim().Equals(""))
        {
            AlertView lAlertView = KpCommon_Mono_Functions.CreateAlert(gameObject.transform);
            lAlertView.Show("Please Enter Password", () =>
            {
                lAlertView.Hide(true);
            });
            return;
        }

        //Handle login scenario
        KpCommon_Mono_Functions.CreateLoader(gameObject.transform).Show("Login, Please wait");
        // The loader shown just above stays up until Handle_LoginSignUpResponse removes it.
        KpServerManager.Instance.Login(pModel, "", LoginResponseCallback);
    }

    /// <summary>
    /// Fields are checked in the order username, password, email, age toggle. Only the first
    /// failing check gets an alert, and nothing is sent to the server until all pass.
    /// </summary>
    private void SignUpOperation(SignUpRequest pModel)
    {
        //Checking all fields are set
        if (!KpCommon_Functions.validateUserName(pModel.username))
        {
            AlertView lAlertView = KpCommon_Mono_Functions.CreateAlert(gameObject.transform);
            lAlertView.Show("Username must be minimum 4 character length", () =>
            {
                lAlertView.Hide(true);
            });
            return;
        }

        if (!KpCommon_Functions.validatePassword(pModel.password))
        {
            AlertView lAlertView = KpCommon_Mono_Functions.CreateAlert(gameObject.transform);
            lAlertView.Show("Password must be min 6 character lenght", () =>
            {
                lAlertView.Hide(true);
            });
            return;
        }

        if (!KpCommon_Functions.validateEmail(pModel.email))
        {
            AlertView lAlertView = KpCommon_Mono_Functions.CreateAlert(gameObject.transform);
            lAlertView.Show("Email address not valid.", () =>
            {
                lAlertView.Hide(true);
            });
            return;
        }

        // The age confirmation is read from the SignUp panel's toggle, not from the request model.
        if (!SignUp.Toggle18Year.isOn)
        {
            AlertView lAlertView = KpCommon_Mono_Functions.CreateAlert(gameObject.transform);
            lAlertView.Show("Please accept that you are 18 years old.", () =>
            {
                lAlertView.Hide(true);
            });
            return;
        }
        //Handle Sign Up Scenario
        KpCommon_Mono_Functions.CreateLoader(gameObject.transform).Show("SignUp, Please wait");
        KpServerManager.Instance.Registration(pModel, SignUpResponseCallback);
    }

    /// <summary>
    /// Both response callbacks forward to the same handler, so login and sign-up finish the same
    /// way.
    /// </summary>
    private void LoginResponseCallback(bool success, int errorCode, PlayerInfoResponse pModel)
    {
        Handle_LoginSignUpResponse(success, errorCode, pModel);
    }

    private void SignUpResponseCallback(bool success, int errorCode, PlayerInfoResponse pModel)
    {
        Handle_LoginSignUpResponse(success, errorCode, pModel);
    }

    /// <summary>
    /// The outcome depends on errorCode alone; the success flag is not read.
    /// </summary>
    private void Handle_LoginSignUpResponse(bool success, int errorCode, PlayerInfoResponse pModel)
    {
        KpServerManager.Instance.LoginSignUpCallback = null;

        if (errorCode == KpConstants.ResultCode.SUCCESS)
        {
            KpPrefs.Delete_Referral_Code();
            // Saves the global PlayerInfoData, not pModel, as the logged-in user data.
            KpPrefs.Set_LoggedInUserData(KpGlobalData.PlayerInfoData);
            KpSceneManager.KpSceneLoader lKpSceneLoader = new KpSceneManager.KpSceneLoader();
            // The loader is destroyed only after the asynchronous dashboard load completes, so it
            // covers the scene transition.
            lKpSceneLoader.GotoScene_Async(KpSceneManager.KpSceneLoader.DASHBOARD_Mobile, KpSceneManager.Kp_SCENE_LOAD_MODE.LoadSceneSingle, () =>
            {
                KpCommon_Mono_Functions.DestroyLoader();
            });
        }
        else
        {
            KpCommon_Mono_Functions.DestroyLoader();
            // Connection errors only remove the loader. Other errors show the server's message
            // from pModel.
            if (errorCode != KpConstants.ResultCode.CONNECTION_ERROR)
            {
                AlertView lAlertView = KpCommon_Mono_Functions.CreateAlert(gameObject.transform);
                lAlertView.Show(pModel.message, () =>
                {
                    lAlertView.Hide(true);
                });
            }
        }
    }


    public void FacebookLogin()
    {
        //Handle Login Scenario
        KpCommon_Mono_Functions.CreateLoader(gameObject.transform).Show("Login, Please wait");
        // On success the result is treated as a SocialLoginResponseModel. On failure it is treated
        // as a Facebook LoginResult.
        FacebookManager.Instance.Login((success, result) =>
        {
            if (success)
            {
                SocialLoginResponseModel model = (SocialLoginResponseModel)result;
                model.deviceType = KpCommon_Functions.GetDeviceType();
                model.deviceToken = "";
                string lRefCode = KpPrefs.Get_Referral_Code();
                // A stored referral code is attached only when it is non-empty.
                if (lRefCode != null && lRefCode.Length > 0)
                {
                    model.referralCode = lRefCode;
                }
                // Social login reuses the shared handler, so it succeeds or fails like a password
                // login.
                KpServerManager.Instance.SocialLogin(model, Handle_LoginSignUpResponse);
            }
            else
            {
                KpCommon_Mono_Functions.DestroyLoader();
                AlertView lAlertView = KpCommon_Mono_Functions.CreateAlert(gameObject.transform);
                string msg = ((Facebook.Unity.LoginResult)result).Error;
                // Falls back to a fixed message when Facebook gives no error text.
                if (String.IsNullOrEmpty(msg))
                {
                    msg = "Some error occurred in facebook login, try again";
                }
                lAlertView.Show(msg, () =>
                {
                    lAlertView.Hide(true);
                });
            }
        });
    }

    public void GoogleLogin()
    {
        //Handle Login Scenario
        KpCommon_Mono_Functions.CreateLoader(gameObject.transform).Show("Login, Please wait");
    }

    /// <summary>
    /// Removes any loader or alert still up when this object is disabled or its scene unloads.
    /// </summary>
    private void OnDisable()
    {
        KpCommon_Mono_Functions.DestroyLoader();
        KpCommon_Mono_Functions.DestroyAlert();
    }
}
