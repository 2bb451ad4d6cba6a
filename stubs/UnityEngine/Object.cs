// Stand-in for the Unity engine's object model (not Unity's code): objects, GameObjects, components and
// transforms, with Unity's rules for destroyed objects, DontDestroyOnLoad and Instantiate.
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
        public static bool operator ==(Object a, Object b) => ReferenceEquals(Alive(a), Alive(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        static Object Alive(Object o) => o is null || o.destroyed ? null : o;

        public static void Destroy(Object obj) => Host.destroyQueue.Add(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            if (go.transform.parent == null) go.kept = true;
        }

        public static T[] FindObjectsOfType<T>() => Host.Active().SelectMany(go => go.components).OfType<T>().ToArray();

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            bool building = Host.building;
            Host.building = true;
            GameObject copy = Clone(source, map);
            foreach (var (from, to) in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
                for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly)
                        {
                            object value = f.GetValue(from);
                            f.SetValue(to, value is Object o && o is not null && map.TryGetValue(o, out Object mapped) ? mapped : value);
                        }
            copy.transform.SetParent(parent, false);
            Host.building = building;
            Host.AwakeTree(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name, unlike Unity, which appends "(Clone)" to the root
            // copy's name.
            var copy = new GameObject(source.name, false) { activeSelf = source.activeSelf };
            copy.transform.localPosition = source.transform.localPosition;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
                map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform)
                Clone(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, prefab;
        public bool activeSelf = true;
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool root)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            if (root) Host.roots.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Host.AwakeTree(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (!Host.building && !(c is Transform)) Host.AwakeTree(this);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// Only exact names match. Unity's GameObject.Find also accepts a slash-separated path.
        /// </summary>
        public static GameObject Find(string name) => Host.Active().FirstOrDefault(go => go.name == name);
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class ScriptableObject : Object { }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;

        public Vector3 position
        {
            // Positions add up through parents only, ignoring rotation and scale, unlike Unity's
            // Transform.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parent != null) parent.children.Remove(this); else Host.roots.Remove(gameObject);
            parent = p;
            if (p != null) p.children.Add(this); else Host.roots.Add(gameObject);
            if (worldPositionStays) position = world;
            Host.AwakeTree(gameObject);
        }

        // Iterates over a copy, so children may be moved or destroyed on the way.
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
