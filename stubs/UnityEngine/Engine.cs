// Stand-in for the Unity engine (not here): scene loading, saved preferences, the asset folders,
// the clock, the pointer and the log, as the project's scripts use them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; private set; } = string.Empty;

        /// <summary>
        /// Replaces the scene: every object in it is destroyed. The scenes' own contents are not
        /// part of this project.
        /// </summary>
        public static void LoadLevelAsync(string levelName)
        {
            foreach (GameObject g in GameObject.Scene())
            {
                Object.Destroy(g);
            }
            loadedLevelName = levelName;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Quit");
        }
    }

    /// <summary>
    /// Kept in memory for the life of the process.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void Save()
        {
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    /// <summary>
    /// assets stands for the engine's asset folders. A path with nothing kept gets a blank
    /// GameObject placeholder, outside the scene, that the host may give the prefab's components.
    /// </summary>
    public static class Resources
    {
        public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (!assets.TryGetValue(path, out Object asset))
            {
                asset = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true);
                assets[path] = asset;
            }
            return asset;
        }
    }

    public static class Time
    {
        public static float deltaTime = 1f / 60f;
        public static float timeScale = 1f;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
