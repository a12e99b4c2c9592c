// Stand-in for Unity's engine part Application/Screen/Time/Debug/Handheld/Camera/Canvas (plain, nothing drawn): values come
// from the host's settings (UnityStandIn.Player); OpenURL, ExternalEval, Quit, Vibrate and Debug.Log are logged.
namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, WebGLPlayer = 17 }

    public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

    public class Application
    {
        public static RuntimePlatform platform { get { return UnityStandIn.Player.Platform; } }
        public static string absoluteURL { get { return UnityStandIn.Player.AbsoluteURL ?? ""; } }
        public static string version { get { return UnityStandIn.Player.Version; } }

        public static string persistentDataPath
        {
            get
            {
                string path = UnityStandIn.Player.PersistentDataPath;
                System.IO.Directory.CreateDirectory(path);
                return path;
            }
        }

        public static NetworkReachability internetReachability
        {
            get { return UnityStandIn.Player.InternetReachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        public static void ExternalEval(string script) { UnityStandIn.Player.Log("eval", script); }
        public static void OpenURL(string url) { UnityStandIn.Player.Log("url", url); }

        /// <summary>
        /// Only sets QuitRequested and logs, so the player keeps running. Unity's Quit shuts the
        /// player down.
        /// </summary>
        public static void Quit()
        {
            UnityStandIn.Player.QuitRequested = true;
            UnityStandIn.Player.Log("quit", "");
        }
    }

    public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3, AutoRotation = 5 }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public sealed class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 in this stub, whatever the host. Unity reports the current screen
        /// or window size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public class Time
    {
        public static float time { get { return Engine.TimeNow; } }
        public static float deltaTime { get { return Engine.FrameStep; } }
        /// <summary>
        /// Read-only here and the same 1/30 s as deltaTime. Unity's fixedDeltaTime is a settable
        /// interval of its own, 0.02 s by default.
        /// </summary>
        public static float fixedDeltaTime { get { return Engine.FrameStep; } }
    }

    public static class Debug
    {
        public static void Log(object message) { UnityStandIn.Player.Log("debug", message == null ? "Null" : message.ToString()); }
    }

    public class Handheld
    {
        public static void Vibrate() { UnityStandIn.Player.Log("vibrate", ""); }
    }

    public sealed class Camera : Behaviour
    {
        // The first active camera tagged "MainCamera" in the live scenes, as Unity's.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.LiveObjectsInOrder())
                    if (go.tag == "MainCamera" && go.activeInHierarchy)
                    {
                        Camera c = go.GetComponent<Camera>();
                        if ((object)c != null && c.enabled) return c;
                    }
                return null;
            }
        }
    }

    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }

        internal override void CopyEngineState(Component from)
        {
            base.CopyEngineState(from);
            worldCamera = ((Canvas)from).worldCamera;
        }
    }
}
