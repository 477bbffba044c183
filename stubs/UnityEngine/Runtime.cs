// Stand-in for Unity's runtime services (not Unity itself): time, input, screen, log, application
// and level loading, device info, saved preferences in memory, and resources as blank placeholders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public enum KeyCode
    {
        None,
        Escape,
    }

    /// <summary>The host presses a key for one frame (Engine.PressKey).</summary>
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.s_keyDown == key;
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
    }

    public static class Screen
    {
        public static int width = 480;
        public static int height = 320;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum RuntimePlatform
    {
        Android,
        IPhonePlayer,
    }

    public class AsyncOperation
    {
        internal string m_strLevel;
        public bool isDone;
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string loadedLevelName = string.Empty;

        public static void Quit()
        {
            Console.WriteLine("[Application] Quit");
        }

        /// <summary>The load happens at the end of the frame: the current scene is destroyed.</summary>
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            Engine.s_asyncLoad = new AsyncOperation { m_strLevel = levelName };
            return Engine.s_asyncLoad;
        }
    }

    public enum iPhoneGeneration
    {
        Unknown,
        iPad1Gen,
        iPad2Gen,
    }

    public static class iPhoneSettings
    {
        public static iPhoneGeneration generation = iPhoneGeneration.Unknown;
    }

    /// <summary>Saved preferences, kept in memory.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_dic = new Dictionary<string, object>();

        public static bool HasKey(string key)
        {
            return s_dic.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return s_dic.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            s_dic[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return s_dic.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            s_dic[key] = value;
        }

        public static void DeleteAll()
        {
            s_dic.Clear();
        }
    }

    /// <summary>
    /// Missing art is a blank placeholder: a Texture2D for Textures/..., and an empty prefab
    /// GameObject for anything else (the popup prefabs are not written).
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            if (path.StartsWith("Textures/"))
                return new Texture2D { name = path };
            return Engine.Prefab(path.Substring(path.LastIndexOf('/') + 1));
        }
    }
}
