// Stand-in for Unity's engine part Input and the device's location service (plain, nothing drawn): keys the host feeds
// (UnityStandIn.Player.PressKey) are down and up during the next frame only; the location answers the host's settings.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The host drives each frame through BeginFrame and EndFrame, and ResetInput also replaces the
    /// location service, so its status goes back to Stopped.
    /// </summary>
    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32 }

    public class Input
    {
        static readonly HashSet<KeyCode> s_Pending = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_ThisFrame = new HashSet<KeyCode>();
        static LocationService s_Location = new LocationService();

        public static bool GetKeyDown(KeyCode key) { return s_ThisFrame.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_ThisFrame.Contains(key); }

        public static LocationService location { get { return s_Location; } }

        internal static void Press(KeyCode key) { s_Pending.Add(key); }

        internal static void BeginFrame()
        {
            s_ThisFrame.Clear();
            s_ThisFrame.UnionWith(s_Pending);
            s_Pending.Clear();
        }

        internal static void EndFrame() { s_ThisFrame.Clear(); }

        internal static void ResetInput()
        {
            s_Pending.Clear();
            s_ThisFrame.Clear();
            s_Location = new LocationService();
        }
    }

    public enum LocationServiceStatus { Stopped = 0, Initializing = 1, Running = 2, Failed = 3 }

    public struct LocationInfo
    {
        internal float m_Latitude, m_Longitude;
        public float latitude { get { return m_Latitude; } }
        public float longitude { get { return m_Longitude; } }
    }

    public class LocationService
    {
        LocationServiceStatus m_Status = LocationServiceStatus.Stopped;

        public bool isEnabledByUser { get { return UnityStandIn.Player.LocationEnabled; } }
        public LocationServiceStatus status { get { return m_Status; } }

        public LocationInfo lastData
        {
            get
            {
                LocationInfo info = new LocationInfo();
                if (m_Status == LocationServiceStatus.Running)
                {
                    info.m_Latitude = UnityStandIn.Player.Latitude;
                    info.m_Longitude = UnityStandIn.Player.Longitude;
                }
                return info;
            }
        }

        /// <summary>
        /// Both arguments are ignored, and the status goes straight to Running or Failed, with no
        /// Initializing phase such as Unity passes through before Running.
        /// </summary>
        public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters)
        {
            m_Status = UnityStandIn.Player.LocationEnabled ? LocationServiceStatus.Running : LocationServiceStatus.Failed;
        }

        public void Stop() { m_Status = LocationServiceStatus.Stopped; }
    }
}

namespace UnityEngine.Android
{
    public struct Permission
    {
        public const string FineLocation = "android.permission.ACCESS_FINE_LOCATION";

        public static bool HasUserAuthorizedPermission(string permission) { return UnityStandIn.Player.LocationEnabled; }

        public static void RequestUserPermission(string permission) { }
    }
}
