// Stand-in for the game engine (UnityEngine): objects, components, messages, coroutines, frames and
// scene loading, driven by a host through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// A component keeps its own name here, which the engine never sets. In Unity,
        /// Component.name reads and writes its GameObject's name.
        /// </summary>
        public string name;
        [NonSerialized] internal bool destroyed;

        internal virtual bool Alive { get { return !destroyed; } }
        static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && o.Alive; }

        /// <summary>A destroyed object counts as null, as in the engine.</summary>
        public static implicit operator bool(Object o) { return IsAlive(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (!IsAlive(a) || !IsAlive(b)) return IsAlive(a) == IsAlive(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Copy(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Copy(original, position, rotation);
        }

        /// <summary>The object goes at the end of the frame.</summary>
        public static void Destroy(Object obj) { if (IsAlive(obj)) Engine.pendingDestroy.Add(obj); }

        /// <summary>
        /// For a child object this stub keeps its whole root. Unity applies DontDestroyOnLoad only
        /// to root objects and warns otherwise.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject g = obj as GameObject ?? ((Component)obj).gameObject;
            g.Root.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Live().SelectMany(g => g.components).OfType<T>().FirstOrDefault(c => c.Alive);
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            Object[] found = Engine.Live().SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToArray();
            Object[] typed = (Object[])Array.CreateInstance(type, found.Length);
            Array.Copy(found, typed, found.Length);
            return typed;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag here. Unity throws when setting a tag that is not
        /// defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        [NonSerialized] internal bool prefab, kept;
        internal List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = (Transform)Attach(new Transform());
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        internal GameObject Root { get { return transform.parent == null ? this : transform.parent.gameObject.Root; } }
        internal bool InPrefab { get { return Root.prefab; } }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToArray())
                foreach (GameObject g in child.gameObject.Tree()) yield return g;
        }

        internal Component Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
            if (c is MonoBehaviour) Engine.behaviours.Add((MonoBehaviour)c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            Component c = Attach((Component)Activator.CreateInstance(typeof(T)));
            Engine.Wake(c);
            return (T)c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return Tree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!Engine.loading && !destroyed && !InPrefab && was != activeInHierarchy) Engine.Activate(this, value);
        }

        /// <summary>
        /// A message that no component answers is silently ignored here. Unity's SendMessage
        /// defaults to RequireReceiver and logs an error in that case.
        /// </summary>
        public void SendMessage(string methodName) { Engine.Send(this, methodName, null); }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            bool received = false;
            foreach (GameObject g in Tree().Where(g => g.activeInHierarchy)) received |= Engine.Send(g, methodName, null);
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("No receiver for " + methodName);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag simply gives null here, while Unity throws for it.
            return Engine.Live().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        internal override bool Alive { get { return !destroyed && (ReferenceEquals(owner, null) || owner.Alive); } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
            set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Changing enabled only sets this field; OnEnable and OnDisable are not called, unlike in
        /// Unity. Running still checks it, so Update stops.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        internal bool Running { get { return awoken && enabled && Alive && owner.activeInHierarchy && !owner.InPrefab; } }

        public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine, null); }

        public void StartCoroutine(string methodName)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            Engine.StartRoutine(this, (IEnumerator)m.Invoke(this, null), methodName);
        }

        /// <summary>Stops only the coroutines that were started by this name.</summary>
        public void StopCoroutine(string methodName)
        {
            foreach (Engine.Routine r in Engine.routines.Where(r => r.owner == this && r.name == methodName)) r.done = true;
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class HideInInspector : Attribute { }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The host's side of the engine: it registers scenes, loads the first one, marks prefabs and
    /// steps frames.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Object> pendingDestroy = new List<Object>();
        internal static List<Routine> routines = new List<Routine>();
        internal static bool loading;
        internal static string pendingLevel;
        static List<Component> pendingWake = new List<Component>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int frame;

        /// <summary>The labels that OnGUI drew in the last frame.</summary>
        public static List<string> Labels = new List<string>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string name;
            public float wakeTime;
            public int frame;
            public bool done;
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(g => g.activeInHierarchy && !g.InPrefab); }

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        /// <summary>
        /// Destroys every object not kept by DontDestroyOnLoad and builds the scene; what the builder
        /// made then gets Awake and OnEnable, in creation order.
        /// </summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.Root.kept) DestroyNow(g);
            Application.loadedLevelName = name;
            loading = true;
            try { scenes[name](); }
            finally { loading = false; }
            Component[] woken = pendingWake.ToArray();
            pendingWake.Clear();
            foreach (Component c in woken)
                if (c.Alive && c.gameObject.activeInHierarchy && !c.gameObject.InPrefab) Activate(c, true);
        }

        /// <summary>A prefab gets no messages and no physics, and no Find call sees it.</summary>
        public static void MakePrefab(GameObject g) { g.prefab = true; }

        /// <summary>Destroys everything, kept objects too, and sets time, input and gravity back.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) DestroyNow(g);
            routines.Clear();
            pendingDestroy.Clear();
            pendingLevel = null;
            Time.time = Time.realtimeSinceStartup = 0;
            Time.timeScale = 1;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            Input.Clear();
            PlayerPrefs.values.Clear();
        }

        /// <summary>One frame: Start, physics, Update, coroutines, OnGUI, destroys, then a level load.</summary>
        public static void Step(float dt)
        {
            frame++;
            Time.realtimeSinceStartup += dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            for (bool any = true; any; )
            {
                any = false;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (!mb.started && mb.Running)
                    {
                        mb.started = any = true;
                        Call(mb, "Start", null);
                    }
            }
            Physics.Simulate(Time.deltaTime);
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && mb.Running) Call(mb, "Update", null);
            foreach (Routine r in routines.ToArray())
            {
                // Here a coroutine ends as soon as its owner is disabled. In Unity, setting
                // enabled to false leaves coroutines running; only deactivating or destroying the
                // object stops them.
                if (r.done || !r.owner.Running) r.done = true;
                else if (r.frame != frame && Time.time >= r.wakeTime) Advance(r);
            }
            routines.RemoveAll(r => r.done);
            Labels.Clear();
            // OnGUI runs once per frame here. Unity calls it once per GUI event, so at least twice
            // a frame.
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && mb.Running) Call(mb, "OnGUI", null);
            while (pendingDestroy.Count > 0)
            {
                Object[] gone = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in gone)
                {
                    if (o is GameObject) DestroyNow((GameObject)o);
                    else DestroyComponent((Component)o);
                }
            }
            Input.EndFrame();
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LoadScene(level);
            }
        }

        internal static void Wake(Component c)
        {
            if (loading) pendingWake.Add(c);
            else if (c.gameObject.activeInHierarchy && !c.gameObject.InPrefab) Activate(c, true);
        }

        /// <summary>Awake on first activation, then OnEnable; OnDisable on deactivation.</summary>
        internal static void Activate(Component c, bool active)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            if (active && !mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
            if (mb.awoken && mb.enabled) Call(mb, active ? "OnEnable" : "OnDisable", null);
        }

        internal static void Activate(GameObject g, bool active)
        {
            foreach (Component c in g.components.ToArray()) Activate(c, active);
            foreach (Transform child in g.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activate(child.gameObject, active);
        }

        static void DestroyNow(GameObject g)
        {
            if (g.destroyed) return;
            if (g.activeInHierarchy && !g.InPrefab) Activate(g, false);
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            foreach (GameObject d in g.Tree().ToArray())
            {
                foreach (MonoBehaviour mb in d.components.OfType<MonoBehaviour>().Where(m => m.awoken)) Call(mb, "OnDestroy", null);
                d.destroyed = true;
                objects.Remove(d);
                foreach (Component c in d.components) if (c is MonoBehaviour) behaviours.Remove((MonoBehaviour)c);
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c.gameObject.activeInHierarchy) Activate(c, false);
            if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call((MonoBehaviour)c, "OnDestroy", null);
            c.destroyed = true;
            c.gameObject.components.Remove(c);
            if (c is MonoBehaviour) behaviours.Remove((MonoBehaviour)c);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[key] = found;
        }

        /// <summary>Calls a message by name, with its one parameter if it takes one.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return false;
            try { m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            return true;
        }

        internal static bool Send(GameObject g, string name, object arg)
        {
            bool received = false;
            foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                if (mb.awoken && mb.Alive) received |= Call(mb, name, arg);
            return received;
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
        {
            Routine r = new Routine { owner = owner, body = body, name = name };
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            r.frame = frame;
            try
            {
                if (!r.body.MoveNext()) r.done = true;
                else
                {
                    WaitForSeconds wait = r.body.Current as WaitForSeconds;
                    r.wakeTime = wait == null ? 0 : Time.time + wait.seconds;
                }
            }
            catch (Exception e)
            {
                r.done = true;
                Debug.LogError(e);
            }
        }

        /// <summary>
        /// Copies an object with its children and every component's fields; references to the
        /// original's own parts point at the copy's parts.
        /// </summary>
        internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = Clone(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            if (position.HasValue) root.transform.position = position.Value;
            if (rotation.HasValue) root.transform.rotation = rotation.Value;
            foreach (GameObject g in root.Tree().ToArray())
                foreach (Component c in g.components.ToArray()) Wake(c);
            return map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the original's name; Unity appends "(Clone)".
            GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            foreach (Component c in source.components)
                map[c] = c is Transform ? copy.transform : copy.Attach((Component)Activator.CreateInstance(c.GetType()));
            if (parent != null) copy.transform.parent = parent;
            foreach (Transform child in source.transform.children) Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every instance field is copied here, private and non-serializable ones
                    // included. Lists that are not of engine objects, and other plain references,
                    // stay shared with the original. Unity copies only serialized fields and
                    // duplicates their data.
                    if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    object value = f.GetValue(from);
                    Object o = value as Object;
                    IList list = value as IList;
                    if (o != null && map.ContainsKey(o)) value = map[o];
                    else if (list != null && !f.FieldType.IsArray && f.FieldType.IsGenericType
                        && typeof(Object).IsAssignableFrom(f.FieldType.GetGenericArguments()[0]))
                    {
                        IList copy = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (object item in list) copy.Add(item is Object && map.ContainsKey((Object)item) ? map[(Object)item] : item);
                        value = copy;
                    }
                    f.SetValue(to, value);
                }
        }
    }
}
