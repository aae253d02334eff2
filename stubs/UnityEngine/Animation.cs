// A stand-in for the Unity engine: an animator that keeps its current state and parameters, and a
// sprite renderer's facing. entryState and lengths are set by the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public string entryState = "Idle";

        /// <summary>
        /// A state with a length goes back to the entry state when that time has passed.
        /// </summary>
        public readonly Dictionary<string, float> lengths = new Dictionary<string, float>();

        private string state;
        private float stateTime;
        private Dictionary<string, object> parameters;

        private string current => state ?? entryState;

        public void Play(string stateName)
        {
            if (stateName != current)
            {
                Console.WriteLine(gameObject.name + ": " + stateName);
                state = stateName;
                stateTime = Time.time;
            }
        }

        internal void Step()
        {
            if (lengths.TryGetValue(current, out float length) && Time.time + Time.EPSILON >= stateTime + length)
            {
                Play(entryState);
            }
        }

        public int GetLayerIndex(string layerName) => 0;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(current);

        public void SetFloat(string name, float value) => Set(name, value);
        public void SetBool(string name, bool value) => Set(name, value);
        public float GetFloat(string name) => parameters != null && parameters.TryGetValue(name, out object value) ? (float)value : 0;
        public bool GetBool(string name) => parameters != null && parameters.TryGetValue(name, out object value) && (bool)value;

        /// <summary>
        /// The parameters are made at first use, so that a copy of a prefab gets its own.
        /// </summary>
        private void Set(string name, object value)
        {
            parameters ??= new Dictionary<string, object>();
            parameters[name] = value;
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly string state;

        public AnimatorStateInfo(string state) { this.state = state; }

        public bool IsName(string name) => name == state;
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }
}
