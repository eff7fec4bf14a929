// Stand-in for the Unity engine, not the engine itself: the objects, components and player loop that
// the game's scripts and the start call, written for this project. Engine is the host's side: the
// start builds scenes through SceneBuilder and runs frames with Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static TextWriter Out = Console.Out;
        /// <summary>Builds the scene of an index in code and returns its name.</summary>
        public static Func<int, string> SceneBuilder;
        public static bool QuitRequested;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        internal static bool loading;
        internal static int loadedLevel;
        static int pendingLevel = -1;
        internal static int frameCount;
        internal static double time;

        public static void Print(string line) => Out.WriteLine(line);

        public static IEnumerable<GameObject> Objects => objects.ToArray();

        /// <summary>Takes an object tree out of the scene: it stays as a prefab that Instantiate copies.</summary>
        public static void Prefab(GameObject go)
        {
            foreach (var t in go.transform.Subtree())
            {
                t.gameObject.inScene = false;
                objects.Remove(t.gameObject);
            }
        }

        public static void Touch(TouchPhase phase, Vector2 position) { Input.touching = true; Input.phase = phase; Input.position = position; }
        public static void Key(KeyCode key) => Input.keysDown.Add(key);

        /// <summary>Drops the current scene and builds the one of that index anew.</summary>
        public static void LoadScene(int index)
        {
            Unload();
            loadedLevel = index;
            loading = true;
            string name = SceneBuilder(index);
            loading = false;
            Print("scene " + index + " " + name);
            foreach (var go in objects.ToArray())
                Refresh(go, false);
        }

        public static void Unload()
        {
            loading = true;
            foreach (var go in objects.ToArray())
                foreach (var c in go.components.ToArray())
                    if (c is Behaviour b) Disable(b);
            objects.Clear();
            routines.Clear();
            invocations.Clear();
            pendingLevel = -1;
            loading = false;
        }

        internal static void RequestLoad(int index) => pendingLevel = index;

        /// <summary>One frame of the player loop: Start, Update, invokes, coroutines, end of frame.</summary>
        public static void Frame()
        {
            frameCount++;
            time += Time.deltaTime;
            var snapshot = objects.ToArray();
            foreach (var go in snapshot)
                foreach (var b in Live(go))
                    if (!b.started) { b.started = true; Send(b, "Start"); }
            foreach (var go in snapshot)
                foreach (var b in Live(go))
                    if (b.started) Send(b, "Update");
            foreach (var inv in invocations.ToArray())
            {
                if (inv.at > time + 1e-9) continue;
                invocations.Remove(inv);
                if (!inv.owner.destroyed) Call(inv.owner, inv.method);
            }
            Resume(false);
            Resume(true);
            Input.keysDown.Clear();
            if (Input.touching && (Input.phase == TouchPhase.Ended || Input.phase == TouchPhase.Canceled)) Input.touching = false;
            else if (Input.touching) Input.phase = TouchPhase.Stationary;
            if (pendingLevel >= 0) LoadScene(pendingLevel);
        }

        static IEnumerable<MonoBehaviour> Live(GameObject go)
        {
            if (go.destroyed || !go.activeInHierarchy) yield break;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour b && b.live && !go.destroyed && go.activeInHierarchy) yield return b;
        }

        /// <summary>Runs Awake, OnEnable and OnDisable on the behaviours of an object (and its
        /// children) whose active state has changed.</summary>
        internal static void Refresh(GameObject root, bool subtree = true)
        {
            if (loading || !root.inScene) return;
            IEnumerable<Transform> all = subtree ? root.transform.Subtree() : new[] { root.transform };
            foreach (var t in all)
            {
                var go = t.gameObject;
                foreach (var c in go.components.ToArray())
                {
                    if (!(c is Behaviour b)) continue;
                    bool active = go.inScene && !go.destroyed && go.activeInHierarchy;
                    if (active && !b.awoken) { b.awoken = true; Send(b, "Awake"); }
                    bool should = active && b.enabled && go.activeInHierarchy;
                    if (should && !b.live) { b.live = true; Send(b, "OnEnable"); }
                    else if (!should) Disable(b);
                }
            }
        }

        static void Disable(Behaviour b)
        {
            if (!b.live) return;
            b.live = false;
            Send(b, "OnDisable");
        }

        internal static void Register(GameObject go)
        {
            go.inScene = true;
            objects.Add(go);
        }

        /// <summary>
        /// Takes effect at once: the object is marked destroyed, gets OnDisable and leaves the
        /// object list within this call, where Unity waits until the end of the current frame
        /// before destroying it.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.SetParent(null, true);
                foreach (var t in go.transform.Subtree())
                {
                    t.gameObject.destroyed = true;
                    Refresh(t.gameObject, false);
                    objects.Remove(t.gameObject);
                }
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.destroyed = true;
                if (c is Behaviour b) Disable(b);
                c.gameObject.components.Remove(c);
            }
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = m;
        }

        static void Send(Behaviour b, string message)
        {
            if (b is MonoBehaviour mb) Call(mb, message);
        }

        /// <summary>Calls a method by name, as the engine sends messages: an exception is printed and
        /// the frame goes on.</summary>
        internal static void Call(MonoBehaviour b, string name)
        {
            var m = Find(b.GetType(), name);
            if (m == null) return;
            try
            {
                var result = m.Invoke(b, null);
                if (result is IEnumerator e) b.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Error(ex.InnerException); }
        }

        public static void Error(Exception ex) =>
            Print("error " + ex.GetType().Name + ": " + ex.Message + " " + (ex.StackTrace ?? "").Split('\n')[0].Trim());

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay) =>
            invocations.Add(new Invocation { owner = owner, method = method, at = time + delay });

        /// <summary>
        /// The first step runs even when the owner's object is inactive, where Unity refuses to
        /// start a coroutine on an inactive object and logs an error.
        /// </summary>
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator it)
        {
            var r = new Routine { owner = owner, it = it };
            if (Step(r)) routines.Add(r);
            return new Coroutine();
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var r in routines.ToArray())
            {
                if (r.endOfFrame != endOfFrame || r.frame > frameCount || r.at > time + 1e-9) continue;
                if (r.owner.destroyed || r.owner.gameObject.destroyed || !r.owner.gameObject.activeInHierarchy || !r.owner.gameObject.inScene)
                {
                    routines.Remove(r);
                    continue;
                }
                if (!Step(r)) routines.Remove(r);
            }
        }

        /// <summary>Runs a coroutine to its next yield and notes what it waits for; false when it ends.</summary>
        static bool Step(Routine r)
        {
            bool more;
            try { more = r.it.MoveNext(); }
            catch (Exception ex) { Error(ex); return false; }
            if (!more) return false;
            // Any other yielded value, a nested IEnumerator or Coroutine included, waits just one
            // frame here, where Unity waits until that nested coroutine has finished.
            r.endOfFrame = r.it.Current is WaitForEndOfFrame;
            r.at = r.it.Current is WaitForSeconds w ? time + w.seconds : 0;
            r.frame = r.endOfFrame ? frameCount : frameCount + 1;
            return true;
        }

        /// <summary>A copy of an object tree with its components and their field values; references
        /// into the tree point at the copies.</summary>
        internal static Object Clone(Object original)
        {
            var srcRoot = original is Component oc ? oc.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            var copyRoot = CopyTree(srcRoot.transform, null, map);
            copyRoot.name = srcRoot.name + "(Clone)";
            copyRoot.transform.localPosition = srcRoot.transform.position;
            copyRoot.transform.localScale = srcRoot.transform.lossyScale;
            foreach (var pair in map)
                if (pair.Key is Component sc && !(sc is Transform))
                    CopyFields(sc, (Component)pair.Value, map);
            Refresh(copyRoot);
            return map[original];
        }

        static GameObject CopyTree(Transform src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.gameObject.name);
            go.activeSelf = src.gameObject.activeSelf;
            go.tag = src.gameObject.tag;
            map[src.gameObject] = go;
            map[src] = go.transform;
            if (parent != null) { go.transform._parent = parent; parent.children.Add(go.transform); }
            go.transform.localPosition = src.localPosition;
            go.transform.localScale = src.localScale;
            foreach (var c in src.gameObject.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in src.children.ToArray())
                CopyTree(child, go.transform, map);
            return go;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            bool engineType = src.GetType().Assembly == typeof(Engine).Assembly;
            for (var t = src.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (engineType || f.IsPublic)
                        f.SetValue(dst, Remap(f.GetValue(src), map));
            if (src is Behaviour sb) ((Behaviour)dst).enabledSelf = sb.enabledSelf;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (value is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        /// <summary>As the engine's serializer does for a new component: public strings, lists and
        /// arrays that are null start empty.</summary>
        internal static void Serialize(Component c)
        {
            foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(c) != null) continue;
                if (f.FieldType == typeof(string)) f.SetValue(c, string.Empty);
                else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator it;
            public double at;
            public int frame;
            public bool endOfFrame;
        }

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double at;
        }
    }

    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;

        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original);

        /// <summary>
        /// The rotation is ignored because these transforms have no rotation at all; Unity applies
        /// it to the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = (T)Engine.Clone(original);
            var go = copy is Component c ? c.gameObject : copy as GameObject;
            go.transform.position = position;
            return copy;
        }

        public static void Destroy(Object obj) => Engine.Destroy(obj);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        public bool activeSelf { get; internal set; } = true;
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.Register(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            // Prints a line when an object under a Canvas is shown or hidden; Unity prints nothing
            // for this.
            if (inScene && !Engine.loading && IsUI())
                Engine.Print((value ? "shown " : "hidden ") + name);
            Engine.Refresh(this);
        }

        bool IsUI()
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<Canvas>() != null) return true;
            return false;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T found) return found;
            return default;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (var c in components)
                if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            Engine.Serialize(c);
            components.Add(c);
            Engine.Refresh(this, false);
            return c;
        }

        /// <summary>
        /// A tag that was never defined also gives null here, where Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var go in Engine.objects)
                if (go.tag == tag && go.activeInHierarchy && !go.destroyed) return go;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledSelf = true, awoken, live, started;

        public bool enabled
        {
            get => enabledSelf;
            set { enabledSelf = value; Engine.Refresh(gameObject, false); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);

        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time);
    }

    public sealed class Coroutine { }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class Transform : Component
    {
        internal Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get => _parent; set => SetParent(value, true); }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// At the root this is the index among all registered objects, children included, where
        /// Unity counts only the scene's root objects.
        /// </summary>
        public int GetSiblingIndex() => _parent == null ? Engine.objects.IndexOf(gameObject) : _parent.children.IndexOf(this);

        public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

        public Vector3 position
        {
            // Only the parent's position and scale are applied; unlike Unity, no rotation enters
            // the sum.
            get => _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition);
            set => localPosition = _parent == null ? value : Divide(value - _parent.position, _parent.lossyScale);
        }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            var worldPosition = position;
            var worldScale = lossyScale;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                localScale = p == null ? worldScale : Divide(worldScale, p.lossyScale);
            }
            Engine.Refresh(gameObject);
        }

        static Vector3 Divide(Vector3 a, Vector3 b) =>
            new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

        internal IEnumerable<Transform> Subtree()
        {
            yield return this;
            foreach (var child in children.ToArray())
                foreach (var t in child.Subtree())
                    yield return t;
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
