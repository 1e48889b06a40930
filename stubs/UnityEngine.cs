// Stand-in for the Unity engine's object model and life cycle (Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour, coroutines, SendMessage, Time, Debug, PlayerPrefs, Resources,
// Application): plain, written from what the game's scripts call. Host holds the host's controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool IsDestroyed => destroyed;
        public static implicit operator bool(Object obj) => obj != null && !obj.IsDestroyed;

        /// <summary>
        /// Destroy acts at once here and casts its argument to GameObject, so passing a component
        /// throws; Unity destroys at the end of the frame and can remove a single component.
        /// </summary>
        public static void Destroy(Object obj) => ((GameObject)obj).Kill();
        public static void Destroy(Object obj, float t) => Host.timed.Add(((GameObject)obj, Time.now + t));
        /// <summary>
        /// This casts to GameObject, so passing a component throws here; Unity accepts a component
        /// and keeps its object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;

        public static T FindObjectOfType<T>() where T : Component
        {
            foreach (GameObject go in GameObject.all)
                if (go.activeInHierarchy && go.GetComponent<T>() is T found)
                    return found;
            return null;
        }

        public static GameObject Instantiate(GameObject original) => Instantiate(original, original.transform.position, original.transform.localRotation, null);

        // Copies the object with its children and components; fields that point inside the original
        // point at the copy. It wakes once placed.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, map);
            foreach (Object c in map.Values)
                for (Type t = c.GetType(); c is Component && t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object inCopy))
                            f.SetValue(c, inCopy);
            copy.name += "(Clone)";
            copy.transform.SetParent(parent);
            copy.transform.position = position;
            copy.transform.localRotation = rotation;
            copy.isPrefab = false;
            copy.Refresh();
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf, isPrefab = true };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
                if (!(c is Transform))
                {
                    var k = (Component)c.MemberwiseClone();
                    k.gameObject = copy;
                    if (k is MonoBehaviour b)
                        b.awoken = b.onEnabled = b.started = false;
                    copy.components.Add(k);
                    map[c] = k;
                }
            foreach (Transform child in original.transform.children)
            {
                GameObject c = Copy(child.gameObject, map);
                c.isPrefab = false;
                c.transform.parent = copy.transform;
                copy.transform.children.Add(c.transform);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool keep;
        // A prefab (see Host.Prefab) stays out of the scene; only its copies live.
        internal bool isPrefab;

        public Transform transform;
        public string tag = "Untagged";
        public bool activeSelf = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && !isPrefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Refresh();
        }

        /// <summary>
        /// This compares the plain name only, so a path with slashes never matches; Unity's
        /// GameObject.Find accepts hierarchy paths.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in all)
                if (go.name == name && go.activeInHierarchy)
                    return go;
            return null;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return null;
        }

        public T[] GetComponents<T>() where T : Component => components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();

        // Awake and OnEnable run at once on an active object, else when it is first activated.
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Refresh();
            return c;
        }

        /// <summary>
        /// With no receiver this only prints a line, where Unity logs an error by default.
        /// </summary>
        public void SendMessage(string methodName) => Send(methodName, new object[0]);
        public void SendMessage(string methodName, object value) => Send(methodName, new[] { value });

        void Send(string methodName, object[] args)
        {
            if (!Deliver(methodName, args))
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        internal bool Deliver(string methodName, object[] args)
        {
            bool found = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b)
                    found |= b.Call(methodName, args);
            return found;
        }

        // Brings the life cycle of this object and its children in line with their state: Awake and
        // OnEnable once live, OnDisable once no longer.
        internal void Refresh()
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b)
                {
                    bool live = activeInHierarchy;
                    if (live && !b.awoken)
                    {
                        b.awoken = true;
                        b.Call("Awake", new object[0]);
                    }
                    if (live && b.enabled && !b.onEnabled)
                    {
                        b.onEnabled = true;
                        b.Call("OnEnable", new object[0]);
                    }
                    if (!live && b.onEnabled)
                    {
                        b.onEnabled = false;
                        b.Call("OnDisable", new object[0]);
                    }
                }
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Refresh();
        }

        internal void Kill()
        {
            if (destroyed) return;
            destroyed = true;
            Refresh();
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Kill();
            transform.parent?.children.Remove(transform);
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal override bool IsDestroyed => destroyed || gameObject.destroyed;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; internal set; }
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>
        /// The world position here is the parent's position plus the local one and ignores the
        /// parent's rotation and scale, which Unity applies.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 up
        {
            get => localRotation * Vector3.up;
            set => localRotation = Quaternion.Euler(0, 0, (float)(Math.Atan2(-value.x, value.y) * 180 / Math.PI));
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// This looks only at direct children by name; Unity's Transform.Find also accepts a path
        /// through nested children.
        /// </summary>
        public Transform Find(string n) => children.Find(t => t.gameObject.name == n);
        public void Translate(float x, float y, float z) => position += localRotation * new Vector3(x, y, z);

        // Keeps the world position, as Unity does by default.
        public void SetParent(Transform p)
        {
            Vector3 at = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = at;
            gameObject.Refresh();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled here calls neither OnEnable nor OnDisable, which Unity calls at once;
        /// only a later Refresh of the object can call them.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        // Calls a method of this name, private too; an IEnumerator method starts as a coroutine.
        internal bool Call(string methodName, object[] args)
        {
            var key = (GetType(), methodName, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = Array.Find(GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic),
                    x => x.Name == methodName && x.GetParameters().Length == args.Length);
            if (m == null) return false;
            if (m.Invoke(this, args) is IEnumerator routine)
                StartCoroutine(routine);
            return true;
        }

        /// <summary>
        /// This returns no Coroutine handle, unlike Unity's StartCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Host.Resume(new Host.Routine { owner = this, body = routine });
        public void StartCoroutine(string methodName, object value) => Call(methodName, new[] { value });
        public static void print(object message) => Debug.Log(message);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime;
        internal static double now;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values = new Dictionary<string, object>();
        /// <summary>
        /// Values live only in memory here and are gone when the program ends; Unity saves
        /// PlayerPrefs to disk.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) ? (int)v : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) ? (string)v : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
        /// <summary>
        /// This finds only objects registered through Host.Prefab, not assets from Resources
        /// folders as Unity does.
        /// </summary>
        public static Object Load(string path) => assets.TryGetValue(path, out Object asset) ? asset : null;
    }

    public static class Application
    {
        /// <summary>
        /// This is a fixed value here, where Unity reports the built app's identifier.
        /// </summary>
        public static string identifier = "com.example.game";
        /// <summary>
        /// This only logs the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    // The host's controls: the frame step, the pointer, prefabs, and a fresh start.
    public static class Host
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double wakeAt; public int frame; }
        static List<Routine> routines = new List<Routine>();
        internal static List<(GameObject, double)> timed = new List<(GameObject, double)>();
        static int frame;
        static GameObject pressed;

        // One frame: Start, the mouse messages, Update, coroutines, tweens, physics, then timed destroys.
        public static void Step(float deltaTime = 0.02f)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.now += deltaTime;
            var behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.all.ToArray())
                behaviours.AddRange(go.GetComponents<MonoBehaviour>());
            foreach (MonoBehaviour b in behaviours)
                if (Live(b) && !b.started)
                {
                    b.started = true;
                    b.Call("Start", new object[0]);
                }
            Mouse();
            foreach (MonoBehaviour b in behaviours)
                if (Live(b) && b.started)
                    b.Call("Update", new object[0]);
            foreach (Routine r in routines.ToArray())
                if (!r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if (r.frame < frame && Time.now >= r.wakeAt)
                {
                    routines.Remove(r);
                    Resume(r);
                }
            DG.Tweening.Tween.StepAll(deltaTime);
            Physics.Step(deltaTime);
            foreach (var (go, at) in timed.ToArray())
                if (Time.now >= at)
                {
                    timed.Remove((go, at));
                    go.Kill();
                }
            Input.wasHeld = Input.held;
        }

        // Steps frames of 0.02 s for about that many seconds.
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
                Step();
        }

        // Sets the pointer in screen pixels and whether the primary button is held.
        public static void Pointer(Vector3 screen, bool held)
        {
            Input.mousePosition = screen;
            Input.held = held;
        }

        // Takes a new object out of the scene as a prefab, optionally under a Resources name; add its
        // components after this call.
        public static GameObject Prefab(GameObject go, string resourceName = null)
        {
            go.isPrefab = true;
            if (resourceName != null)
                Resources.assets[resourceName] = go;
            return go;
        }

        // Destroys everything and forgets all engine state, as a new start of the program.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray())
                go.Kill();
            routines.Clear();
            timed.Clear();
            DG.Tweening.Tween.running.Clear();
            Resources.assets.Clear();
            PlayerPrefs.values.Clear();
            Input.mousePosition = Input.acceleration = Vector3.zero;
            Input.held = Input.wasHeld = false;
            pressed = null;
            Physics.touching.Clear();
            Time.now = 0;
            SceneManagement.SceneManager.LoadScene("");
        }

        static bool Live(MonoBehaviour b) => b.enabled && b.awoken && b.gameObject.activeInHierarchy;

        internal static void Resume(Routine r)
        {
            if (!r.body.MoveNext()) return;
            r.frame = frame;
            r.wakeAt = r.body.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
            routines.Add(r);
        }

        // OnMouseDown, OnMouseDrag and OnMouseUp go to the object whose collider was pressed.
        static void Mouse()
        {
            var none = new object[0];
            if (Input.GetMouseButtonDown(0))
            {
                pressed = Physics.Pick(Camera.main.ScreenPointToRay(Input.mousePosition), false, float.MaxValue)?.gameObject;
                pressed?.Deliver("OnMouseDown", none);
            }
            else if (Input.held && pressed)
                pressed.Deliver("OnMouseDrag", none);
            if (Input.GetMouseButtonUp(0) && pressed)
            {
                pressed.Deliver("OnMouseUp", none);
                pressed = null;
            }
        }
    }
}
