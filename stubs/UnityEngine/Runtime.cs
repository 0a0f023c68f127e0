// Stand-in for the Unity engine's runtime services (Application, Debug, Screen, Time, Input, GUI,
// Resources, coroutine yields, enums and attributes): not Unity itself, only the members the game's
// scripts call. Logs, opened URLs and the quit are printed to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, Android }

    public enum SystemLanguage { English, French, German, Italian, Polish, Portuguese, Russian, Spanish, Unknown }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public static class Application
    {
        private static readonly Dictionary<string, SystemLanguage> _languages = new Dictionary<string, SystemLanguage>
        {
            ["en"] = SystemLanguage.English, ["fr"] = SystemLanguage.French, ["de"] = SystemLanguage.German,
            ["it"] = SystemLanguage.Italian, ["pl"] = SystemLanguage.Polish, ["pt"] = SystemLanguage.Portuguese,
            ["ru"] = SystemLanguage.Russian, ["es"] = SystemLanguage.Spanish,
        };

        /// <summary>Set by the host: the player's platform.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

        /// <summary>Set by the host, as the player settings would.</summary>
        public static string version { get; set; }

        /// <summary>Set by the host, as the player settings would.</summary>
        public static string bundleIdentifier { get; set; }

        /// <summary>The language of the LANG environment variable, such as "de_DE.UTF-8".</summary>
        public static SystemLanguage systemLanguage =>
            _languages.TryGetValue((Environment.GetEnvironmentVariable("LANG") ?? "").Split('_', '.')[0], out var language)
                ? language
                : SystemLanguage.Unknown;

        public static void OpenURL(string url) => Debug.Log("[url] " + url);

        public static void Quit()
        {
            Debug.Log("[quit]");
            Engine.IsQuitting = true;
        }
    }

    public class Logger
    {
        public void Log(object message) => Debug.Log(message);
    }

    public static class Debug
    {
        public static Logger logger { get; } = new Logger();

        public static void Log(object message) => Console.Out.WriteLine(message);

        public static void LogException(Exception exception) =>
            Log("[exception] " + exception.GetType().Name + ": " + exception.Message + " " +
                exception.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60f;
        public static float fixedDeltaTime => 0.02f;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        private static bool _held, _down, _up;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && _down;
        public static bool GetMouseButtonUp(int button) => button == 0 && _up;
        public static bool GetMouseButton(int button) => button == 0 && _held;

        internal static void Set(Vector3 position, bool held)
        {
            mousePosition = position;
            _down |= held && !_held;
            _up |= !held && _held;
            _held = held;
        }

        internal static void EndFrame() => _down = _up = false;
    }

    public static class GUI
    {
        /// <summary>A click waiting for this frame's OnGUI, in pixels from the top left.</summary>
        public static Vector2? pendingClick { get; set; }

        /// <summary>True for the first button whose rectangle holds the pending click, which it uses up.</summary>
        public static bool Button(Rect position, string text)
        {
            if (pendingClick is Vector2 click && position.Contains(click))
            {
                pendingClick = null;
                return true;
            }
            return false;
        }
    }

    public static class Resources
    {
        /// <summary>Loads the file at path (without extension) under the program's Resources folder, or null.</summary>
        public static T Load<T>(string path) where T : Object
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            var name = Path.GetFileName(path);
            if (name == "" || !Directory.Exists(folder) || !Directory.EnumerateFiles(folder, name + ".*").Any())
                return null;
            var asset = (T) Activator.CreateInstance(typeof(T));
            asset.name = name;
            return asset;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal int frame;
        internal float resumeTime;
        internal bool stopped;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public class AnimationCurve
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
