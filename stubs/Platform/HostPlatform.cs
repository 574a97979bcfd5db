// The host's side of the platform stand-ins (Unity can't run here): the machine facts behind
// Application, SystemInfo and Screen, the pointer-over-UI flag of EventSystem, the quit request,
// the scenes of the build, and a mixer maker. Used by example/ and tests/ only, never by src/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using UnityEngine.Audio;

namespace UnityEngine
{
    public static partial class Host
    {
        public static bool isEditor, isMobilePlatform, fullScreen, pointerOverUi, quitRequested;
        public static int targetFrameRate, screenWidth, screenHeight;
        public static float batteryLevel;
        public static string unityVersion, version, activeScene;
        public static RuntimePlatform platform;
        public static SystemLanguage systemLanguage;
        public static NetworkReachability internetReachability;
        public static BatteryStatus batteryStatus;
        public static DeviceType deviceType;
        public static ScreenOrientation orientation;

        // The scenes of the build settings: SceneManager.LoadScene(int) loads sceneNames[index].
        public static readonly List<string> sceneNames = new List<string>();

        static readonly bool platformSet = SetPlatformDefaults();

        static partial void ResetPlatform()
        {
            SetPlatformDefaults();
        }

        // This machine, run as in the editor's play mode (src/Game.csproj defines UNITY_EDITOR).
        static bool SetPlatformDefaults()
        {
            isEditor = true;
            isMobilePlatform = false;
            platform = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsEditor
                : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXEditor : RuntimePlatform.LinuxEditor;
            SystemLanguage language;
            string languageName = CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0];
            systemLanguage = Enum.TryParse(languageName, out language) ? language : SystemLanguage.Unknown;
            unityVersion = "stand-in engine";
            version = "stand-in build";
            internetReachability = NetworkInterface.GetIsNetworkAvailable()
                ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
            ReadBattery();
            deviceType = DeviceType.Desktop;
            screenWidth = 1920;
            screenHeight = 1080;
            fullScreen = false;
            orientation = ScreenOrientation.LandscapeLeft;
            targetFrameRate = -1;
            pointerOverUi = false;
            quitRequested = false;
            activeScene = "";
            sceneNames.Clear();
            return true;
        }

        // Linux keeps the battery under /sys/class/power_supply; without one, as Unity: -1, Unknown.
        static void ReadBattery()
        {
            batteryLevel = -1f;
            batteryStatus = BatteryStatus.Unknown;
            string[] batteries = Directory.Exists("/sys/class/power_supply")
                ? Directory.GetDirectories("/sys/class/power_supply", "BAT*") : new string[0];
            if (batteries.Length == 0)
            {
                return;
            }
            try
            {
                batteryLevel = int.Parse(File.ReadAllText(Path.Combine(batteries[0], "capacity")).Trim()) / 100f;
                BatteryStatus status;
                string text = File.ReadAllText(Path.Combine(batteries[0], "status")).Trim().Replace(" ", "");
                batteryStatus = Enum.TryParse(text, out status) ? status : BatteryStatus.Unknown;
            }
            catch (Exception)
            {
            }
        }

        // Host-only: a mixer asset with groups by path ("Master", "Master/Music") and exposed floats.
        public static AudioMixer NewAudioMixer(string name, string[] groupPaths, params (string name, float value)[] exposedFloats)
        {
            var mixer = new AudioMixer { name = name };
            foreach (string path in groupPaths)
            {
                mixer.groups.Add(new AudioMixerGroup { name = path.Substring(path.LastIndexOf('/') + 1), path = path });
            }
            foreach ((string name, float value) exposed in exposedFloats)
            {
                mixer.exposed[exposed.name] = exposed.value;
            }
            return mixer;
        }
    }
}
