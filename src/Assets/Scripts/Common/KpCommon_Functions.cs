using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Plain helpers shared by the scripts: device type, connectivity, JSON, form validation, number display and storage.
/// </summary>
public static class KpCommon_Functions
{
    #region DEVICE

    /// <summary>
    /// The running platform as one of KpConstants.DeviceTypes.
    /// </summary>
    public static string GetDeviceType()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                return KpConstants.DeviceTypes.UNITY_ANDROID;
            case RuntimePlatform.IPhonePlayer:
                return KpConstants.DeviceTypes.UNITY_IOS;
            case RuntimePlatform.WindowsPlayer:
                return KpConstants.DeviceTypes.UNITY_STANDALONE_WIN;
            case RuntimePlatform.OSXPlayer:
                return KpConstants.DeviceTypes.UNITY_STANDALONE_OSX;
            case RuntimePlatform.WebGLPlayer:
                return KpConstants.DeviceTypes.UNITY_WEBGL;
            default:
                return KpConstants.DeviceTypes.UNKNOWN_DEVICE;
        }
    }

    /// <summary>
    /// Vibrates the handheld when the player's vibrate setting is on (vibrate == 0 means on).
    /// </summary>
    public static void Vibrate()
    {
        if (KpGlobalData.PlayerInfoData != null && KpGlobalData.PlayerInfoData.responsePacket != null
            && !KpGlobalData.PlayerInfoData.responsePacket.getVibrate())
        {
            return;
        }
        if (GetDeviceType().Equals(KpConstants.DeviceTypes.UNITY_ANDROID) || GetDeviceType().Equals(KpConstants.DeviceTypes.UNITY_IOS))
        {
            Handheld.Vibrate();
        }
    }

    #endregion

    #region CONNECTIVITY

    /// <summary>
    /// True when the SmartFox client is connected.
    /// </summary>
    public static bool IsConnectedToServer()
    {
        return KpServerManager.Instance != null && KpServerManager.Instance.sfs != null && KpServerManager.Instance.sfs.IsConnected;
    }

    /// <summary>
    /// True when the device has a network.
    /// </summary>
    public static bool IsConnectToInternet()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    #endregion

    #region JSON

    /// <summary>
    /// The object as JSON (JsonUtility: public and [SerializeField] fields).
    /// </summary>
    public static string ToJsonString(object pObj)
    {
        return JsonUtility.ToJson(pObj);
    }

    /// <summary>
    /// A new object of pType filled from the JSON (JsonUtility).
    /// </summary>
    public static object ToObj_FromJson(string pJson, Type pType)
    {
        return JsonUtility.FromJson(pJson, pType);
    }

    #endregion

    #region VALIDATION

    /// <summary>
    /// A user name has at least 4 characters.
    /// </summary>
    public static bool validateUserName(string pUserName)
    {
        return pUserName != null && pUserName.Trim().Length >= 4;
    }

    /// <summary>
    /// A password has at least 6 characters.
    /// </summary>
    public static bool validatePassword(string pPassword)
    {
        return pPassword != null && pPassword.Length >= 6;
    }

    static readonly Regex EmailFormat = new Regex(@"^[A-Za-z0-9._%+\-]+@[A-Za-z0-9.\-]+\.[A-Za-z]{2,}$");

    /// <summary>
    /// A plain email address: name@domain.tld
    /// </summary>
    public static bool validateEmail(string pEmail)
    {
        return pEmail != null && EmailFormat.IsMatch(pEmail.Trim());
    }

    #endregion

    #region NUMBERS

    /// <summary>
    /// The numeric string as a float; 0 when empty or not a number.
    /// </summary>
    public static float ConvertToFloat(string pValue)
    {
        float value;
        if (pValue != null && float.TryParse(pValue.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        {
            return value;
        }
        return 0;
    }

    /// <summary>
    /// An amount for display (and for the requests that carry it back): at most two decimals, none when whole ("10", "10.5", "10.25").
    /// A value that is not a number is returned as it is.
    /// </summary>
    public static string ConvertBalance(string pValue)
    {
        if (string.IsNullOrEmpty(pValue))
        {
            return "0";
        }
        double value;
        if (double.TryParse(pValue.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        {
            return Math.Round(value, 2, MidpointRounding.AwayFromZero).ToString("0.##", CultureInfo.InvariantCulture);
        }
        return pValue;
    }

    /// <summary>
    /// True when both strings are set and equal.
    /// </summary>
    public static bool Compare(string pFirst, string pSecond)
    {
        if (pFirst == null || pSecond == null)
        {
            return false;
        }
        return pFirst.Equals(pSecond);
    }

    public static bool IntToBool(int pValue)
    {
        return pValue != 0;
    }

    public static int BoolToInt(bool pValue)
    {
        return pValue ? 1 : 0;
    }

    #endregion

    #region STORAGE

    /// <summary>
    /// The text as base64 (URL-safe alphabet: the result is used as a file name).
    /// </summary>
    public static string ToBase64(string pText)
    {
        if (pText == null)
        {
            return null;
        }
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(pText)).Replace('+', '-').Replace('/', '_');
    }

    /// <summary>
    /// The bytes stored under fileId in the persistent data folder; null when there is no such file.
    /// </summary>
    public static byte[] GetBytesFrom_PersistentStorage(string pFileId)
    {
        try
        {
            string path = PersistentPath(pFileId);
            if (path != null && File.Exists(path))
            {
                return File.ReadAllBytes(path);
            }
        }
        catch (Exception e)
        {
            Debug.Log("GetBytesFrom_PersistentStorage: " + e.Message);
        }
        return null;
    }

    /// <summary>
    /// Stores the bytes under fileId in the persistent data folder.
    /// </summary>
    public static void SaveBytesAt_PersistentStorage(byte[] pBytes, string pFileId)
    {
        try
        {
            string path = PersistentPath(pFileId);
            if (path != null && pBytes != null)
            {
                File.WriteAllBytes(path, pBytes);
            }
        }
        catch (Exception e)
        {
            Debug.Log("SaveBytesAt_PersistentStorage: " + e.Message);
        }
    }

    static string PersistentPath(string pFileId)
    {
        if (string.IsNullOrEmpty(pFileId) || string.IsNullOrEmpty(Application.persistentDataPath))
        {
            return null;
        }
        return Path.Combine(Application.persistentDataPath, pFileId);
    }

    #endregion
}
