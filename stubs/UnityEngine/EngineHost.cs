// Stand-in for the Unity engine's player loop: the host's part that the example and the tests call.
// It holds the scene's objects, sends the engine's messages (Awake, OnEnable, Start, FixedUpdate,
// Update, LateUpdate), runs coroutines, steps the plain physics, copies objects for Instantiate and
// loads scenes. Plain code written from the callers in src/; not used in the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        class Routine
        {
            public MonoBehaviour m_Owner;
            public IEnumerator m_Body;
            public float m_ResumeTime;
        }

        internal const float FrameTime = 0.02f;
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly HashSet<GameObject> s_Kept = new HashSet<GameObject>();
        static readonly List<Routine> s_Routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo[]> s_Methods = new Dictionary<(Type, string), MethodInfo[]>();
        static List<Component> s_Deferred;
        static string s_PendingScene;

        /// <summary>
        /// Starts the engine afresh, as a new run of the program: no objects, time 0, the stored
        /// PlayerPrefs read again on first use; then loads the first scene.
        /// </summary>
        public static void Start(string scene)
        {
            foreach (GameObject go in s_Objects) go.m_Destroyed = true;
            s_Objects.Clear();
            s_Kept.Clear();
            s_Routines.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Screen.Reset();
            PlayerPrefs.Reset();
            Load(scene);
        }

        /// <summary>One frame of the player loop.</summary>
        public static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            StartPending();
            if (Time.timeScale > 0f)
            {
                // FixedUpdate and the physics step run exactly once per frame here, while Unity
                // runs as many fixed steps as fit in the elapsed time, which may be none or
                // several in one frame.
                Send("FixedUpdate");
                foreach (Component c in Live())
                    if (c is Rigidbody body) body.Step(Time.fixedDeltaTime);
            }
            Send("Update");
            foreach (Routine r in s_Routines.ToArray())
                if (Time.time >= r.m_ResumeTime) Resume(r);
            Send("LateUpdate");
            s_Objects.RemoveAll(go => go.m_Destroyed);
            foreach (GameObject go in s_Objects) go.m_Components.RemoveAll(c => c.m_Destroyed);
            if (s_PendingScene != null)
            {
                string scene = s_PendingScene;
                s_PendingScene = null;
                foreach (GameObject go in s_Objects)
                    if (!s_Kept.Contains(go.transform.Root().gameObject)) Destroy(go);
                s_Objects.RemoveAll(go => go.m_Destroyed);
                Load(scene);
            }
        }

        /// <summary>
        /// A player's event: it comes inside a frame, after the Start of every object enabled since
        /// the last one.
        /// </summary>
        public static void Input(Action input)
        {
            StartPending();
            input();
        }

        static void StartPending()
        {
            foreach (Component c in Live())
            {
                if (c.m_Started || !c.m_Awoken || (c is Behaviour b && !b.enabled)) continue;
                c.m_Started = true;
                Call(c, "Start");
            }
        }

        /// <summary>
        /// Takes an object and its children out of the scene, as a prefab asset: they get no
        /// messages, and Instantiate makes live copies of them.
        /// </summary>
        public static void MakePrefab(GameObject go)
        {
            foreach (GameObject part in go.transform.Tree())
            {
                part.m_Prefab = true;
                s_Objects.Remove(part);
            }
        }

        internal static void RequestScene(string scene) { s_PendingScene = scene; }

        static void Load(string scene)
        {
            SceneManager.s_ActiveScene = new Scene { name = scene };
            Batch(() => SceneManager.Loaded(SceneManager.s_ActiveScene));
        }

        /// <summary>Objects built by the action are awakened together once it is done.</summary>
        static void Batch(Action build)
        {
            List<Component> outer = s_Deferred;
            s_Deferred = new List<Component>();
            try
            {
                build();
            }
            finally
            {
                List<Component> deferred = s_Deferred;
                s_Deferred = outer;
                foreach (Component c in deferred)
                    if (c.gameObject.activeInHierarchy) Wake(c);
            }
        }

        internal static IEnumerable<GameObject> Objects() { return s_Objects.ToArray(); }

        static List<Component> Live()
        {
            List<Component> list = new List<Component>();
            foreach (GameObject go in s_Objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.m_Components)
                        if (!c.m_Destroyed) list.Add(c);
            return list;
        }

        static void Send(string message)
        {
            foreach (Component c in Live())
                if (c.m_Started && !c.m_Destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled))
                    Call(c, message);
        }

        internal static void Register(GameObject go) { s_Objects.Add(go); }

        internal static void Keep(GameObject go) { s_Kept.Add(go); }

        /// <summary>While a scene or copy is built, its components wait to be awakened together.</summary>
        internal static bool Waiting(Component c) { return s_Deferred != null && s_Deferred.Contains(c); }

        internal static void Added(Component c)
        {
            if (s_Deferred != null) s_Deferred.Add(c);
            else if (c.gameObject.activeInHierarchy) Wake(c);
        }

        /// <summary>Awake the first time, then OnEnable.</summary>
        internal static void Wake(Component c)
        {
            if (c.m_Destroyed) return;
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                Call(c, "Awake");
            }
            if (!c.m_Destroyed && c is Behaviour b && b.enabled) Call(c, "OnEnable");
        }

        internal static void Destroy(Object obj)
        {
            if (obj is null) return;
            if (obj is GameObject go)
            {
                foreach (GameObject part in go.transform.Tree())
                {
                    part.m_Destroyed = true;
                    foreach (Component c in part.m_Components) c.m_Destroyed = true;
                }
                Transform parent = go.transform.parent;
                if (!(parent is null)) parent.m_Children.Remove(go.transform);
            }
            // No OnDisable or OnDestroy message is sent here, while Unity sends them to the
            // components of a destroyed object.
            obj.m_Destroyed = true;
        }

        /// <summary>Calls the named method, public or not, taking the value or nothing.</summary>
        internal static void Call(Component c, string name, object value = null)
        {
            Type type = c.GetType();
            if (!s_Methods.TryGetValue((type, name), out MethodInfo[] methods))
            {
                List<MethodInfo> found = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length <= 1) found.Add(m);
                methods = found.ToArray();
                s_Methods[(type, name)] = methods;
            }
            foreach (MethodInfo m in methods)
            {
                ParameterInfo[] p = m.GetParameters();
                if (p.Length == 1 && value != null && p[0].ParameterType.IsInstanceOfType(value))
                {
                    Invoke(m, c, new[] { value });
                    return;
                }
            }
            foreach (MethodInfo m in methods)
                if (m.GetParameters().Length == 0)
                {
                    Invoke(m, c, null);
                    return;
                }
        }

        static void Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // An exception from a message leaves Frame or Input and ends that pass here; Unity
                // logs such an exception and goes on with the other objects.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { m_Owner = owner, m_Body = body };
            s_Routines.Add(r);
            Resume(r);
        }

        static void Resume(Routine r)
        {
            if (r.m_Owner == null || !r.m_Owner.gameObject.activeInHierarchy || !r.m_Body.MoveNext())
            {
                s_Routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.m_Body.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds waits FrameTime of scaled time, so with
            // timeScale 0 a routine yielding null never resumes, unlike Unity, where it resumes on
            // the next frame whatever the time scale.
            r.m_ResumeTime = Time.time + (wait == null ? FrameTime : wait.m_Seconds);
        }

        /// <summary>
        /// A copy of the object with its children and components, named "NAME(Clone)"; fields
        /// that point into the original point at the copies.
        /// </summary>
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = null;
            Batch(() =>
            {
                copy = CopyTree(original, map, null);
                foreach (KeyValuePair<object, object> pair in map)
                    if (pair.Key is Component c && !(c is Transform))
                    {
                        CopyFields(c, pair.Value, c.GetType(), map);
                        if (c is Behaviour b) ((Behaviour)pair.Value).enabled = b.enabled;
                    }
                copy.name = original.name + "(Clone)";
                copy.transform.parent = parent;
                copy.transform.position = position;
                copy.transform.rotation = rotation;
            });
            return copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<object, object> map, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, m_Active = original.m_Active };
            copy.transform.parent = parent;
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component d = (Component)Activator.CreateInstance(c.GetType());
                d.gameObject = copy;
                copy.m_Components.Add(d);
                map[c] = d;
                Added(d);
            }
            foreach (Transform child in original.transform.m_Children)
                CopyTree(child.gameObject, map, copy.transform);
            return copy;
        }

        /// <summary>The fields a saved scene keeps: public ones, delegates and statics aside.</summary>
        static IEnumerable<FieldInfo> Serialized(Type type)
        {
            // Only public fields count here; Unity also copies private fields marked
            // SerializeField and skips public ones marked NonSerialized.
            for (Type t = type; t != null && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        yield return f;
        }

        static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in Serialized(type)) f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType) return value;
            if (value is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
            if (value is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (value.GetType().IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = Activator.CreateInstance(value.GetType());
                CopyFields(value, copy, value.GetType(), map);
                return copy;
            }
            // A reference to a type that is not serializable is shared with the copy here, where
            // Unity would not copy that field at all.
            return value;
        }

        /// <summary>
        /// Fields as a saved scene leaves them: an array, List, [Serializable] class or string that
        /// the initializer leaves null is empty.
        /// </summary>
        internal static void InitSerialized(object target, int depth = 0)
        {
            if (depth > 7) return;
            foreach (FieldInfo f in Serialized(target.GetType()))
            {
                Type t = f.FieldType;
                if (f.GetValue(target) != null) continue;
                if (t == typeof(string)) f.SetValue(target, "");
                else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
                else if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    object value = Activator.CreateInstance(t);
                    InitSerialized(value, depth + 1);
                    f.SetValue(target, value);
                }
            }
        }
    }
}
