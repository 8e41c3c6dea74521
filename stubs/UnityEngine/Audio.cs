// Stand-in for the Unity engine: audio. There is no sound device: each clip that would be
// heard (not muted, and the listener's volume above 0 unless the source ignores it) prints
// one line naming it at the end of the frame it started in.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Component
    {
        static readonly List<AudioSource> startedThisFrame = new List<AudioSource>();
        public AudioClip clip;
        public bool mute;
        public bool ignoreListenerVolume;
        float startedAt = float.NegativeInfinity;

        public bool isPlaying => clip && Engine.clock - startedAt < clip.length;

        public void Play()
        {
            startedAt = Engine.clock;
            startedThisFrame.Add(this);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => new AudioSource { clip = clip }.Play();

        internal static void EndFrame()
        {
            foreach (AudioSource source in startedThisFrame)
                if (source.clip && !source.mute && (source.ignoreListenerVolume || AudioListener.volume > 0f))
                    Console.WriteLine("sound: " + source.clip.name);
            startedThisFrame.Clear();
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}
