// Stand-in for the Unity engine's application, level loading, screen and saved preferences (kept in memory).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate;

        // The level is loaded when the next frame starts.
        public static void LoadLevel(string name)
        {
            Host.pending = name;
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            LoadLevel(levelName);
            return Host.operation = new AsyncOperation();
        }

        public static void Quit()
        {
            Host.quit = true;
        }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }
}
