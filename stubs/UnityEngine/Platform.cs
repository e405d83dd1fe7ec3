// Stand-in for Unity's platform, UI and audio types, not the engine's: only the members the scripts
// call. What Unity shows or sends out (logs, URLs, Android calls, sounds) is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    }

    // Kept in memory for the run
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static bool HasKey(string key) => ints.ContainsKey(key);
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        // Set by Quit; the player's loop ends on it
        public static bool hasQuit;
        public static void OpenURL(string url) => Debug.Log("URL: " + url);
        public static void Quit() => hasQuit = true;
    }

    // A stand-in device: prints each Java call with its arguments; a string result is the member's
    // name and an object result a new object named after it. Only the apps in installedPackages
    // have a launch intent; for any other the lookup answers null, as a device does.
    public class AndroidJavaObject : IDisposable
    {
        public static List<string> installedPackages = new List<string>();
        readonly string className;

        public AndroidJavaObject(string className, params object[] args) => this.className = className;

        public void Call(string methodName, params object[] args) => Call<object>(methodName, args);

        public T Call<T>(string methodName, params object[] args)
        {
            Debug.Log("Android: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
            if (methodName == "getLaunchIntentForPackage" && !installedPackages.Contains((string)args[0]))
                return default;
            return result<T>(methodName);
        }

        public T GetStatic<T>(string fieldName) => result<T>(fieldName);

        static T result<T>(string member) =>
            typeof(T) == typeof(string) ? (T)(object)member
            : typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(member) : default;

        public override string ToString() => className;
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    // A named blank placeholder
    public class Sprite : Object { }

    // A named silent placeholder
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Debug.Log("Sound: " + clip.name);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    // The player calls onClick when the button is clicked
    public class Button : Behaviour
    {
        public Action onClick;
    }
}
