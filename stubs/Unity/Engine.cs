// Stand-in for the Unity engine's object model and player loop (UnityEngine): game objects,
// components, messages, invokes, coroutines and scene loads, in memory, with no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// The original is cast to GameObject, so passing a component throws here, while Unity also
        /// clones components. The copy's scripts wait for the next Wake before Awake, while Unity
        /// runs Awake during Instantiate.
        /// </summary>
        public static Object Instantiate(Object original) => ((GameObject)original).Copy(null);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = ((GameObject)original).Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // Destroyed at the end of the frame.
        public static void Destroy(Object obj) => UnityPlayer.doomed.Add((GameObject)obj);

        /// <summary>
        /// Only game objects are accepted, here and by Destroy; Unity can also destroy a single
        /// component.
        /// </summary>
        public static void DestroyImmediate(Object obj)
        {
            GameObject go = (GameObject)obj;
            if (!go) return;
            go.transform.SetParent(null);
            go.Kill();
        }

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            UnityPlayer.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only sets the flag: no OnEnable or OnDisable is sent, and Awake waits for the next Wake,
        /// while Unity runs these as soon as the object is activated.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Calls the method of that name on each script of the object, whatever its access.
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                received |= UnityPlayer.Call(script, methodName, value);
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Matches the exact name only; Unity's Find also accepts a path separated by slashes.
        /// </summary>
        public static GameObject Find(string name) => UnityPlayer.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { activeSelf = activeSelf };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components.Skip(1))
                copy.components.Add(component.Clone(copy));
            foreach (Transform child in transform)
                child.gameObject.Copy(copy.transform);
            return copy;
        }

        internal void Kill()
        {
            destroyed = true;
            UnityPlayer.objects.Remove(this);
            foreach (Component component in components)
            {
                component.destroyed = true;
                if (component is MonoBehaviour script && script.awoken)
                    UnityPlayer.Call(script, "OnDestroy");
            }
            foreach (Transform child in transform)
                child.gameObject.Kill();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

        internal Component Clone(GameObject owner)
        {
            // The copy is shallow, so fields that point at objects inside the original hierarchy
            // still point there; Unity's Instantiate remaps such references to the matching
            // objects in the copy.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour script)
                script.awoken = script.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => UnityPlayer.Schedule(this, methodName, null, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => UnityPlayer.Schedule(this, methodName, null, time, repeatRate);
        public void CancelInvoke(string methodName) => UnityPlayer.waits.RemoveAll(w => w.target == this && w.method == methodName);

        // Runs to the first yield now; the rest resumes on later frames.
        public void StartCoroutine(IEnumerator routine) => UnityPlayer.Resume(this, routine);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Stand-in for the Unity player itself: scene builders by build index, frames and unloading.
    public static class UnityPlayer
    {
        internal class Wait
        {
            public MonoBehaviour target;
            public string method;
            public IEnumerator routine;
            public float repeat;
            public double due;
            public int frame;
        }

        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly List<Wait> waits = new List<Wait>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static int frame;

        // A prefab lives outside the loaded scene: Find, frames and scene loads leave it alone.
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform)
                Prefab(child.gameObject);
            return go;
        }

        /// <summary>
        /// Unloads and builds the scene right away, inside the calling method, while Unity's
        /// SceneManager.LoadScene completes on the next frame.
        /// </summary>
        public static void LoadScene(int index)
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
                Object.DestroyImmediate(go);
            scenes[index]();
            Debug.Log("Scene " + index + " loaded");
            Wake();
        }

        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = Time.unscaledDeltaTime = seconds;
            Time.now += seconds;
            Wake();
            foreach (MonoBehaviour script in Scripts())
                if (Runs(script) && !script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            foreach (MonoBehaviour script in Scripts())
                if (Runs(script) && script.started)
                    Call(script, "Update");
            foreach (Wait wait in waits.ToList())
                if (wait.frame < frame && wait.due <= Time.now + 1e-4 && waits.Remove(wait) && wait.target)
                {
                    if (wait.routine != null)
                        Resume(wait.target, wait.routine);
                    else
                        Call(wait.target, wait.method);
                    if (wait.repeat >= 0)
                    {
                        // Repeats keep their cadence from the due time, not from this frame.
                        wait.due += wait.repeat;
                        wait.frame = frame;
                        waits.Add(wait);
                    }
                }
            foreach (GameObject go in doomed.ToList())
                Object.DestroyImmediate(go);
            doomed.Clear();
        }

        // Unloads everything, kept objects too, and forgets the saved settings and the time.
        public static void Unload()
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList())
                Object.DestroyImmediate(go);
            waits.Clear();
            doomed.Clear();
            PlayerPrefs.values.Clear();
            Time.now = 0;
        }

        /// <summary>
        /// Awake runs only here, on a scene load or at the start of a frame; Unity runs it as soon
        /// as an active object gets the script, is instantiated or is activated.
        /// </summary>
        internal static void Wake()
        {
            foreach (MonoBehaviour script in Scripts())
                if (script && !script.awoken && script.gameObject.activeInHierarchy)
                {
                    script.awoken = true;
                    Call(script, "Awake");
                }
        }

        static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        static bool Runs(MonoBehaviour script) => script && script.enabled && script.gameObject.activeInHierarchy;

        internal static void Schedule(MonoBehaviour target, string method, IEnumerator routine, float delay, float repeat) =>
            waits.Add(new Wait { target = target, method = method, routine = routine, repeat = repeat, due = Time.now + delay, frame = frame });

        internal static void Resume(MonoBehaviour target, IEnumerator routine)
        {
            if (routine.MoveNext())
                Schedule(target, null, routine, routine.Current is WaitForSeconds wait ? wait.seconds : 0, -1);
        }

        internal static bool Call(MonoBehaviour script, string name, object value = null)
        {
            MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return false;
            ParameterInfo[] parameters = method.GetParameters();
            object[] args = parameters.Length == 0 ? null
                : new[] { parameters[0].ParameterType == typeof(string) ? value?.ToString() : value };
            method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }
    }
}
