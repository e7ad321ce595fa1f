// Stand-in for the Unity engine: objects, components, the hierarchy and the lifecycle that Unity
// runs (Awake, OnEnable, Start, Update, FixedUpdate, OnDisable, Invoke). No renderer, no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : o is null && destroyed;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        internal Object ShallowCopy() => (Object)MemberwiseClone();

        public static T Instantiate<T>(T original) where T : Object => Engine.Instantiate(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Engine.Instantiate(original, position, rotation);
        public static void Destroy(Object obj) { if (obj != null) Engine.pendingDestroy.Add(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // This stub keeps the root of whatever object is passed in, whereas Unity acts only on
            // root objects and just warns for a child.
            if (go != null) go.transform.root.gameObject.keep = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true, keep, prefab;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Engine.objects.Add(this);
            foreach (Type t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }
        internal GameObject(Transform t, string name)
        {
            this.name = name; transform = t; t.gameObject = this; components.Add(t);
        }

        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy => !destroyed && !prefab && activeSelfFlag
            && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeSelfFlag) return;
            bool before = activeInHierarchy;
            activeSelfFlag = value;
            Engine.ActivationChanged(this, before);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            var c = (Component)Activator.CreateInstance(t);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        /// <summary>Calls the named method, private ones too, on every script of an active object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            // A method name that no script declares does nothing in this stub, while Unity's
            // default SendMessage logs an error when there is no receiver.
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(mb, methodName, value);
        }

        /// <summary>
        /// Only an exact name matches here; Unity's GameObject.Find also accepts a path with
        /// slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        /// <summary>
        /// An undefined tag gives null or an empty array in this stub, unlike Unity, which throws
        /// for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get => go; internal set => go = value; }
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public void SendMessage(string methodName, object value = null) => go.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true, awoken, started;
        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (value == enabledFlag) return;
                enabledFlag = value;
                if (awoken && go.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable", null);
            }
        }
        internal bool Running => awoken && enabledFlag && !destroyed && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Schedule(this, methodName, time, repeatRate);
        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.target == this);
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform root => parentT == null ? this : parentT.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only a direct child with exactly that name matches; Unity's Transform.Find also follows
        /// slash-separated paths.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.go.name == n);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        Vector3 ToParentSpace(Vector3 p) => localPosition + localRotation * Vector3.Scale(localScale, p);
        Vector3 ToWorld(Vector3 p) => parentT == null ? ToParentSpace(p) : parentT.ToWorld(ToParentSpace(p));
        Vector3 FromWorld(Vector3 w)
        {
            Vector3 q = (parentT == null ? w : parentT.FromWorld(w)) - localPosition;
            q = Quaternion.Inverse(localRotation) * q;
            return new Vector3(Div(q.x, localScale.x), Div(q.y, localScale.y), Div(q.z, localScale.z));
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.ToWorld(localPosition);
            set => localPosition = parentT == null ? value : parentT.FromWorld(value);
        }
        public Quaternion rotation
        {
            get => parentT == null ? localRotation : parentT.rotation * localRotation;
            set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 right => rotation * Vector3.right;
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

        /// <summary>Keeps the world position and rotation, as Unity does.</summary>
        public Transform parent
        {
            get => parentT;
            set
            {
                Vector3 p = position; Quaternion r = rotation;
                bool before = go.activeInHierarchy;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = p; rotation = r;
                if (value != null && value.root.go.prefab) Engine.MarkPrefab(go);
                else Engine.ActivationChanged(go, before);
            }
        }
    }

    public class RectTransform : Transform { }

    /// <summary>The frame loop, the object registry and the Invoke timers.</summary>
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal class Scheduled { public MonoBehaviour target; public string method; public double due; public float repeat; }
        internal static readonly List<Scheduled> invokes = new List<Scheduled>();
        internal static double time;
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

        internal static void Schedule(MonoBehaviour mb, string method, float delay, float repeat)
            => invokes.Add(new Scheduled { target = mb, method = method, due = time + delay, repeat = repeat });

        static MethodInfo Find(Type t, string name, int args)
        {
            if (!methods.TryGetValue((t, name), out var found))
            {
                var list = new List<MethodInfo>();
                for (Type b = t; b != null && b != typeof(Behaviour); b = b.BaseType)
                    list.AddRange(b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
                methods[(t, name)] = found = list.ToArray();
            }
            return found.FirstOrDefault(m => m.GetParameters().Length == args) ?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
        }

        /// <summary>Calls a script method by name. An exception is logged and the game goes on, as in Unity.</summary>
        internal static void Call(Behaviour b, string name, object arg)
        {
            MethodInfo m = Find(b.GetType(), name, arg == null ? 0 : 1);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Host.Log(e.InnerException); }
        }

        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b) || b.destroyed) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
            if (b.enabledFlag && b.go.activeInHierarchy) Call(b, "OnEnable", null);
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform c in go.transform) foreach (var g in Tree(c.gameObject)) yield return g;
        }

        internal static void ActivationChanged(GameObject go, bool before)
        {
            if (go.activeInHierarchy != before) Propagate(go, before);
        }

        static void Propagate(GameObject g, bool disable)
        {
            foreach (Component c in g.components.ToList())
            {
                if (!disable) Wake(c);
                else if (c is Behaviour b && b.awoken && b.enabledFlag) Call(b, "OnDisable", null);
            }
            foreach (Transform child in g.transform) if (child.gameObject.activeSelfFlag) Propagate(child.gameObject, disable);
        }

        internal static void MarkPrefab(GameObject go)
        {
            foreach (GameObject g in Tree(go)) { g.prefab = true; objects.Remove(g); }
        }

        internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(src, null, map);
            foreach (Component c in map.Values.OfType<Component>().ToList()) Remap(c, map);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (copy.activeInHierarchy) ActivationChanged(copy, false);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var t = src.transform is RectTransform ? new RectTransform() : new Transform();
            var go = new GameObject(t, parent == null ? src.name + "(Clone)" : src.name) { tag = src.tag, activeSelfFlag = src.activeSelfFlag };
            t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
            if (parent != null) { typeof(Transform).GetField("parentT", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(t, parent); parent.children.Add(t); }
            objects.Add(go);
            map[src] = go; map[src.transform] = t;
            foreach (Component c in src.components.Skip(1))
            {
                Component k = (Component)c.ShallowCopy();
                k.go = go;
                if (k is Behaviour b) { b.awoken = false; b.started = false; }
                go.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in src.transform) CopyTree(child.gameObject, t, map);
            return go;
        }

        /// <summary>Arrays are copied, and references into the original tree point at the copy.</summary>
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out Object m)) f.SetValue(c, m);
                    else if (v is Array a)
                    {
                        var n = (Array)a.Clone();
                        for (int i = 0; i < n.Length; i++)
                            if (n.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) n.SetValue(me, i);
                        f.SetValue(c, n);
                    }
                }
        }

        static IEnumerable<Behaviour> Running() => objects.ToList().Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<Behaviour>().ToList()).Where(b => b.Running);

        internal static void Frame(float dt)
        {
            float scaled = dt * Time.timeScale;
            time += scaled;
            Time.deltaTime = scaled;
            foreach (Behaviour b in Running().Where(b => !b.started).ToList())
                if (b.Running && !b.started) { b.started = true; Call(b, "Start", null); }
            Time.fixedAccumulator += scaled;
            while (Time.timeScale > 0 && Time.fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                Time.fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (Behaviour b in Running().Where(b => b.started).ToList()) if (b.Running) Call(b, "FixedUpdate", null);
                foreach (GameObject o in objects.ToList().Where(o => o.activeInHierarchy))
                {
                    Rigidbody2D rb = o.GetComponent<Rigidbody2D>();
                    // Bodies move only by their velocity here; Unity's Rigidbody2D also applies
                    // gravity scaled by gravityScale and resolves collisions.
                    if (rb != null) o.transform.position += (Vector3)(rb.velocity * Time.fixedDeltaTime);
                }
                Time.deltaTime = scaled;
            }
            foreach (Behaviour b in Running().Where(b => b.started).ToList()) if (b.Running) Call(b, "Update", null);
            foreach (Scheduled s in invokes.Where(i => i.due <= time + 1e-6).OrderBy(i => i.due).ToList())
            {
                if (!invokes.Contains(s)) continue;
                if (s.target.destroyed) { invokes.Remove(s); continue; }
                if (s.repeat >= 0) s.due += Math.Max(s.repeat, 1e-4f); else invokes.Remove(s);
                Call(s.target, s.method, null);
            }
            foreach (Object o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
            Input.pressed.Clear();
            SceneManagement.SceneManager.EndOfFrame();
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is Component c) { c.destroyed = true; c.go.components.Remove(c); return; }
            var go = (GameObject)o;
            if (go.activeInHierarchy) { go.activeSelfFlag = false; ActivationChanged(go, true); }
            go.transform.parent?.children.Remove(go.transform);
            foreach (GameObject g in Tree(go).ToList())
            {
                g.destroyed = true;
                foreach (Component k in g.components) k.destroyed = true;
                objects.Remove(g);
            }
            invokes.RemoveAll(i => i.target.destroyed);
        }
    }
}
