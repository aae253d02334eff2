// A stand-in for the Unity engine: PlayerPrefs, kept in memory, and Resources.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public static bool HasKey(string key) => floats.ContainsKey(key);
        public static float GetFloat(string key) => floats.TryGetValue(key, out float value) ? value : 0;
        public static void SetFloat(string key, float value) => floats[key] = value;
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            return null;
        }
    }
}
