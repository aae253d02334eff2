// A stand-in for the Unity engine: PlayerPrefs, kept in a file, and Resources, which give the
// prefabs that the start registered.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static string file = "PlayerPrefs.txt";
        private static Dictionary<string, float> floats;

        /// <summary>
        /// The file that the prefs are read from at first use and that Application.Quit writes them
        /// to. Setting it reads them anew, as a new start of the game does.
        /// </summary>
        public static string path
        {
            get => file;
            set
            {
                file = value;
                floats = null;
            }
        }

        private static Dictionary<string, float> Floats
        {
            get
            {
                if (floats == null)
                {
                    floats = new Dictionary<string, float>();
                    foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                    {
                        string[] pair = line.Split('=');
                        floats[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
                    }
                }
                return floats;
            }
        }

        public static bool HasKey(string key) => Floats.ContainsKey(key);
        public static float GetFloat(string key) => Floats.TryGetValue(key, out float value) ? value : 0;
        public static void SetFloat(string key, float value) => Floats[key] = value;

        public static void Save()
        {
            File.WriteAllLines(file, Floats.Select(pair => pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture)));
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        public static Object Load(string path) => prefabs.TryGetValue(path, out Object prefab) ? prefab : null;

        /// <summary>
        /// Registers the prefab under the path, for the start: it leaves the scene and gets no
        /// messages.
        /// </summary>
        public static void Add(string path, GameObject prefab)
        {
            Engine.objects.Remove(prefab);
            prefabs[path] = prefab;
        }
    }
}
