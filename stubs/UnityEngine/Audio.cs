// A stand-in for the Unity engine: sound sources that print what they play, and blank clips.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool loop;

        public void Play()
        {
            Console.WriteLine("sound: " + clip?.name + " volume " + volume.ToString("0.###", CultureInfo.InvariantCulture));
        }
    }
}
