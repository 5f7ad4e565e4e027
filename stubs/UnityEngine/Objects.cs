// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform). Plain code written from the callers in src/; not used in the engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool m_Destroyed;

        static bool Alive(Object o) { return !(o is null) && !o.m_Destroyed; }

        // The engine's ==: a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            // A destroyed object equals null as soon as Destroy is called here; in Unity it still
            // compares unequal to null until the end of that frame.
            return Alive(a) ? Alive(b) && ReferenceEquals(a, b) : !Alive(b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { EngineHost.Destroy(obj); }
        /// <summary>
        /// Only a GameObject is accepted here; Unity also takes a component and keeps that
        /// component's object.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) { EngineHost.Keep(((GameObject)obj).transform.Root().gameObject); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            // Only a GameObject can be copied here; Unity also takes a component and returns the
            // matching component of the copy.
            return (T)(Object)EngineHost.Clone((GameObject)(Object)original, position, rotation, parent);
        }

        /// <summary>The components of type T on active objects.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only components are found, so asking for GameObject gives an empty array, unlike
            // Unity.
            List<T> found = new List<T>();
            foreach (GameObject go in EngineHost.Objects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.m_Components.ToArray())
                        if (c is T t && !c.m_Destroyed) found.Add(t);
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_Active = true;
        internal bool m_Prefab;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            m_Components.Add(transform);
            EngineHost.Register(this);
        }

        public bool activeSelf { get { return m_Active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || !m_Active) return false;
                Transform parent = transform.parent;
                return parent == null ? !m_Prefab : parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            List<GameObject> tree = transform.Tree();
            List<bool> before = tree.ConvertAll(go => go.activeInHierarchy);
            m_Active = value;
            for (int i = 0; i < tree.Count; i++)
            {
                if (before[i] == tree[i].activeInHierarchy) continue;
                foreach (Component c in tree[i].m_Components.ToArray())
                {
                    if (value) { if (!EngineHost.Waiting(c)) EngineHost.Wake(c); }
                    else if (c.m_Awoken && c is Behaviour b && b.enabled) EngineHost.Call(c, "OnDisable");
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T));
            c.gameObject = this;
            EngineHost.InitSerialized(c);
            m_Components.Add(c);
            EngineHost.Added(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && c is T t) return t;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            // Inactive children are searched too, while Unity's default skips inactive objects.
            foreach (GameObject go in transform.Tree())
            {
                T t = go.GetComponent<T>();
                if (t != null) return t;
            }
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        public void SendMessage(string methodName, object value)
        {
            // A name that no component has does nothing here; Unity's default logs an error for a
            // message with no receiver.
            foreach (Component c in m_Components.ToArray())
                if (!c.m_Destroyed) EngineHost.Call(c, methodName, value);
        }

        public static GameObject Find(string name)
        {
            // Only the object's own name is compared; Unity also takes a path with slashes.
            foreach (GameObject go in EngineHost.Objects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        internal bool m_Awoken;
        internal bool m_Started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (m_Awoken && gameObject.activeInHierarchy) EngineHost.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) { EngineHost.StartCoroutine(this, routine); }
    }

    public enum Space { Self }

    public class Transform : Component
    {
        Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        /// <summary>The parent's position plus localPosition.</summary>
        public Vector3 position
        {
            // Parent rotation and scale are ignored here, unlike Unity's world position.
            get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
            set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                Vector3 world = position;
                if (m_Parent != null) m_Parent.m_Children.Remove(this);
                m_Parent = value;
                if (value != null) value.m_Children.Add(this);
                position = world;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        internal Transform Root() { return m_Parent == null ? this : m_Parent.Root(); }

        /// <summary>This object and all below it, parents first.</summary>
        internal List<GameObject> Tree()
        {
            List<GameObject> list = new List<GameObject> { gameObject };
            foreach (Transform child in m_Children.ToArray()) list.AddRange(child.Tree());
            return list;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }

    public class WaitForSeconds
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
}
