// Plain stand-in for the Unity engine's static services (Time, Application, Screen, Debug,
// PlayerPrefs, Resources). Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float time;
    }

    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>
        /// A writable field here, so a test can point it at its own folder; in Unity
        /// persistentDataPath is a read-only property.
        /// </summary>
        public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
    }

    public static class Screen
    {
        public static int sleepTimeout;
        /// <summary>
        /// Fixed at 720 by 1280 here, where Unity reports the real screen size.
        /// </summary>
        public static int width = 720;
        public static int height = 1280;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class Logger
    {
        /// <summary>
        /// False unless set, where Unity's logger starts enabled.
        /// </summary>
        public bool logEnabled;
    }

    public static class Debug
    {
        public static readonly Logger unityLogger = new Logger();
    }

    /// <summary>
    /// Kept in persistentDataPath/PlayerPrefs.json: read on first use (and again when the
    /// folder changes), written on Save, on quit and on scene load.
    /// </summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Store Data
        {
            get
            {
                if (store == null || loadedFrom != Application.persistentDataPath)
                {
                    loadedFrom = Application.persistentDataPath;
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                }
                return store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static float GetFloat(string key, float defaultValue) { return Data.floats.TryGetValue(key, out float v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Data.ints[key] = value; }
        public static void SetFloat(string key, float value) { Data.floats[key] = value; }
        public static void SetString(string key, string value) { Data.strings[key] = value; }

        public static void DeleteAll()
        {
            Data.ints.Clear();
            Data.floats.Clear();
            Data.strings.Clear();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
        }
    }

    /// <summary>
    /// The game's art is not part of these scripts: each path gives a blank placeholder of the
    /// asked type, the same one per path, kept outside every scene.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>
        /// A path with no asset still gives a placeholder here, never null as Unity returns.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).Name + ":" + path;
            if (!loaded.TryGetValue(key, out Object asset))
            {
                if (typeof(T) == typeof(GameObject))
                {
                    var go = new GameObject(path, false) { isAsset = true };
                    go.AddComponent<MeshFilter>().mesh = new Mesh { name = path };
                    asset = go;
                }
                else
                {
                    asset = (Object)Activator.CreateInstance(typeof(T), true);
                    asset.name = path;
                }
                loaded[key] = asset;
            }
            return (T)asset;
        }
    }
}
