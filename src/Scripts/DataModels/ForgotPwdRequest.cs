/*
 * Forgot-password request with the user's email and a device type that defaults to empty.
 */
using System;
using UnityEngine;

[Serializable]
public class ForgotPwdRequest : BaseDataModel
{
    public string userEmail;
    public string deviceType = "";
}
