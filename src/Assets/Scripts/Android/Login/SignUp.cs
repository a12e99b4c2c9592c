/*
 * Runs the sign-up screen. It collects username, password, email, mobile, referral code, date of
 * birth and OTP. An HTTP form post to the server requests an OTP for the entered mobile number,
 * and the OTP panel is shown. Submitting builds a SignUpRequest and passes it to SignUpCallback,
 * which the owner must assign. Closing or pressing Escape calls GoToLoginScreenCallback. Facebook
 * and Google buttons delegate to LoginSignUpObj. Both callbacks are invoked without null checks,
 * so each must be set before the screen is used.
 */
using SimpleJSON;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class SignUp : KpBaseMono
{
    public Animator animator;

    public LoginSignUp LoginSignUpObj;

    public InputField IFUserName, IFPassword, IFEmail, IFMobile, IFReferral;

    public Button BtnClose, BtnSignUp, BtnFacebook, BtnGoogle, BtnTermAndCondition, btnTermsAndConditionsInToggle, BtnShowPassword, btnDOB, btnDoneDOB;

    public Action GoToLoginScreenCallback;

    public Button btn_Get_OTP, btnClose, btnVerify;
    public InputField OTP1;
    public Button Resend_Otp;
    public Text txtNote;
    public GameObject Login_OTP_COntainer;
    public GameObject OTP_Container;
    public GameObject canvas, parent_Container;
    /// <summary>
    /// Holds the status string from the last OTP response.
    /// </summary>
    string Status = "";
    /// <summary>
    /// The mobile number the last OTP was requested for.
    /// </summary>
    public string Mob = "";
    string playerJson;
    SimpleJSON.JSONObject playerJson2;
    private UnityWebRequest _request;

    public Action<SignUpRequest> SignUpCallback;
    public Toggle Toggle18Year;
    /// <summary>
    /// False at start, so the password begins masked.
    /// </summary>
    private bool isShowPassword;
    public CustomKeyBoard CustomKeyboardObj;
    private bool isKeyboardShowing;

    private void Start()
    {
        btn_Get_OTP.onClick.AddListener(() =>
        {

            // The OTP panel is activated right away, before the server answers. An empty mobile
            // field only shows an alert.
            if (IFMobile.text != "")
            {
                StartCoroutine(Get_OTP_Login());
                OTP_Container.SetActive(true);
            }
            else
            {
                AlertView alertView = KpCommon_Mono_Functions.CreateAlert(parent_Container.transform);
                alertView.Show("Empty mobile ", () =>
                {
                    alertView.Hide();
                });
            }
        });

        BtnClose.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();

            GoToLoginScreenCallback();
        });

        BtnSignUp.onClick.AddListener(() =>
        {
            // When not connected, the tap is ignored silently. The date of birth is the text of
            // the DOB button's label, and the device token is sent empty. No field is validated
            // here; the callback receives the raw input.
            if (KpCommon_Functions.IsConnectedToServer())
            {
                KpSoundManager.Instance.Play_AS_Click();

                SignUpRequest request = new SignUpRequest();
                request.username = IFUserName.text;
                request.password = IFPassword.text;
                request.email = IFEmail.text;
                request.mobileNumber = IFMobile.text;
                request.referralCode = IFReferral.text;
                request.otp = OTP1.text;
                request.deviceToken = "";
                request.dob = btnDOB.GetComponentInChildren<Text>().text;
                request.deviceType = KpCommon_Functions.GetDeviceType();

                SignUpCallback(request);
            }
        });

        btnTermsAndConditionsInToggle.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            // Opens the terms page in the external browser.
            Application.OpenURL("https://cardgame.example/mobile_app/terms_and_conditions");
        });

        BtnFacebook.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            LoginSignUpObj.FacebookLogin();
        });

        BtnGoogle.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            LoginSignUpObj.GoogleLogin();
        });

        BtnTermAndCondition.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            Application.OpenURL("https://cardgame.example/mobile_app/");
        });

        BtnShowPassword.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            // While the password is visible the button is tinted red, and white while masked.
            if (!isShowPassword)
            {
                IFPassword.contentType = InputField.ContentType.Standard;
                BtnShowPassword.GetComponent<Image>().color = Color.red;
            }
            else
            {
                IFPassword.contentType = InputField.ContentType.Password;
                BtnShowPassword.GetComponent<Image>().color = Color.white;
            }

            isShowPassword = !isShowPassword;

            // Needed so the text already typed is redrawn with the new content type at once.
            IFPassword.ForceLabelUpdate();
        });
        // Unlike BtnClose, this only hides the parent container and does not return to the login
        // screen.
        btnClose.onClick.AddListener(() =>
        {
            parent_Container.SetActive(false);
        });
    }

    /// <summary>
    /// Posts the mobile number as form field "mobile" and waits for the reply. The using block
    /// disposes the request once the coroutine finishes.
    /// </summary>
    public IEnumerator Get_OTP_Login()
    {
        string url = "https://cardgame.example/mobile_app/register/get_otp";
        WWWForm form = new WWWForm();
        form.AddField("mobile", IFMobile.text);
        Mob = IFMobile.text;
       
        using (UnityWebRequest request = UnityWebRequest.Post(url, form))
        {
            yield return request.SendWebRequest();
            // HTTP and network errors show a generic alert and leave Status unchanged.
            if (request.isHttpError || request.isNetworkError)
            {
                AlertView alertView = KpCommon_Mono_Functions.CreateAlert(canvas.transform);
                alertView.Show("Otp server Error", () => {
                    alertView.Hide();
                });
            }
            else
            {
                // The reply is read as a JSON object whose "status" is stored and whose "message"
                // is shown. Dismissing that alert shows the OTP panel again.
                var str = SimpleJSON.JSON.Parse(request.downloadHandler.text) as SimpleJSON.JSONObject;
                Status = str["status"].Value;
                AlertView alertView = KpCommon_Mono_Functions.CreateAlert(canvas.transform);
                alertView.Show(str["message"].Value, () => {
                    alertView.Hide();
                    OTP_Container.SetActive(true);
                });
            }
        }
    }

    private void HideContainer()
    {
        Login_OTP_COntainer.SetActive(false);
        OTP_Container.SetActive(false);
    }

    private void ContainerClose()
    {
        parent_Container.gameObject.SetActive(false);
    }
    private void Update()
    {
        // Tab moves focus in a fixed order, username, password, email, mobile, referral. When the
        // OTP field is focused it simply reselects itself.
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            if (IFUserName.isFocused)
            {
                IFPassword.Select();
            }
            else if (IFPassword.isFocused)
            {
                IFEmail.Select();
            }
            else if (IFEmail.isFocused)
            {
                IFMobile.Select();
            }
            else if (IFMobile.isFocused)
            {
                IFReferral.Select();
            }
            else if (OTP1.isFocused)
            {
                OTP1.Select();
            }
        }
        // Return builds the same request as the sign-up button. It skips the connection check and
        // leaves deviceToken and deviceType at their defaults.
        if (Input.GetKeyDown(KeyCode.Return))
        {
            KpSoundManager.Instance.Play_AS_Click();

            SignUpRequest request = new SignUpRequest();
            request.username = IFUserName.text;
            request.password = IFPassword.text;
            request.email = IFEmail.text;
            request.mobileNumber = IFMobile.text;
            request.referralCode = IFReferral.text;
            request.otp = OTP1.text;
            request.dob = btnDOB.GetComponentInChildren<Text>().text;

            SignUpCallback(request);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if(gameObject.activeSelf)
            {
                GoToLoginScreenCallback();
            }
        }
    }

    private void LoginData()
    {
        // Parses the stored player JSON into a player info response. An errorCode of "0" counts as
        // success.
        PlayerInfoResponse model = BaseDataModel.ToObj_FromJson(playerJson.ToString(), typeof(PlayerInfoResponse)) as PlayerInfoResponse;

        if (model.errorCode == "0")
        {
            KpGlobalData.PlayerInfoData = model;
            KpPrefs.Set_LoggedInUserData(KpGlobalData.PlayerInfoData);
            // After a successful login the data is saved globally and in prefs, and the server
            // connection callback is cleared.
            KpServerManager.Instance.SFSConnectedCallback = null;
        }
        else
        {
            // On iOS and Android, dismissing the error reloads the LoginSignUp scene as a single
            // scene. Elsewhere it evaluates OnAppExit() in the hosting page.
            if (KpCommon_Functions.GetDeviceType().Equals("UNITY_IOS") || KpCommon_Functions.GetDeviceType().Equals("UNITY_ANDROID"))
            {
                AlertView alertView = KpCommon_Mono_Functions.CreateAlert(canvas.transform);
                alertView.Show(model.message, () =>
                {
                    alertView.Hide();
                    KpSceneManager.KpSceneLoader sceneLoader = new KpSceneManager.KpSceneLoader();
                    sceneLoader.GotoScene_Sync(KpSceneManager.KpSceneLoader.LoginSignUp, KpSceneManager.Kp_SCENE_LOAD_MODE.LoadSceneSingle);
                });
            }
            else
            {
                AlertView alertView = KpCommon_Mono_Functions.CreateAlert(canvas.transform);
                alertView.Show(model.message, () =>
                {
                    alertView.Hide();
                    Application.ExternalEval("OnAppExit()");
                });
            }
        }
    }

    /// <summary>
    /// Ends editing on the field and clears the flag that tracks the custom keyboard.
    /// </summary>
    private void FinishedCallback(InputField InputFieldObj)
    {
        InputFieldObj.DeactivateInputField();

        isKeyboardShowing = false;
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }
}
