// A stand-in for the Unity engine: scene objects, their components, behaviours and coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Removes the object from the scene t seconds from now; with no delay it gets no more
        /// messages and is gone at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.destroyTime = Time.time + t;
            }
        }

        /// <summary>
        /// Copies the object with its components, their fields copied, into the scene at the position.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.transform.position = position;
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    copy.Add((Component)component.MemberwiseClone());
                }
            }
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject gameObject in Engine.objects)
            {
                T found = gameObject.live ? gameObject.GetComponent<T>() : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// There is one scene, so there is nothing to keep.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal float destroyTime = float.MaxValue;

        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        internal bool live => activeSelf && destroyTime > Time.time + Time.EPSILON;

        /// <summary>
        /// A behaviour added while the scene runs gets Awake and OnEnable at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Add(component);
            return component;
        }

        internal void Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (Engine.loaded && component is MonoBehaviour behaviour)
            {
                Engine.Wake(behaviour);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        /// <summary>
        /// There is no hierarchy: the object itself is searched.
        /// </summary>
        public T GetComponentInChildren<T>() => GetComponent<T>();

        /// <summary>
        /// Deactivating stops the coroutines of the object's behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value)
            {
                Engine.coroutines.ForEach(c => c.done |= c.owner.gameObject == this);
            }
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.live && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Enabling an awoken behaviour calls its OnEnable; Start follows before its next Update.
        /// </summary>
        public bool enabled
        {
            get => isEnabled;
            set
            {
                bool enabling = value && !isEnabled;
                isEnabled = value;
                if (enabling && awoken && this is MonoBehaviour behaviour)
                {
                    Engine.Send(behaviour, "OnEnable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine's first step at once; the frame resumes it when its wait is over.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        private float wakeTime;
        private int wakeFrame;
        internal bool endOfFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool due => !done && !endOfFrame && Engine.frame >= wakeFrame && Time.time + Time.EPSILON >= wakeTime;

        internal void Step()
        {
            done = !routine.MoveNext();
            endOfFrame = routine.Current is WaitForEndOfFrame;
            wakeTime = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            wakeFrame = Engine.frame + 1;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }
}
