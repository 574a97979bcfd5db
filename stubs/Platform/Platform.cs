// Stand-in for UnityEngine's Application, SystemInfo and Screen with their enums (Unity can't run
// here): the facts are this machine's, kept in Host (HostPlatform.cs) where the host may change them.
// Enum values are Unity's, as InfoCausesAndEffect compares them as ints.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, WindowsPlayer = 2, WindowsEditor = 7, LinuxEditor = 16, WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch,
        English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic,
        Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese,
        Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    /// <summary>
    /// Unity's ReachableViaCarrierDataNetwork (1) is missing, so reachability here is only none or
    /// local network.
    /// </summary>
    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork = 2 }

    public enum BatteryStatus { Unknown, Charging, Discharging, NotCharging, Full }

    public enum DeviceType { Handheld = 1, Desktop = 3 }

    public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3 }

    public static class Application
    {
        public static int targetFrameRate
        {
            get { return Host.targetFrameRate; }
            set { Host.targetFrameRate = value; }
        }

        public static bool isEditor { get { return Host.isEditor; } }
        public static bool isMobilePlatform { get { return Host.isMobilePlatform; } }
        public static RuntimePlatform platform { get { return Host.platform; } }
        public static SystemLanguage systemLanguage { get { return Host.systemLanguage; } }
        public static string unityVersion { get { return Host.unityVersion; } }
        public static string version { get { return Host.version; } }
        public static NetworkReachability internetReachability { get { return Host.internetReachability; } }

        // Nothing to close here: the request is logged and left in Host.quitRequested for the host.
        public static void Quit()
        {
            Host.quitRequested = true;
            Debug.Log("Application.Quit");
        }
    }

    public static class SystemInfo
    {
        public static float batteryLevel { get { return Host.batteryLevel; } }
        public static BatteryStatus batteryStatus { get { return Host.batteryStatus; } }
        public static DeviceType deviceType { get { return Host.deviceType; } }
    }

    public static class Screen
    {
        public static int width { get { return Host.screenWidth; } }
        public static int height { get { return Host.screenHeight; } }

        public static bool fullScreen
        {
            get { return Host.fullScreen; }
            // Only stored: unlike Unity, no display mode changes and width and height stay as Host
            // holds them.
            set { Host.fullScreen = value; }
        }

        public static ScreenOrientation orientation
        {
            get { return Host.orientation; }
            set { Host.orientation = value; }
        }
    }
}
