// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour with its messages and coroutines. Only what the game's scripts call;
// the frame loop, scenes and clicks are driven by Host (Host.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] private string objectName;
        [NonSerialized] internal bool destroyed;

        public string name
        {
            get { return this is Component c && c.gameObject is GameObject g ? g.name : objectName; }
            set
            {
                if (this is Component c && c.gameObject is GameObject g) g.name = value;
                else objectName = value;
            }
        }

        internal static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Cloner.Clone(original, null, false, default, default);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Cloner.Clone(original, parent, false, default, default);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Cloner.Clone(original, null, true, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            World.DestroyLater(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            World.DestroyLater(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // For an object that is not a root, this stub marks its root as kept, where Unity
            // applies DontDestroyOnLoad only to root objects and does nothing else for others.
            if (go != null) go.transform.root.gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in World.objects.ToArray())
            {
                if (go.isAsset || go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is T t) return t;
                }
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool isAsset;
        internal bool kept;
        private readonly Transform ownTransform;

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            ownTransform.go = this;
            components.Add(ownTransform);
            World.objects.Add(this);
        }

        public GameObject() : this("New Game Object")
        {
        }

        public Transform transform { get { return ownTransform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed || IsAssetTree) return false;
                Transform p = ownTransform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        internal bool IsAssetTree
        {
            get { return ownTransform.root.gameObject.isAsset; }
        }

        public void SetActive(bool value)
        {
            World.MainThreadOnly("SetActive");
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) World.Activate(this);
            if (was && !activeInHierarchy) World.StopCoroutinesIn(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t) return t;
            }
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default;
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> found)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components)
            {
                if (c is T t) found.Add(t);
            }
            foreach (Transform child in go.ownTransform.children.ToArray())
            {
                Collect(child.gameObject, found);
            }
        }

        public T GetComponentInParent<T>()
        {
            // This stub also looks at inactive objects on the way up, where Unity's
            // GetComponentInParent returns components only from active objects.
            for (Transform t = ownTransform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour mb) World.behaviours.Add(mb);
            if (activeInHierarchy && !World.building) World.Wake(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            foreach (GameObject go in World.objects.ToArray())
            {
                if (!go.activeInHierarchy || go.name != parts[0]) continue;
                if (parts.Length == 1) return go;
                if (go.transform.parent != null) continue;
                Transform t = go.transform.Find(string.Join("/", parts.Skip(1)));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go?.transform; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Vector3 local;
        [NonSerialized] internal float localAngle;
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        internal float worldAngle
        {
            get { return (parentTransform == null ? 0f : parentTransform.worldAngle) + localAngle; }
        }

        public Vector3 localPosition
        {
            get { return local; }
            set { local = value; }
        }

        /// <summary>
        /// The world position here is the parent's position plus the local offset turned about z by
        /// the parent's angle, with no scale, where Unity also applies the parents' scale and full
        /// 3D rotation.
        /// </summary>
        public Vector3 position
        {
            get
            {
                if (parentTransform == null) return local;
                return parentTransform.position + Rotate(local, parentTransform.worldAngle);
            }
            set
            {
                if (parentTransform == null) local = value;
                else local = Rotate(value - parentTransform.position, -parentTransform.worldAngle);
            }
        }

        public Quaternion rotation
        {
            // Only the z angle is kept: x and y given through rotation or eulerAngles are dropped,
            // unlike in Unity.
            get { return Quaternion.Euler(0f, 0f, worldAngle); }
            set { localAngle = value.eulerAngles.z - (parentTransform == null ? 0f : parentTransform.worldAngle); }
        }

        public Vector3 eulerAngles
        {
            get { return new Vector3(0f, 0f, worldAngle); }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        internal static Vector3 Rotate(Vector3 v, float degrees)
        {
            double r = degrees * Math.PI / 180.0;
            float c = (float)Math.Cos(r), s = (float)Math.Sin(r);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            float angle = worldAngle;
            bool was = gameObject.activeInHierarchy;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
                localAngle = angle - (p == null ? 0f : p.worldAngle);
            }
            if (!was && gameObject.activeInHierarchy) World.Activate(gameObject);
        }

        public void SetSiblingIndex(int index)
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(Math.Min(index, parentTransform.children.Count), this);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }
    }

    public class Behaviour : Component
    {
        private bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (value && go != null && go.activeInHierarchy && !World.building) World.Wake(this);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && go != null && go.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        /// <summary>
        /// This stub starts the coroutine even when its object is inactive, where Unity logs an
        /// error and does not start it; the first step runs at once, as in Unity.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = this, routine = routine, frame = World.frame };
            World.coroutines.Add(co);
            co.Advance();
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = World.FindMethod(GetType(), methodName);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.done = true;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object current;
        internal float resumeAt;
        internal int frame;
        internal bool done;

        internal bool Ready
        {
            get
            {
                switch (current)
                {
                    case WaitForSeconds _: return Time.time >= resumeAt - 1e-4f;
                    case WWW w: return w.isDone;
                    case AsyncOperation a: return a.isDone;
                    case Coroutine c: return c.done;
                    default: return true;
                }
            }
        }

        internal void Advance()
        {
            try
            {
                if (!routine.MoveNext())
                {
                    done = true;
                    return;
                }
                current = routine.Current;
                if (current is WaitForSeconds w) resumeAt = Time.time + w.seconds;
            }
            catch (Exception e)
            {
                done = true;
                Debug.LogException(e is TargetInvocationException t ? t.InnerException : e);
            }
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
