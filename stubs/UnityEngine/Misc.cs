// Part of the stand-in for the Unity engine: Debug, Application, Screen, Random and small enums.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        static readonly bool verbose = Environment.GetEnvironmentVariable("ENGINE_LOG") == "1";
        /// <summary>
        /// Log prints, to standard error, only when the ENGINE_LOG environment variable is "1",
        /// unlike Unity, which always logs.
        /// </summary>
        public static void Log(object message) { if (verbose) Console.Error.WriteLine("[Log] " + (message ?? "Null")); }
        public static void LogWarning(object message) => Console.Error.WriteLine("[Warning] " + (message ?? "Null"));
        public static void LogError(object message) => Console.Error.WriteLine("[Error] " + (message ?? "Null"));
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        public static bool isQuitting { get; private set; }
        public static void Quit() => isQuitting = true;
        /// <summary>
        /// Always reports a local network connection, unlike Unity, which reports the device's
        /// current state.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string loadedLevelName { get; set; } = "";
        public static string persistentDataPath
        {
            get
            {
                var p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Directory.GetCurrentDirectory(), "save");
                Directory.CreateDirectory(p);
                return p;
            }
        }
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
        internal static string Print() => UI.ScreenPrinter.Print();
    }

    public static class Random
    {
        static System.Random rng = new System.Random(0);
        public static void InitState(int seed) => rng = new System.Random(seed);
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
        public static float value => (float)rng.NextDouble();
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
