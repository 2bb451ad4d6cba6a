// Stand-in for the Unity engine's player loop (not Unity's code): what a host program needs to build scenes in
// code and run frames, keeping Unity's order of Awake, Start and Update, deferred Destroy and scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        // Scene name -> the code that builds that scene, as a scene file would.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string SceneName { get; private set; }
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static bool building;
        internal static string sceneToLoad;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // A prefab: an asset outside the scene, never updated, copied by Instantiate.
        public static GameObject Prefab(GameObject go)
        {
            roots.Remove(go);
            go.prefab = true;
            return go;
        }

        // Active objects of the loaded scenes, in tree order.
        public static IEnumerable<GameObject> Active() => roots.ToList().SelectMany(Tree).Where(go => go.activeInHierarchy);

        static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.ToList().SelectMany(t => Tree(t.gameObject)));

        // One frame: Start for behaviours that have not started, Update, then the end of the frame.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var behaviours = Object.FindObjectsOfType<Behaviour>();
            foreach (var b in behaviours.Where(b => !b.started))
                if (Runs(b)) { b.started = true; Send(b, "Start"); }
            foreach (var b in behaviours.Where(b => b.started))
                if (Runs(b)) Send(b, "Update");
            EndOfFrame();
        }

        static bool Runs(Behaviour b) => b.enabled && b.awoken && !b.destroyed && b.gameObject.activeInHierarchy;

        static void EndOfFrame()
        {
            foreach (Object o in destroyQueue.ToList())
            {
                if (o is GameObject go) Kill(go);
                else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
            destroyQueue.Clear();
            if (sceneToLoad == null) return;
            string scene = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject go in roots.Where(go => !go.kept).ToList()) Kill(go);
            building = true;
            try { Scenes[scene](); }
            finally { building = false; }
            SceneName = scene;
            foreach (GameObject go in roots.ToList()) AwakeTree(go);
        }

        static void Kill(GameObject go)
        {
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            roots.Remove(go);
            foreach (GameObject o in Tree(go))
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
        }

        // Awake, once, on each component of the active objects under go.
        internal static void AwakeTree(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (GameObject o in Tree(go).Where(o => o.activeInHierarchy))
                foreach (Component c in o.components.ToList().Where(c => !c.awoken))
                {
                    c.awoken = true;
                    if (c is Behaviour b) Send(b, "Awake");
                }
        }

        // Calls a message method, private or public, as Unity does; an exception is logged and the frame goes on.
        static void Send(Behaviour b, string message)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[key] = m;
            }
            if (m != null) Safely(() => m.Invoke(b, null));
        }

        // Runs script code as the engine does: an exception is written to the player log and play goes on.
        public static void Safely(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.Log((e as TargetInvocationException)?.InnerException ?? e); }
        }

        // Destroys every object, kept ones too, for a fresh start.
        public static void Reset()
        {
            roots.ToList().ForEach(Kill);
            destroyQueue.Clear();
            sceneToLoad = null;
        }
    }
}
