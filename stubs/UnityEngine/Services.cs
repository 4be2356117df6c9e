// Stand-in for Unity's services: PlayerPrefs, Input, Application, scenes, ads, analytics and sign-in (Social).
// The service stand-ins do no outside work; they record what they are asked so the host can print it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>A real key/value store; the host loads and saves it to a file.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;

        public static void SaveTo(string file) =>
            File.WriteAllText(file, JsonSerializer.Serialize(values.ToDictionary(p => p.Key, p => new[] { p.Value is int ? "int" : p.Value is float ? "float" : "string", Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture) })));
        public static void LoadFrom(string file)
        {
            values.Clear();
            if (!File.Exists(file)) return;
            foreach (var p in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file)))
                values[p.Key] = p.Value[0] == "int" ? int.Parse(p.Value[1]) : p.Value[0] == "float" ? float.Parse(p.Value[1], System.Globalization.CultureInfo.InvariantCulture) : (object)p.Value[1];
        }
        public static string Describe(string key) => values.TryGetValue(key, out var v) ? Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture) : "(none)";
    }

    public enum KeyCode { None, Escape }

    /// <summary>Mouse and keys as the host sets them.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld, escapeHeld;
        static bool wasHeld, escapeWas, down, escapeDown;
        internal static void BeginFrame()
        {
            down = mouseHeld && !wasHeld;
            escapeDown = escapeHeld && !escapeWas;
        }
        internal static void EndFrame() { wasHeld = mouseHeld; escapeWas = escapeHeld; }
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && escapeDown;
    }

    public static class Application
    {
        public static List<string> openedUrls = new List<string>();
        public static bool quitRequested;
        public static void OpenURL(string url) => openedUrls.Add(url);
        public static void Quit() => quitRequested = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The host builds the scene anew when a load is asked for.</summary>
        public static Action<string> onLoad;
        public static void LoadScene(int index) => onLoad?.Invoke(index.ToString());
        public static void LoadScene(string name) => onLoad?.Invoke(name);
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }
    public class ShowOptions { public Action<ShowResult> resultCallback; }

    /// <summary>Ad service stand-in: ready unless the host turns ads off; every ad shown finishes at once.</summary>
    public static class Advertisement
    {
        public static bool ready = true;
        public static List<string> shown = new List<string>();
        public static bool IsReady() => ready;
        public static bool IsReady(string placementId) => ready;
        public static void Show() => Show("video", null);
        public static void Show(string placementId, ShowOptions options)
        {
            shown.Add(placementId);
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }
    /// <summary>Analytics stand-in: records each custom event.</summary>
    public static class Analytics
    {
        public static List<string> events = new List<string>();
        public static AnalyticsResult CustomEvent(string name, IDictionary<string, object> data)
        {
            events.Add(name + (data == null ? "" : " " + string.Join(",", data.Select(p => p.Key + "=" + p.Value))));
            return AnalyticsResult.Ok;
        }
    }
}

// The scripts import these namespaces but use nothing from them; no billing or networking exists here.
namespace UnityEngine.Purchasing { internal class Unused { } }
namespace UnityEngine.Networking { internal class Unused { } }
namespace UnityEngine.Serialization { internal class Unused { } }

namespace UnityEngine
{
    /// <summary>Sign-in service stand-in: signing in succeeds; achievements and scores are recorded.</summary>
    public static class Social
    {
        public class LocalUser
        {
            public bool authenticated;
            public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
        }
        public static LocalUser localUser = new LocalUser();
        public static Dictionary<string, double> achievements = new Dictionary<string, double>();
        public static Dictionary<string, long> scores = new Dictionary<string, long>();
        public static void ReportProgress(string id, double progress, Action<bool> callback) { achievements[id] = progress; callback(true); }
        public static void ReportScore(long score, string board, Action<bool> callback) { scores[board] = score; callback(true); }
        /// <summary>The platform screens asked for, in order.</summary>
        public static List<string> shownUI = new List<string>();
        public static void ShowLeaderboardUI() => shownUI.Add("leaderboards");
        public static void ShowAchievementsUI() => shownUI.Add("achievements");
    }
}
