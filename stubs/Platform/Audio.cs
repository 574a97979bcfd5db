// Stand-in for UnityEngine's AudioClip and AudioSource and UnityEngine.Audio's AudioMixer and
// AudioMixerGroup (Unity can't run here): no sound is made; a source "plays" for its clip's length
// at its pitch (in unscaled time, as audio ignores Time.timeScale), a mixer holds its groups and
// exposed float parameters.
using System;
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        public bool loop;
        public bool playOnAwake = true;
        public AudioMixerGroup outputAudioMixerGroup;

        [NonSerialized] bool playing;
        [NonSerialized] float startedAt;

        public bool isPlaying
        {
            get
            {
                return playing && clip != null
                    && (loop || Time.unscaledTime - startedAt < clip.length / Mathf.Abs(pitch));
            }
        }

        public void Play()
        {
            playing = clip != null;
            startedAt = Time.unscaledTime;
        }

        public void Stop()
        {
            playing = false;
        }

        void OnEnable()
        {
            if (playOnAwake)
            {
                Play();
            }
        }

        void OnDisable()
        {
            playing = false;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        internal readonly List<AudioMixerGroup> groups = new List<AudioMixerGroup>();
        internal readonly Dictionary<string, float> exposed = new Dictionary<string, float>();

        // Groups whose path ("Master/Music") contains subPath, in the order they were made.
        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            return groups.FindAll(g => g.path.Contains(subPath)).ToArray();
        }

        public bool GetFloat(string name, out float value)
        {
            return exposed.TryGetValue(name, out value);
        }

        public bool SetFloat(string name, float value)
        {
            if (!exposed.ContainsKey(name))
            {
                return false;
            }
            exposed[name] = value;
            return true;
        }
    }

    public class AudioMixerGroup : Object
    {
        internal string path;
    }
}
