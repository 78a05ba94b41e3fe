// Stand-in for the Unity engine: Application (level loading, persistentDataPath, OpenURL), SceneManagement, PlayerPrefs, Time and Input.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>From the UNITY_PERSISTENT_DATA_PATH environment variable, else a folder under the temp path.</summary>
        public static string persistentDataPath
        {
            // Unity picks a per-platform folder named after the company and product; this stub
            // ignores those settings.
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Path.GetTempPath(), "UnityPersistentData");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>Records the URL in EngineHost.OpenedUrls and logs it.</summary>
        public static void OpenURL(string url)
        {
            // The URL is only recorded and logged, whereas Unity hands it to the system, for
            // example a browser.
            EngineHost.OpenedUrls.Add(url);
            Debug.Log("Application.OpenURL: " + url);
        }

        public static string loadedLevelName
        {
            get { return EngineHost.loadedLevelName; }
        }

        public static int loadedLevel
        {
            get { return EngineHost.loadedLevel; }
        }

        public static int levelCount
        {
            get { return EngineHost.scenes.Count; }
        }

        /// <summary>Loads at the end of the frame, destroying the scene's objects except those kept with DontDestroyOnLoad.</summary>
        public static void LoadLevel(string name)
        {
            EngineHost.RequestLoad(EngineHost.SceneIndex(name), name, false, false);
        }

        public static void LoadLevel(int index)
        {
            EngineHost.RequestLoad(index, null, false, false);
        }

        public static void LoadLevelAdditive(string name)
        {
            EngineHost.RequestLoad(EngineHost.SceneIndex(name), name, true, false);
        }

        public static void LoadLevelAdditive(int index)
        {
            EngineHost.RequestLoad(index, null, true, false);
        }

        /// <summary>Loads over a few frames; null for an unknown scene.</summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            // An async load finishes after a fixed three frames here, whereas Unity's progress
            // follows the actual background load.
            return EngineHost.RequestLoad(EngineHost.SceneIndex(name), name, false, true);
        }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            return EngineHost.RequestLoad(index, null, false, true);
        }

        public static AsyncOperation LoadLevelAdditiveAsync(string name)
        {
            return EngineHost.RequestLoad(EngineHost.SceneIndex(name), name, true, true);
        }

        public static AsyncOperation LoadLevelAdditiveAsync(int index)
        {
            return EngineHost.RequestLoad(index, null, true, true);
        }
    }

    /// <summary>Int preferences kept in a file under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> values;
        private static string loadedFrom;

        private static Dictionary<string, int> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                if (values == null || file != loadedFrom)
                {
                    values = new Dictionary<string, int>();
                    loadedFrom = file;
                    if (File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file))
                        {
                            int tab = line.LastIndexOf('\t');
                            if (tab > 0 && int.TryParse(line.Substring(tab + 1), out int value))
                            {
                                values[line.Substring(0, tab)] = value;
                            }
                        }
                    }
                }
                return values;
            }
        }

        internal static void Reload()
        {
            values = null;
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        /// <summary>
        /// Each SetInt rewrites the file at once, whereas Unity writes to disk on PlayerPrefs.Save
        /// or on quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values)
            {
                lines.Add(pair.Key + "\t" + pair.Value);
            }
            File.WriteAllLines(loadedFrom, lines);
        }
    }

    /// <summary>Advanced by the host's frame loop with a fixed step (EngineHost.DeltaTime).</summary>
    public static class Time
    {
        public static float deltaTime
        {
            // Each frame here lasts a fixed EngineHost.DeltaTime, not the measured frame time that
            // Unity reports.
            get { return EngineHost.DeltaTime * timeScale; }
        }

        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
    }

    /// <summary>Pointer and keys as the host sets them.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pendingKeysUp = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Empty in this stub, unlike Unity's SceneManager, which loads and queries scenes.
    /// </summary>
    public static class SceneManager
    {
    }
}
