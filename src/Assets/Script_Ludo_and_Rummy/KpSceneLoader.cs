using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace KpSceneManager
{
    /// <summary>
    /// Loads the app's scenes by name. The lobby: Dashboard_Mobile on iOS and Android, Dashboard_Web on the other platforms.
    /// </summary>
    public class KpSceneLoader
    {
        public const string LoginSignUp = "LoginSignUp";

        public const string DASHBOARD_Mobile = "Dashboard_Mobile";

        public const string DASHBOARD_Web = "Dashboard_Web";

        /// <summary>
        /// Loads the scene now (it replaces the current one in LoadSceneSingle mode).
        /// </summary>
        public void GotoScene_Sync(string pSceneName, Kp_SCENE_LOAD_MODE pMode)
        {
            SceneManager.LoadScene(SceneForPlatform(pSceneName), ToLoadSceneMode(pMode));
        }

        /// <summary>
        /// Loads the scene in the background and calls pLoadedCallback once it is loaded.
        /// </summary>
        public void GotoScene_Async(string pSceneName, Kp_SCENE_LOAD_MODE pMode, Action pLoadedCallback)
        {
            AsyncOperation operation = SceneManager.LoadSceneAsync(SceneForPlatform(pSceneName), ToLoadSceneMode(pMode));
            if (operation == null)
            {
                return;
            }
            operation.completed += (AsyncOperation pOperation) =>
            {
                pLoadedCallback?.Invoke();
            };
        }

        /// <summary>
        /// Unloads the scene when it is loaded.
        /// </summary>
        public void UnloadScene(string pSceneName)
        {
            Scene scene = SceneManager.GetSceneByName(pSceneName);
            if (scene.isLoaded)
            {
                SceneManager.UnloadSceneAsync(pSceneName);
            }
        }

        /// <summary>
        /// The lobby scene of this platform: the desktop lobby stands for the mobile one off iOS and Android.
        /// </summary>
        static string SceneForPlatform(string pSceneName)
        {
            if (DASHBOARD_Mobile.Equals(pSceneName))
            {
                string deviceType = KpCommon_Functions.GetDeviceType();
                if (!deviceType.Equals(KpConstants.DeviceTypes.UNITY_IOS) && !deviceType.Equals(KpConstants.DeviceTypes.UNITY_ANDROID))
                {
                    return DASHBOARD_Web;
                }
            }
            return pSceneName;
        }

        static LoadSceneMode ToLoadSceneMode(Kp_SCENE_LOAD_MODE pMode)
        {
            switch (pMode)
            {
                case Kp_SCENE_LOAD_MODE.LoadSceneSingle:
                default:
                    return LoadSceneMode.Single;
            }
        }
    }
}
