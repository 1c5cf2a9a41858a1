// Stand-in for the Unity engine's runtime services (Unity cannot run here; not the real engine):
// Time, Input, Screen, GUI, Debug, Application and PlayerPrefs, with the members the game's
// scripts call. The screen is 1000x600 in landscape; PlayerPrefs live in a key=value text file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's seconds times timeScale.</summary>
        public static float deltaTime { get; internal set; }

        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        Escape,
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keyDown == key;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return Engine.keyUp == key;
        }
    }

    public enum ScreenOrientation
    {
        Portrait,
        LandscapeLeft,
    }

    public static class Screen
    {
        public static int width = 1000;
        public static int height = 600;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
    }

    /// <summary>A blank texture: there is no art here.</summary>
    public class Texture2D : Object
    {
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            fontSize = other.fontSize;
            normal.background = other.normal.background;
        }
    }

    public class GUISkin
    {
        public GUIStyle button = new GUIStyle();
    }

    /// <summary>Nothing is drawn; a button is pressed when this frame's touch lies in it.</summary>
    public static class GUI
    {
        public static GUISkin skin = new GUISkin();

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Engine.touch != null && position.Contains(Engine.touch.Item1, Engine.touch.Item2);
        }

        public static void DrawTexture(Rect position, Texture2D image)
        {
        }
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
        /// <summary>The scene loads after the current frame.</summary>
        public static void LoadLevel(string name)
        {
            Debug.Log("Loading scene " + name);
            Engine.LoadAfterFrame(name);
        }

        public static void LoadLevel(int index)
        {
            Debug.Log("Loading scene " + index);
            Engine.LoadAfterFrame(index);
        }

        public static void Quit()
        {
            Debug.Log("Application quits");
            Engine.Quit = true;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Opening URL " + url);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>The key=value text file the preferences are kept in.</summary>
        public static string FilePath = "PlayerPrefs.txt";

        static Dictionary<string, string> Read()
        {
            var prefs = new Dictionary<string, string>();
            if (File.Exists(FilePath))
            {
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0)
                    {
                        prefs[line.Substring(0, equals)] = line.Substring(equals + 1);
                    }
                }
            }
            return prefs;
        }

        public static bool HasKey(string key)
        {
            return Read().ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            string value;
            int number;
            return Read().TryGetValue(key, out value) && int.TryParse(value, out number) ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value.ToString();
            File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }
}
