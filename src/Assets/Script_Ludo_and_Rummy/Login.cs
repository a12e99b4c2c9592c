/*
 * Login screen that turns the username and password fields into a RummyLoginRequest and passes it
 * to LoginCallback. It also hands off to the sign-up screen and to the Facebook and Google logins
 * on LoginSignUpObj. Start wires every button once, and Update handles the Tab, Return and Escape
 * keys each frame. The owner must assign LoginCallback and GoToSignUpScreenCallback first, because
 * both are invoked with no null check.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Login : KpBaseMono
{
    /// <summary>
    /// Integer codes for build targets; BUILD_VERSION picks one of them at compile time.
    /// </summary>
    public class BuildVersion
    {
        public const int MOBILE_STANDALONE = 0;
        public const int MOBILE_WEB_ANDROID = 1;
        public const int MOBILE_WEB_IOS = 2;
        public const int DESKTOP_WEB = 3;
        public const int DESKTOP = 4;
    }

    public const int BUILD_VERSION = Login.BuildVersion.MOBILE_WEB_IOS;

    public LoginSignUp LoginSignUpObj;
    public Button BtnLogin;
    public Button BtnFacebook;
    public Button BtnGoogle;
    public Button BtnGotoSignUp;
    public Button BtnShowPassword;
    public InputField IFUsername;
    public InputField IFPassword;

    public System.Action<RummyLoginRequest> LoginCallback;
    public System.Action GoToSignUpScreenCallback;

    private bool isShowPassword = false;

    public CustomKeyBoard CustomKeyboardObj;
    private bool isKeyboardShowing;
    // Start is called before the first frame update
    void Start()
    {
        BtnLogin.onClick.AddListener(() =>
        {
            // Clicks while disconnected are ignored, with no sound and no request.
            if (KpCommon_Functions.IsConnectedToServer())
            {
                KpSoundManager.Instance.Play_AS_Click();
                RummyLoginRequest model = new RummyLoginRequest();
                model.username = IFUsername.text;
                model.password = IFPassword.text;
                model.deviceToken = "";
                model.deviceType = KpCommon_Functions.GetDeviceType();
                // The request goes to the owner; this class does not send it anywhere itself.
                LoginCallback.Invoke(model);
            }
        });

        BtnGotoSignUp.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            GoToSignUpScreenCallback.Invoke();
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

        BtnShowPassword.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            // isShowPassword flips only after the branch, so the branch reads the state from
            // before the click. Masked text becomes plain with a red button, and plain text
            // becomes masked with a white button.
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
            // Without this, text that is already typed would keep its old masked or plain look
            // until it was next edited.
            IFPassword.ForceLabelUpdate();
        });
    }

    /// <summary>
    /// Ends editing on the given field and records that the keyboard is no longer showing.
    /// </summary>
    private void FinishedCallback(InputField InputFieldObj)
    {
        InputFieldObj.DeactivateInputField();
        isKeyboardShowing = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            // IsActive checks that the username field is enabled in the hierarchy, not that it has
            // focus, so Tab jumps to the password field whenever this screen is shown.
            if (IFUsername.IsActive())
            {
                IFPassword.ActivateInputField();
            }
        }

        // Return builds the same request as the login button, but without its connection check or
        // click sound.
        if (Input.GetKeyDown(KeyCode.Return))
        {
            RummyLoginRequest model = new RummyLoginRequest();
            model.username = IFUsername.text;
            model.password = IFPassword.text;
            model.deviceToken = "";
            model.deviceType = KpCommon_Functions.GetDeviceType();
            LoginCallback.Invoke(model);
        }
        // Escape quits only while this screen's object is active.
        if (Input.GetKeyDown(KeyCode.Escape) && gameObject.activeSelf)
        {
            KpCommon_Mono_Functions.QuitApp(transform);
        }
    }
}
