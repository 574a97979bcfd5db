// Stand-in for UnityEngine's Time, Random and Debug (Unity can't run here): time advances only as
// Host.Step runs frames of 1/60 s; Debug writes to the console and to Host.Logs.
using System;

namespace UnityEngine
{
    public static class Time
    {
        internal const double Frame = 1.0 / 60.0;
        internal static double timeD, unscaledD;
        static float delta;
        static int frames;

        public static float timeScale = 1f;
        public static float time { get { return (float)timeD; } }
        public static float deltaTime { get { return delta; } }
        public static float unscaledTime { get { return (float)unscaledD; } }
        /// <summary>
        /// Reads the same frame-stepped clock as unscaledTime, unlike Unity, where
        /// realtimeSinceStartup is wall-clock time and also grows within a frame.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)unscaledD; } }
        public static int frameCount { get { return frames; } }

        internal static void Advance()
        {
            frames++;
            delta = (float)(Frame * timeScale);
            unscaledD += Frame;
            timeD += Frame * timeScale;
        }

        internal static void Reset()
        {
            timeD = unscaledD = 0;
            delta = 0f;
            frames = 0;
            timeScale = 1f;
        }
    }

    public sealed class Random
    {
        static System.Random rng = new System.Random();

        // The top is left out.
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive > minInclusive ? rng.Next(minInclusive, maxExclusive) : minInclusive;
        }
    }

    public static class Debug
    {
        public static void Log(object message, Object context = null)
        {
            Write("Log", message, context);
        }

        public static void LogWarning(object message, Object context = null)
        {
            Write("Warning", message, context);
        }

        public static void LogError(object message, Object context = null)
        {
            Write("Error", message, context);
        }

        public static void LogException(Exception exception, Object context = null)
        {
            Write("Error", exception.GetType().Name + ": " + exception.Message, context);
            if (Host.echo)
            {
                Console.WriteLine(exception.StackTrace);
            }
        }

        // Unity pauses the editor; the host has nothing to pause and counts it instead.
        public static void Break()
        {
            Host.breaks++;
        }

        static void Write(string kind, object message, Object context)
        {
            string line = string.Format("{0}: {1}", kind, message ?? "Null");
            if ((object)context != null)
            {
                line += string.Format(" ({0})", context.name);
            }
            Host.Logs.Add(line);
            if (Host.echo)
            {
                Console.WriteLine(line);
            }
        }
    }
}
