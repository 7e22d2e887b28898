// Stand-in for Unity's engine: the player loop (Awake, Start, Update, Destroy, Instantiate, scene loads),
// driven by the host and by tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static event Action BeforeUpdate;
        static readonly List<Object> pendingDestroy = new List<Object>();
        static List<Component> deferredAwake;
        static bool inFrame;
        static string pendingScene;

        public static Action<string> SceneBuilder;
        public static string ActiveScene { get; private set; }

        public static IEnumerable<GameObject> SceneObjects
        {
            get
            {
                foreach (GameObject go in objects.ToArray())
                    if (!Root(go).m_Asset) yield return go;
            }
        }

        public static void MakeAsset(GameObject go) { go.m_Asset = true; }

        internal static void RequestScene(string name) { pendingScene = name; }

        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.m_Asset && !go.m_Survives) DestroyNow(go);
            ActiveScene = name;
            deferredAwake = new List<Component>();
            try
            {
                if (SceneBuilder != null) SceneBuilder(name);
            }
            finally
            {
                List<Component> built = deferredAwake;
                deferredAwake = null;
                foreach (Component c in built) RunAwake(c);
            }
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            inFrame = true;
            try
            {
                if (BeforeUpdate != null) BeforeUpdate();
                Component[] now = components.ToArray();
                foreach (Component c in now)
                    if (Runs(c) && !c.m_Started)
                    {
                        c.m_Started = true;
                        // Start is invoked as a plain reflection call, so an IEnumerator Start
                        // only builds its iterator and its body never runs, whereas Unity runs
                        // such a Start as a coroutine.
                        Call(c, "Start");
                    }
                // Only Start and Update are called here; no FixedUpdate or LateUpdate ever runs,
                // whereas Unity calls LateUpdate after every Update of the frame.
                foreach (Component c in now)
                    if (Runs(c) && c.m_Started) Call(c, "Update");
            }
            finally
            {
                inFrame = false;
                foreach (Object o in pendingDestroy.ToArray()) DestroyNow(o);
                pendingDestroy.Clear();
                Input.EndFrame();
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            pendingDestroy.Clear();
            pendingScene = null;
            ActiveScene = null;
            BeforeUpdate = null;
            Time.deltaTime = 0f;
            Time.time = 0f;
            Input.Reset();
            Resources.assets.Clear();
            Social.Reset();
        }

        static bool Runs(Component c)
        {
            return c is MonoBehaviour b && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && !Root(b.gameObject).m_Asset;
        }

        internal static GameObject Root(Object o)
        {
            Transform t = o is GameObject go ? go.transform : ((Component)o).transform;
            while (t.parent != null) t = t.parent;
            return t.gameObject;
        }

        static void Call(Component c, string method)
        {
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    try
                    {
                        m.Invoke(c, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        // As in Unity's console: the exception is logged and the loop goes on.
                        Debug.Sink("Exception in " + c.GetType().Name + "." + method + ": " + e.InnerException);
                    }
                    return;
                }
            }
        }

        internal static Component Attach(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.m_GameObject = go;
            go.components.Add(c);
            components.Add(c);
            return c;
        }

        // Awake runs when the component's object is active in the hierarchy (now, at the end of a
        // scene build, or at its first activation); never on assets.
        internal static void AwakeLater(Component c)
        {
            if (deferredAwake != null) deferredAwake.Add(c);
            else RunAwake(c);
        }

        static void RunAwake(Component c)
        {
            if (c.m_Awoken || c.destroyed || !c.gameObject.activeInHierarchy || Root(c.gameObject).m_Asset) return;
            c.m_Awoken = true;
            // Only Awake is called; Unity also calls OnEnable right after Awake on an enabled
            // behaviour, which this stub never does.
            if (c is MonoBehaviour) Call(c, "Awake");
        }

        internal static void AwakeTree(GameObject go)
        {
            if (deferredAwake != null || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) RunAwake(c);
            foreach (Transform child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
        }

        // Unity destroys at the end of the frame; outside a frame it is done at once.
        internal static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null)) return;
            if (inFrame) pendingDestroy.Add(obj);
            else DestroyNow(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            // No OnDisable or OnDestroy is called on the behaviours being destroyed, though Unity
            // calls them.
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                go.transform.Reparent(null);
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                    components.Remove(c);
                }
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform is silently ignored here; Unity refuses it too but logs
                // an error.
                if (c is Transform) return;
                c.gameObject.components.Remove(c);
                components.Remove(c);
            }
            obj.destroyed = true;
        }

        // Copies the object with its children and components, then Awake on each new component,
        // parent first.
        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject source = original is GameObject g ? g : ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var made = new List<Component>();
            GameObject copy = CopyTree(source, map, made);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            if (parent != null) copy.transform.Reparent(parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in made) AwakeLater(c);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<Component> made)
        {
            var copy = new GameObject(source.name);
            copy.m_Active = source.m_Active;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component n = Attach(copy, c.GetType());
                map[c] = n;
                made.Add(n);
            }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map, made).transform.Reparent(copy.transform);
            return copy;
        }

        // User behaviours: public and [SerializeField] fields; engine components: every field.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool engine = false;
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                engine |= t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (engine || ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)))
                        f.SetValue(to, Remap(f.GetValue(from), map));
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object n) ? n : o;
            if (value is Array a && a.Rank == 1)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object e in list) copy.Add(Remap(e, map));
                return copy;
            }
            // Values that are not engine objects, one-dimensional arrays or generic lists are
            // shared with the original, so a [Serializable] class instance is not copied, whereas
            // Unity's instantiation gives the clone its own copy.
            return value;
        }
    }
}
