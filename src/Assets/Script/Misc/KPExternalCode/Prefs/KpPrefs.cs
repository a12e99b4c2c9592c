using UnityEngine;

/// <summary>
/// Static wrapper over PlayerPrefs; values outlive the session and are shared by every caller.
/// </summary>
public class KpPrefs
{
    #region GLOVAL_PREFS

    //IsLoggedIn = True/False. If user if not found then by default value is false.
    const string IS_LOGGED_IN = "IS_LOGGED_IN";

    //LoggedInUserData = user data.
    const string LOGGED_IN_USER_DATA = "LOGGED_IN_USER_DATA";

    //REFERRAL_CODE = Referral Code . .
    const string REFERRAL_CODE = "REFERRAL_CODE";
    #endregion


    #region GLOVAL

    /// <summary>
    /// Get IsLoggedIn is true or False.
    /// </summary>
    public static bool Get_IsLoggedIn()
    {
        return KpCommon_Functions.IntToBool(PlayerPrefs.GetInt(IS_LOGGED_IN, 0));
    }

    /// <summary>
    /// Set_IsLoggedIn for cheking user is logged in or not.
    /// </summary>
    public static void Set_IsLoggedIn(bool pFlag)
    {
        PlayerPrefs.SetInt(IS_LOGGED_IN, KpCommon_Functions.BoolToInt(pFlag));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// used for save user user in local prefs. Parse PlayerInfoResponse object to save.
    /// </summary>
    public static void Set_LoggedInUserData(PlayerInfoResponse pLoggedInUserData)
    {
        // If ToJson throws, the flag set here has already been saved as true.
        Set_IsLoggedIn(true);
        PlayerPrefs.SetString(LOGGED_IN_USER_DATA, pLoggedInUserData.ToJson(pLoggedInUserData));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// used for fetch logged in user's data. It return PlayerInfoResponse type model.
    /// </summary>
    public static PlayerInfoResponse Get_LoggedInUserData()
    {
        PlayerInfoResponse logedInUserData = null;
        // With a null default, the method returns null without parsing when no user data is
        // stored.
        string LoggedInUserPref = PlayerPrefs.GetString(LOGGED_IN_USER_DATA, null);
        if (LoggedInUserPref != null)
        {
            logedInUserData = BaseDataModel.ToObj_FromJson(LoggedInUserPref, typeof(PlayerInfoResponse)) as PlayerInfoResponse;
        }
        return logedInUserData;
    }

    /// <summary>
    /// User for logout user from global scops. It delete Logged in prefs
    /// </summary>
    public static void LogoutUser()
    {
        // Only the login flag and the user data are removed; the referral code stays stored.
        Set_IsLoggedIn(false);
        PlayerPrefs.DeleteKey(LOGGED_IN_USER_DATA);
    }


    /// <summary>
    /// used for save Referral_Code in local prefs.
    /// </summary>
    public static void Save_Referral_Code(string pReferral_Code)
    {
        PlayerPrefs.SetString(REFERRAL_CODE, pReferral_Code);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// used for fetch Referral Code's data.
    /// </summary>
    public static string Get_Referral_Code()
    {
        // Returns null when no referral code has been saved.
        return PlayerPrefs.GetString(REFERRAL_CODE, null);
    }

    /// <summary>
    /// used for delete customer Referral Code
    /// </summary>
    public static void Delete_Referral_Code()
    {
        PlayerPrefs.DeleteKey(REFERRAL_CODE);
        PlayerPrefs.Save();
    }

    public static void clearAllData()
    {
        // Removes every PlayerPrefs key of the app, not only the three defined here.
        PlayerPrefs.DeleteAll();
    }

    #endregion
}
