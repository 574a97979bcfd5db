// Stand-in for the Koreographer package (SonicBloom.Koreo), which can't be had here: scripts register
// callbacks by event id; the host loads a track of timed marks (Host.LoadKoreography) and each mark
// fires its id's callbacks once play time (game time since the load) passes it.
using System.Collections.Generic;
using UnityEngine;

namespace SonicBloom.Koreo
{
    public delegate void KoreographyEventCallback(KoreographyEvent koreoEvent);

    /// <summary>One timed mark of the loaded track.</summary>
    public class KoreographyEvent
    {
        internal float time;
        internal string eventId;
    }

    public class Koreographer
    {
        static Koreographer instance;

        readonly Dictionary<string, List<KoreographyEventCallback>> callbacks = new Dictionary<string, List<KoreographyEventCallback>>();
        readonly List<KoreographyEvent> track = new List<KoreographyEvent>();
        int next;
        float playTime;

        public static Koreographer Instance
        {
            get { return instance ??= new Koreographer(); }
        }

        public void RegisterForEvents(string eventId, KoreographyEventCallback callback)
        {
            if (!callbacks.TryGetValue(eventId, out List<KoreographyEventCallback> list))
            {
                callbacks[eventId] = list = new List<KoreographyEventCallback>();
            }
            list.Add(callback);
        }

        public void UnregisterForEvents(string eventId, KoreographyEventCallback callback)
        {
            if (callbacks.TryGetValue(eventId, out List<KoreographyEventCallback> list))
            {
                list.Remove(callback);
            }
        }

        // Host only (through Host.LoadKoreography): replaces the track and restarts play time.
        internal void Load((float time, string eventId)[] marks)
        {
            track.Clear();
            foreach ((float time, string eventId) in marks)
            {
                track.Add(new KoreographyEvent { time = time, eventId = eventId });
            }
            track.Sort((a, b) => a.time.CompareTo(b.time));
            next = 0;
            playTime = 0f;
        }

        internal void Step(float deltaTime)
        {
            if (next >= track.Count)
            {
                return;
            }
            playTime += deltaTime;
            while (next < track.Count && track[next].time <= playTime + 0.0001f)
            {
                KoreographyEvent mark = track[next++];
                if (callbacks.TryGetValue(mark.eventId, out List<KoreographyEventCallback> list))
                {
                    foreach (KoreographyEventCallback callback in list.ToArray())
                    {
                        try
                        {
                            callback(mark);
                        }
                        catch (System.Exception e)
                        {
                            Debug.LogException(e);
                        }
                    }
                }
            }
        }

        internal static void Reset()
        {
            instance = null;
        }
    }
}
