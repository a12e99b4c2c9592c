/*
 * Signs the player in through the Facebook SDK in three chained steps, each started from the
 * previous step's callback. Login initialises the SDK if needed and activates the app, LogIn asks
 * for the read permissions, and FetchProfile runs a Graph query and copies its fields into the
 * model. Every outcome of the login and Graph callbacks ends in one call of the caller's callback,
 * when one was given. One component is kept: the Instance getter creates it on demand, and Awake
 * removes any later copy.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

/// <summary>
/// Facebook sign-in: logs in with read permissions and reads the player's profile into a SocialLoginResponseModel.
/// Created on its own GameObject when first asked for, survives scene changes.
/// </summary>
public class FacebookManager : MonoBehaviour
{
    /// <summary>
    /// The single kept component; set by the first instance's Awake and returned by Instance.
    /// </summary>
    static FacebookManager mInstance;

    static readonly List<string> ReadPermissions = new List<string>() { "public_profile", "email" };

    /// <summary>
    /// Graph path relative to the logged-in user; the picture comes back nested, which PictureUrl
    /// unpacks.
    /// </summary>
    const string PROFILE_QUERY = "me?fields=id,first_name,last_name,email,picture.type(large)";

    public static FacebookManager Instance
    {
        get
        {
            // Nothing registered yet, so a host object is built; Awake runs inside AddComponent
            // and already stores this same component.
            if (mInstance == null)
            {
                GameObject obj = new GameObject("FacebookManager");
                mInstance = obj.AddComponent<FacebookManager>();
                DontDestroyOnLoad(obj);
            }
            return mInstance;
        }
    }

    private void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
        else if (mInstance != this)
        {
            // A later copy destroys its own GameObject and returns before DontDestroyOnLoad, so
            // only the first instance survives.
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Logs in (initialising the SDK first when needed). Calls back (true, SocialLoginResponseModel) with the profile,
    /// or (false, LoginResult) when the login is refused, cancelled or the profile can't be read.
    /// </summary>
    public void Login(Action<bool, object> pCallback)
    {
        // Both branches run the same ActivateApp-then-LogIn sequence; the else branch only defers
        // it to the Init callback.
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
            LogIn(pCallback);
        }
        else
        {
            FB.Init(() =>
            {
                FB.ActivateApp();
                LogIn(pCallback);
            });
        }
    }

    void LogIn(Action<bool, object> pCallback)
    {
        FB.LogInWithReadPermissions(ReadPermissions, (ILoginResult pResult) =>
        {
            // A missing result, an error, a cancel, or the SDK not reporting a login all count as
            // failure; the raw result, possibly null, goes back to the caller.
            if (pResult == null || !string.IsNullOrEmpty(pResult.Error) || pResult.Cancelled || !FB.IsLoggedIn)
            {
                pCallback?.Invoke(false, pResult);
                return;
            }
            FetchProfile(pResult, pCallback);
        });
    }

    void FetchProfile(ILoginResult pLoginResult, Action<bool, object> pCallback)
    {
        FB.API(PROFILE_QUERY, HttpMethod.GET, (IGraphResult pResult) =>
        {
            // On a Graph failure the login result is passed back rather than the Graph result, so
            // failures from either step deliver an ILoginResult or null.
            if (pResult == null || !string.IsNullOrEmpty(pResult.Error) || pResult.ResultDictionary == null)
            {
                pCallback?.Invoke(false, pLoginResult);
                return;
            }

            IDictionary<string, object> profile = pResult.ResultDictionary;
            SocialLoginResponseModel model = new SocialLoginResponseModel();
            model.UserId = Read(profile, "id");
            // Graph gave no id, so the id on the login's access token is used; without a token,
            // UserId stays "".
            if (string.IsNullOrEmpty(model.UserId) && pLoginResult.AccessToken != null)
            {
                model.UserId = pLoginResult.AccessToken.UserId;
            }
            model.FirstName = Read(profile, "first_name");
            model.LastName = Read(profile, "last_name");
            model.Email = Read(profile, "email");
            model.ProfilePicUrl = PictureUrl(profile);
            model.SocailAccountType = KpConstants.SocialAccount.FACEBOOK;

            pCallback?.Invoke(true, model);
        });
    }

    /// <summary>
    /// A missing dictionary, a missing key and a null value all map to "", so the model fields are
    /// never null; other values go through ToString.
    /// </summary>
    static string Read(IDictionary<string, object> pDictionary, string pKey)
    {
        object value;
        if (pDictionary != null && pDictionary.TryGetValue(pKey, out value) && value != null)
        {
            return value.ToString();
        }
        return "";
    }

    // picture: { data: { url: ... } }
    static string PictureUrl(IDictionary<string, object> pProfile)
    {
        object picture;
        // A profile without a picture gives "".
        if (!pProfile.TryGetValue("picture", out picture))
        {
            return "";
        }
        IDictionary<string, object> pictureDictionary = picture as IDictionary<string, object>;
        object data;
        if (pictureDictionary == null || !pictureDictionary.TryGetValue("data", out data))
        {
            return "";
        }
        // A data value that is not a dictionary becomes null here, which Read turns into "".
        return Read(data as IDictionary<string, object>, "url");
    }
}
