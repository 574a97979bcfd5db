// Stand-in for what only the host (the Unity player/editor) does, used by example/ and tests/,
// never by src/: step frames, run for some seconds, empty the scene, make prefab assets, read logs.
// Other stand-ins hook into the frame through the partial methods below, in their own files.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Host
    {
        // Every Debug line: "Log: msg", "Warning: msg", "Error: msg", + " (context name)".
        public static readonly List<string> Logs = new List<string>();
        // Debug also prints to the console while this is true.
        public static bool echo = true;
        // How many times Debug.Break asked to pause.
        public static int breaks;

        static partial void BeginFrameInput();
        static partial void StepPhysics();
        static partial void StepTweens();
        static partial void StepPackages();
        static partial void StepLayout();
        static partial void EndFrameInput();
        static partial void ResetWorld();
        static partial void ResetPlatform();
        static partial void ResetUi();
        static partial void ResetTweens();
        static partial void ResetPackages();

        // One frame of 1/60 s.
        public static void Step()
        {
            Time.Advance();
            try { BeginFrameInput(); } catch (Exception e) { Debug.LogException(e); }
            try { StepPhysics(); } catch (Exception e) { Debug.LogException(e); }
            Lifecycle.RunStarts();
            Lifecycle.Run("Update");
            Coroutine.ResumeAll(false);
            try { StepTweens(); } catch (Exception e) { Debug.LogException(e); }
            try { StepPackages(); } catch (Exception e) { Debug.LogException(e); }
            Lifecycle.Run("LateUpdate");
            try { StepLayout(); } catch (Exception e) { Debug.LogException(e); }
            Coroutine.ResumeAll(true);
            try { EndFrameInput(); } catch (Exception e) { Debug.LogException(e); }
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60.0); i > 0; i--)
            {
                Step();
            }
        }

        // An empty scene, time at zero and no logs, for the next test.
        public static void Reset()
        {
            Lifecycle.DestroyAll(true);
            Lifecycle.pendingStart.Clear();
            Coroutine.running.Clear();
            Time.Reset();
            ResetWorld();
            ResetPlatform();
            ResetUi();
            ResetTweens();
            ResetPackages();
            Logs.Clear();
            breaks = 0;
        }

        // A GameObject that is an asset, as a prefab is: it and what is parented under it get no
        // messages and are not found; Instantiate gives a live scene copy.
        public static GameObject NewPrefab(string name)
        {
            var prefab = new GameObject(name);
            prefab.asset = true;
            return prefab;
        }

        // Destroys every scene object (not prefab assets); SceneManager uses it.
        public static void DestroyAll()
        {
            Lifecycle.DestroyAll(false);
        }
    }
}
