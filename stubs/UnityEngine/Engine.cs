// Stand-in for the Unity engine, which can't be had here: time, screen, input, the build list,
// saved prefs and the log. The host sets what a device and the engine's loop would set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The host's frame step in seconds of game time at timeScale 1.</summary>
        public static float step = 0.02f;

        public static float timeScale = 1f;

        public static float deltaTime
        {
            get { return step * timeScale; }
        }
    }

    public static class Screen
    {
        public static int width = 1024;

        public static int height = 768;
    }

    public enum KeyCode
    {
        Space
    }

    public struct Touch
    {
        /// <summary>Screen pixels from the bottom left, as in Unity.</summary>
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];

        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static Vector3 acceleration;

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }
    }

    public static class Application
    {
        /// <summary>The host's build list: scene names by index.</summary>
        public static string[] levels = new string[0];

        public static int loadedLevel;

        /// <summary>The scene that LoadLevel asked for, which the host loads when the frame ends; -1 when none.</summary>
        public static int levelToLoad = -1;

        public static int targetFrameRate;

        public static bool isPlaying;

        public static bool isEditor;

        public static string loadedLevelName
        {
            get { return levels[loadedLevel]; }
        }

        public static int levelCount
        {
            get { return levels.Length; }
        }

        public static void LoadLevel(int index)
        {
            levelToLoad = index;
        }
    }

    /// <summary>Saved in PlayerPrefs.txt in the working folder, so that progress outlives a restart.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";

        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = File.Exists(file)
                        ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                }
                return prefs;
            }
        }

        public static int GetInt(string key)
        {
            int value;
            Prefs.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
            Save();
        }

        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
