// Stand-in for the Unity engine: the player loop the host drives, Time, Application, PlayerPrefs, Screen, SystemInfo.
//
// Host API:
//   PlayerLoop.Step(float deltaTime)  one frame: advances Time (deltaTime is unscaled; Time.deltaTime = it * timeScale),
//                                     then Start (pending), FixedUpdate, Update, due Invokes, coroutines (yield null,
//                                     WaitForSeconds, WWW, ...), LateUpdate, WaitForEndOfFrame coroutines, due Destroys.
//   PlayerLoop.Run(float seconds, float frame = 1/30f)  Step(frame) until `seconds` have passed.
//   PlayerLoop.quitRequested          true once the game called Application.Quit().
//   Application.persistentDataPath    settable; PlayerPrefs live in a file there.
//   Resources.root                    settable folder Resources.Load reads (see Assets.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public static bool quitRequested { get; internal set; }
        public static void Step(float deltaTime) { Time.Advance(deltaTime); Engine.Frame(); }
        public static void Run(float seconds, float frame = 1 / 30f) { for (float t = 0; t < seconds - 1e-5f; t += frame) Step(frame); }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; } = 1 / 30f;
        public static float unscaledDeltaTime { get; private set; } = 1 / 30f;
        /// <summary>
        /// smoothDeltaTime is plain deltaTime in this stub, with none of the smoothing over recent
        /// frames that Unity applies.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// timeSinceLevelLoad, realtimeSinceStartup and fixedTime all follow the stepped clock in
        /// this stub. None of them resets on a level load, realtimeSinceStartup ignores the wall
        /// clock, and fixedTime equals time rather than the start of the last fixed step, unlike
        /// Unity.
        /// </summary>
        public static float timeSinceLevelLoad => time;
        public static float realtimeSinceStartup => unscaledTime;
        public static float fixedTime => time;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; private set; }
        public static int captureFramerate { get; set; }
        /// <summary>
        /// No cap is applied here: a 2 s step gives deltaTime 2 * timeScale, whereas Unity clamps
        /// deltaTime to maximumDeltaTime.
        /// </summary>
        internal static void Advance(float dt) { unscaledDeltaTime = dt; deltaTime = dt * timeScale; time += deltaTime; unscaledTime += dt; frameCount++; }
    }

    public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "persistent");
        public static string temporaryCachePath { get; set; } = Path.GetTempPath();
        public static string dataPath { get; set; } = Directory.GetCurrentDirectory();
        public static string streamingAssetsPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets");
        public static bool isEditor { get; set; }
        public static bool isPlaying { get; set; } = true;
        public static bool isMobilePlatform { get; set; }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string version { get; set; } = "1.0";
        public static string bundleIdentifier { get; set; } = "";
        public static string identifier => bundleIdentifier;
        public static string productName { get; set; } = "";
        public static string companyName { get; set; } = "";
        public static string unityVersion => "5.6.0f3";
        public static string loadedLevelName => "";
        public static void Quit() { if (PlayerLoop.quitRequested) return; PlayerLoop.quitRequested = true; Engine.Broadcast("OnApplicationQuit", null); }
        public static void OpenURL(string url) { }
        public static void CaptureScreenshot(string filename) { }
        public static void CaptureScreenshot(string filename, int superSize) { }
        /// <summary>
        /// Both LoadLevel overloads do nothing in this stub, whereas Unity loads the scene.
        /// </summary>
        public static void LoadLevel(string name) { }
        public static void LoadLevel(int index) { }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> data;
        static string loadedFrom;
        static string File => Path.Combine(Application.persistentDataPath, "playerprefs.txt");
        static Dictionary<string, string> D
        {
            get
            {
                if (data != null && loadedFrom == File) return data;
                data = new Dictionary<string, string>();
                loadedFrom = File;
                if (System.IO.File.Exists(File))
                    foreach (var l in System.IO.File.ReadAllLines(File)) { int i = l.IndexOf('\t'); if (i > 0) data[Uri.UnescapeDataString(l.Substring(0, i))] = Uri.UnescapeDataString(l.Substring(i + 1)); }
                return data;
            }
        }
        /// <summary>
        /// Every setter here rewrites the whole prefs file at once, whereas Unity keeps changes in
        /// memory until Save or quit.
        /// </summary>
        public static void SetInt(string key, int value) { D[key] = "i" + value; Save(); }
        public static void SetFloat(string key, float value) { D[key] = "f" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture); Save(); }
        public static void SetString(string key, string value) { D[key] = "s" + value; Save(); }
        static string Get(string key, char kind) => D.TryGetValue(key, out var v) && v.Length > 0 && v[0] == kind ? v.Substring(1) : null;
        public static int GetInt(string key, int defaultValue = 0) => int.TryParse(Get(key, 'i'), out var r) ? r : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => float.TryParse(Get(key, 'f'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var r) ? r : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
        public static bool HasKey(string key) => D.ContainsKey(key);
        public static void DeleteKey(string key) { D.Remove(key); Save(); }
        public static void DeleteAll() { D.Clear(); Save(); }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            System.IO.File.WriteAllLines(File, D.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static float dpi { get; set; } = 160;
        public static int sleepTimeout { get; set; }
        public static bool fullScreen { get; set; }
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }
    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = "0123456789abcdef";
        public static int systemMemorySize { get; set; } = 4096;
    }
}
