// Stands in for the Unity engine: prefs, input, the application, the log, textures and the Android
// bridge. The host plays the device: it sets the input, the data folder and reads what was opened.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine
{
    /// <summary>Kept in memory; an unset key reads 0 or "".</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return prefs.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static string GetString(string key)
        {
            return prefs.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }

        public static void DeleteAll()
        {
            prefs.Clear();
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        /// <summary>The tilt, set by the host.</summary>
        public static Vector3 acceleration;
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>Not Unity's: the host presses a key, which the next frame alone sees.</summary>
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        internal static void BeginFrame()
        {
            down.UnionWith(pressed);
            pressed.Clear();
        }

        internal static void EndFrame()
        {
            down.Clear();
        }
    }

    /// <summary>No browser and no process to end: what was asked is written out and kept for the host.</summary>
    public static class Application
    {
        /// <summary>Set by the host.</summary>
        public static string persistentDataPath;
        /// <summary>False: the host stands in for the Android player.</summary>
        public static bool isEditor => false;
        public static readonly List<string> openedURLs = new List<string>();
        public static event Action quitting;

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
            openedURLs.Add(url);
        }

        public static void Quit()
        {
            Console.WriteLine("Quit");
            quitting?.Invoke();
        }
    }

    /// <summary>The player's log, not the screen: standard error.</summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public enum TextureFormat
    {
        RGB24 = 3
    }

    /// <summary>RGB pixels; with no renderer, ReadPixels leaves them blank.</summary>
    public class Texture2D : Object
    {
        readonly int width;
        readonly int height;
        readonly byte[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            using MemoryStream png = new MemoryStream();
            new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, png);
            return png.ToArray();
        }
    }

    /// <summary>
    /// Stands in for the Android device: a static field reads as its full name, an object keeps the
    /// calls made on it, and the activity's startActivity writes the intent out.
    /// </summary>
    public class AndroidJavaObject
    {
        readonly string className;
        public readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        /// <summary>Gives the object itself back, as the intent's builder methods do.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            calls.Add(methodName + "(" + string.Join(", ", args) + ")");
            if (className == "com.unity3d.player.UnityPlayer.currentActivity" && methodName == "startActivity")
            {
                Console.WriteLine("startActivity " + args[0]);
            }
        }

        /// <summary>A new object named for the call, as Uri.parse gives the parsed Uri.</summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)(object)new AndroidJavaObject(className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public T GetStatic<T>(string fieldName)
        {
            string full = className + "." + fieldName;
            return typeof(T) == typeof(string) ? (T)(object)full : (T)(object)new AndroidJavaObject(full);
        }

        public override string ToString()
        {
            return string.Join(" ", calls.Prepend(className));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
