// Stand-in for UnityEngine's Application, Time, Debug, Screen, Input, PlayerPrefs and Resources (Unity 4.x).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        Belarusian,
        English,
        Russian,
        Ukrainian
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public sealed class Application
    {
        public static bool isMobilePlatform => false;
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; }
        public static int targetFrameRate { get; set; } = -1;

        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "ru":
                        return SystemLanguage.Russian;
                    case "uk":
                        return SystemLanguage.Ukrainian;
                    case "be":
                        return SystemLanguage.Belarusian;
                    default:
                        return SystemLanguage.English;
                }
            }
        }

        // Levels load at the end of the frame (Engine.Frame).
        public static void LoadLevel(int index) => Engine.Loads.Add((null, index, false));
        public static void LoadLevel(string name) => Engine.Loads.Add((name, -1, false));
        public static void LoadLevelAdditive(string name) => Engine.Loads.Add((name, -1, true));
        /// <summary>
        /// Only logs the URL; Unity opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        /// <summary>
        /// Only sets the flag the host reads; Unity closes the player.
        /// </summary>
        public static void Quit() => Engine.QuitRequested = true;
    }

    public sealed class Time
    {
        internal static readonly Stopwatch Clock = Stopwatch.StartNew();

        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        /// <summary>
        /// Fixed and read-only here; Unity's defaults to 0.02 but can be set.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        public static float realtimeSinceStartup => (float)Clock.Elapsed.TotalSeconds;
    }

    public sealed class Debug
    {
        public static bool isDebugBuild => true;
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public sealed class Screen
    {
        /// <summary>
        /// The screen is a fixed 1280 by 720; Unity reports the real display or window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
        public static int sleepTimeout { get; set; }
    }

    public sealed class Input
    {
        public static Vector3 mousePosition => Engine.MousePosition;
        public static bool GetKeyDown(KeyCode key) => Engine.KeysDown.Contains(key);
    }

    // In memory; Save() writes Engine.PlayerPrefsPath (JSON) when it is set, and setting that path loads the file.
    public sealed class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public static void DeleteKey(string key) => Values.Remove(key);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key) => Values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;

        public static void Save()
        {
            if (Engine.PlayerPrefsPath != null)
            {
                File.WriteAllText(Engine.PlayerPrefsPath, JsonConvert.SerializeObject(Values));
            }
        }

        internal static void Load(string path)
        {
            Values.Clear();
            foreach (var pair in JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path)))
            {
                Values[pair.Key] = pair.Value is long l ? (int)l : pair.Value;
            }
        }
    }

    // Reads the project's Resources folders (Engine.ResourceFolders); assets other than text are blank placeholders.
    public sealed class Resources
    {
        public static Object Load(string path) => Find(path, false).FirstOrDefault();
        public static Object[] LoadAll(string path) => Find(path, true).ToArray();

        /// <summary>
        /// Returns only scene objects, active or not, and their components; Unity's also returns
        /// assets and prefabs.
        /// </summary>
        public static Object[] FindObjectsOfTypeAll(Type type) => Engine.Scene(true)
            .SelectMany(g => g.Components.Cast<Object>().Prepend(g)).Where(type.IsInstanceOfType).ToArray();

        private static IEnumerable<Object> Find(string path, bool all)
        {
            foreach (var folder in Engine.ResourceFolders)
            {
                var full = Path.Combine(folder, path);
                var dir = all ? full : Path.GetDirectoryName(full);
                if (!Directory.Exists(dir))
                {
                    continue;
                }
                var files = all ? Directory.GetFiles(dir, "*", SearchOption.AllDirectories) : Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
                foreach (var asset in files.OrderBy(f => f, StringComparer.Ordinal).Select(Make).Where(a => a != null))
                {
                    yield return asset;
                }
            }
        }

        private static Object Make(string file)
        {
            var name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".xml":
                case ".txt":
                case ".json":
                case ".bytes":
                    return new TextAsset(File.ReadAllText(file)) { name = name };
                case ".ttf":
                case ".otf":
                    return new Font { name = name };
                case ".png":
                case ".jpg":
                case ".psd":
                case ".tga":
                    // Every image loads as a 2 by 2 blank texture, whatever its real size.
                    return new Texture2D(2, 2) { name = name };
                case ".wav":
                case ".ogg":
                case ".mp3":
                    return new AudioClip { name = name };
                default:
                    return null;
            }
        }
    }
}
