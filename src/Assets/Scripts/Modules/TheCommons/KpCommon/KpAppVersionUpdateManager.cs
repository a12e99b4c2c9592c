using System;
using UnityEngine;

/// <summary>
/// After each login, asks the server for the current app version (APP_VERSION_INFO); when this build is older, an alert
/// points the player at the store (a forced update can't be dismissed). Mobile builds only: WebGL and desktop load the latest.
/// Lives on its own GameObject in the Splash scene and survives scene changes.
/// </summary>
public class KpAppVersionUpdateManager : MonoBehaviour
{
    public static KpAppVersionUpdateManager Instance;

    const string UPDATE_TITLE = "Update";
    const string LATER_TITLE = "Later";
    const string UPDATE_MESSAGE = "A new version of the app is available.";

    AlertView alertView;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Sends the version request (iOS and Android builds) and shows the update alert when the store has a newer version.
    /// </summary>
    public void CheckForUpdate()
    {
        string deviceType = KpCommon_Functions.GetDeviceType();
        if (!deviceType.Equals(KpConstants.DeviceTypes.UNITY_ANDROID) && !deviceType.Equals(KpConstants.DeviceTypes.UNITY_IOS))
        {
            return;
        }

        KpServerManager.Instance.GetAppVersionInfoRequest(new AppVersionRequest(), (AppVersionResponse pModel) =>
        {
            if (pModel == null || pModel.responsePacket == null || !KpConstants.ResultCode.API_SUCCESS.Equals(pModel.errorCode))
            {
                return;
            }

            string latestVersion = deviceType.Equals(KpConstants.DeviceTypes.UNITY_IOS)
                ? pModel.responsePacket.version_ios
                : pModel.responsePacket.version_android;

            if (IsOlder(Application.version, latestVersion))
            {
                ShowUpdateAlert(pModel.responsePacket, StoreUrl(deviceType));
            }
        });
    }

    void ShowUpdateAlert(AppVersionResponse.ResponsePacket pInfo, string pStoreUrl)
    {
        if (alertView != null)
        {
            alertView.Hide(true);
        }
        if (KpServerManager.Instance == null || KpServerManager.Instance.canvas == null)
        {
            return;
        }

        string message = string.IsNullOrEmpty(pInfo.description) ? UPDATE_MESSAGE : pInfo.description;
        alertView = KpCommon_Mono_Functions.CreateAlert(KpServerManager.Instance.canvas.transform);

        if ("1".Equals(pInfo.is_force))
        {
            // forced: the alert comes back after the store is opened, the app can't be used until it is updated
            alertView.Show(UPDATE_TITLE, message, () =>
            {
                Application.OpenURL(pStoreUrl);
                ShowUpdateAlert(pInfo, pStoreUrl);
            });
        }
        else
        {
            alertView.Show(UPDATE_TITLE, LATER_TITLE, message, () =>
            {
                Application.OpenURL(pStoreUrl);
                alertView.Hide(true);
                alertView = null;
            }, () =>
            {
                alertView.Hide(true);
                alertView = null;
            });
        }
    }

    /// <summary>
    /// The store page of this build: the App Store for iOS, the pro or the light Android build's page.
    /// </summary>
    static string StoreUrl(string pDeviceType)
    {
        if (pDeviceType.Equals(KpConstants.DeviceTypes.UNITY_IOS))
        {
            return KpConstants.Url.UNITY_IOS_PRO_URL;
        }
        if (KpConstants.BUILD_TYPE == KpConstants.BuildType.PRO)
        {
            return KpConstants.Url.UNITY_ANDROID_PRO_URL;
        }
        return KpConstants.Url.APPSTORE_UNITY_ANDROID_LIGHT_URL;
    }

    /// <summary>
    /// True when pCurrent is an older dotted version than pLatest ("1.0" &lt; "1.0.1" &lt; "1.2"); false when pLatest is not set.
    /// </summary>
    static bool IsOlder(string pCurrent, string pLatest)
    {
        if (string.IsNullOrEmpty(pLatest))
        {
            return false;
        }
        string[] current = (pCurrent ?? "").Trim().Split('.');
        string[] latest = pLatest.Trim().Split('.');
        int count = Math.Max(current.Length, latest.Length);
        for (int i = 0; i < count; i++)
        {
            int c = i < current.Length ? VersionPart(current[i]) : 0;
            int l = i < latest.Length ? VersionPart(latest[i]) : 0;
            if (c != l)
            {
                return c < l;
            }
        }
        return false;
    }

    static int VersionPart(string pPart)
    {
        int value;
        return int.TryParse(pPart.Trim(), out value) ? value : 0;
    }
}
