/*
 * Forgot-password reply; the nested ResponsePacket has no fields and no field of this class uses
 * it.
 */
using System;
using UnityEngine;

[Serializable]
public class ForgotPwdResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;

    [Serializable]
    public class ResponsePacket
    {
    }
}
