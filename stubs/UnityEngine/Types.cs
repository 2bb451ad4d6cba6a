// Stand-in for the rest of the Unity engine that the scripts call (not Unity's code): vectors, the log, time,
// input, random numbers, attributes, assets, scenes, UI components and the event system's drag interfaces.
// AudioSource and AudioClip stand in for the sound device: nothing is heard, the source keeps what it played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        // The maximum is excluded, as in Unity's int overload.
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        // Set by the host to where the pointer is.
        public static Vector3 mousePosition;
    }

    public static class Application
    {
        // The player is a build, not the editor.
        public static bool isEditor => false;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }
        // What PlayOneShot was given, for the host to show.
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip clip, float volumeScale) => oneShots.Add(clip);
    }

    public class CanvasGroup : Component
    {
        public bool blocksRaycasts = true;
    }

    public static class Resources
    {
        // Reads Resources/<path>.asset in Unity's text layout: a "MonoBehaviour:" block of "  field: value" lines.
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".asset");
            if (!File.Exists(file)) return null;
            T asset = (T)Activator.CreateInstance(typeof(T), true);
            bool inBlock = false;
            foreach (string line in File.ReadAllLines(file))
            {
                if (line == "MonoBehaviour:") { inBlock = true; continue; }
                int colon = line.IndexOf(": ");
                if (!inBlock || !line.StartsWith("  ") || colon < 0) continue;
                FieldInfo f = typeof(T).GetField(line.Substring(2, colon - 2), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                string value = line.Substring(colon + 2);
                if (f == null || typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                f.SetValue(asset, f.FieldType == typeof(bool) ? value == "1" : Convert.ChangeType(value, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
            }
            return asset;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) => Host.sceneToLoad = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Image : Component { public Sprite sprite; }
    public class Slider : Component { public float value; }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public GameObject pointerDrag;
        public Vector2 position;
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
}
