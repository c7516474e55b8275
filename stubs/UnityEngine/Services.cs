// Stand-in for the Unity engine: time, input, GUI, screen, logging, levels and stored preferences.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime;
    }

    // Holds the characters typed this frame; the host fills it.
    public static class Input
    {
        public static string inputString = "";
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static string loadedLevelName;

        // The level is built at the end of the frame; the last call of a frame wins.
        public static void LoadLevel(string name)
        {
            Host.pendingLevel = name;
        }
    }

    // Kept in a plain text file in the working directory, one "key<tab>value" a line.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static readonly Dictionary<string, string> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out string value) ? value : "";
        }

        public static int GetInt(string key)
        {
            return int.TryParse(GetString(key), out int value) ? value : 0;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
            File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static void DeleteAll()
        {
            values.Clear();
            File.Delete(file);
        }
    }

    public class Texture : Object { }

    public class GUIStyle { }

    public class GUISkin : Object
    {
        public GUIStyle button = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static int depth;

        // True when this frame's mouse click lies in the Rect, in GUI pixels from the top left.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Vector3? click = Host.click;
            return click.HasValue && click.Value.x >= position.x && click.Value.x < position.x + position.width
                && click.Value.y >= position.y && click.Value.y < position.y + position.height;
        }
    }
}
