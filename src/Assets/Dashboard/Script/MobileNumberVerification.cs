/*
 * Popup that confirms the player's mobile number with a one-time code, with all button handlers
 * wired up in Start. Get OTP checks that the number has 10 characters and sends a resend request.
 * Verify OTP also checks that the code has 4 characters, then sends the number, the code and the
 * access token. Each request shows a loader until its reply arrives, then shows the server's
 * message in an alert. A reply with errorCode "0" to a verification writes the number back into
 * the shared player info.
 */
using UnityEngine;
using UnityEngine.UI;

public class MobileNumberVerification : BaseGame
{
    public Button BtnClose;
    public Button BtnGetOTP;
    public Button BtnVerifyOTP;

    public InputField IFMobileNumber;
    public InputField IFOTP;
    public Text TxtIFPlaceHolder;

    void Start()
    {
        // Prefilled with the number already stored in player info; the code field starts empty.
        IFMobileNumber.text = KpGlobalData.PlayerInfoData.responsePacket.mobile;
        IFOTP.text = "";
        BtnVerifyOTP.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            // Only the length is checked, so any 10 characters pass, while "98765" has 5 and shows
            // the invalid-number alert.
            if (IFMobileNumber.text.Length != 10)
            {
                var inValidAlertView = KpCommon_Mono_Functions.CreateAlert(transform);
                inValidAlertView.Show("Enter valid mobile number.", () =>
                {
                    inValidAlertView.Hide(true);
                });
            }
            else if (IFOTP.text.Length != 4)
            {
                var inValidAlertView = KpCommon_Mono_Functions.CreateAlert(transform);
                inValidAlertView.Show("Enter valid otp.", () =>
                {
                    inValidAlertView.Hide(true);
                });
            }
            else
            {
                VerifyOtpRequest verifyOtpRequest = new VerifyOtpRequest();
                verifyOtpRequest.access_token = KpGlobalData.PlayerInfoData.responsePacket.access_token;
                verifyOtpRequest.mobile = IFMobileNumber.text;
                verifyOtpRequest.otp = IFOTP.text;
                // The loader goes under the parent transform, while the alerts attach to this
                // popup's own transform.
                var loading = KpCommon_Mono_Functions.CreateLoader(transform.parent.transform);
                loading.Show("Please wait, sending request");
                KpServerManager.Instance.VerifyOtpRequest(verifyOtpRequest, (obj) =>
                {
                    loading.Hide(true);
                    if (obj.errorCode == "0")
                    {
                        // The stored number changes only on errorCode "0"; on any other code the
                        // alert still shows the server message.
                        KpGlobalData.PlayerInfoData.responsePacket.mobile = verifyOtpRequest.mobile;
                    }
                    var otpRequestAlertView = KpCommon_Mono_Functions.CreateAlert(this.transform);
                    otpRequestAlertView.Show(obj.message, () =>
                    {
                        otpRequestAlertView.Hide(true);
                    });
                });
            }
        });

        BtnGetOTP.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            if (IFMobileNumber.text.Length != 10)
            {
                var inValidAlertView = KpCommon_Mono_Functions.CreateAlert(transform);
                inValidAlertView.Show("Enter valid mobile number.", () =>
                {
                    inValidAlertView.Hide(true);
                });
            }
            else
            {
                ResendOtpRequest resendOtpRequest = new ResendOtpRequest();
                resendOtpRequest.access_token = KpGlobalData.PlayerInfoData.responsePacket.access_token;
                resendOtpRequest.mobile = IFMobileNumber.text;
                var loading = KpCommon_Mono_Functions.CreateLoader(transform.parent.transform);
                loading.Show("Please wait, sending request");
                KpServerManager.Instance.ResendOtpRequest(resendOtpRequest, (obj) =>
                {
                    loading.Hide(true);
                    // Clears any code typed earlier whatever the reply says, so the user has to
                    // enter the new code.
                    IFOTP.text = "";
                    var verifyMobileAlertView = KpCommon_Mono_Functions.CreateAlert(this.transform);
                    verifyMobileAlertView.Show(obj.message, () =>
                    {
                        verifyMobileAlertView.Hide(true);
                    });
                });
            }
        });

        BtnClose.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            // Closes the popup through Hide, which comes from BaseGame.
            Hide();
        });
    }
}
