// A stand-in for the Unity engine, not the engine: only what the scripts in src/ call, plus what the
// console host in example/ needs to load the scene, walk it each frame and feed it input. It draws
// nothing; its only collision is a falling body landing on top of a solid BoxCollider2D.
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new();
    }

    public record struct Color(float r, float g, float b)
    {
        public static Color black => new(0, 0, 0);
        public static Color white => new(1, 1, 1);
        public static Color red => new(1, 0, 0);
    }

    public record struct Rect(float x, float y, float width, float height);

    public class Object
    {
        /// <summary>
        /// Copies the GameObject and its components; fields that point at the original or at one of
        /// its components point at the copy's own.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject { tag = original.tag };
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { [original] = copy };
            copy.components.Clear();
            foreach (var component in original.components)
                copy.components.Add((Component)(map[component] = component.Clone()));
            foreach (var component in copy.components)
                for (var type = component.GetType(); type != null; type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(component) is object value && map.TryGetValue(value, out var own))
                            field.SetValue(component, own);
            copy.transform = (Transform)map[original.transform];
            copy.transform.position = position;
            copy.SetActive(original.activeSelf);
            return copy;
        }

        /// <summary>
        /// Removes the object from the scene at once, while Unity destroys it only after the
        /// current Update loop.
        /// </summary>
        public static void DestroyObject(GameObject obj) => GameObject.scene.Remove(obj);
    }

    public class GameObject : Object
    {
        public static readonly List<GameObject> scene = new();
        public readonly List<Component> components = new();
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject()
        {
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => scene.Find(g => g.activeSelf && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localScale = new(1, 1, 1);
        public Vector3 eulerAngles;
        Vector3 localPosition;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 up => new(-MathF.Sin(eulerAngles.z * MathF.PI / 180), MathF.Cos(eulerAngles.z * MathF.PI / 180), 0);

        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);

        public void RotateAround(Vector3 axis, float angle) => eulerAngles += axis * angle;
    }

    public class Rigidbody2D : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public float gravityScale = 1;

        public void AddForce(Vector3 force) => velocity += force * (Time.deltaTime / mass);

        // Stepped by the host's frame loop like any script's Update.
        void Update()
        {
            velocity.y -= 9.81f * gravityScale * Time.deltaTime;
            var from = transform.position;
            var to = from + velocity * Time.deltaTime;
            foreach (var box in GameObject.scene.Where(g => g.activeSelf).Select(g => g.GetComponent<BoxCollider2D>()))
            {
                if (box == null || box.isTrigger) continue;
                var centre = box.transform.position;
                var top = centre.y + box.size.y / 2;
                if (from.y >= top && to.y < top && Mathf.Abs(to.x - centre.x) <= box.size.x / 2)
                {
                    to.y = top;
                    velocity.y = 0;
                }
            }
            transform.position = to;
        }
    }

    public class BoxCollider2D : Component
    {
        public bool isTrigger;
        public Vector3 size = new(1, 1, 0);
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public static class Time
    {
        /// <summary>
        /// A fixed sixtieth of a second here, while Unity gives the measured time of the last
        /// frame.
        /// </summary>
        public static float deltaTime => 1f / 60;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 600 here, while Unity reports the real screen size.
        /// </summary>
        public static int width => 800;
        public static int height => 600;
    }

    public static class Input
    {
        /// <summary>The keys the host presses for the coming frame; it clears them after the frame.</summary>
        public static readonly HashSet<string> pressed = new();
        public static bool GetKeyDown(string name) => pressed.Contains(name);
    }

    public static class Random
    {
        /// <summary>
        /// The maximum is never returned here, while Unity's float Range may return it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Application
    {
        /// <summary>The loaders that build each scene, by name; the host registers them.</summary>
        public static readonly Dictionary<string, Action> levels = new();
        public static bool quitting;

        public static void LoadLevel(string name)
        {
            GameObject.scene.Clear();
            levels[name]();
        }

        public static void Quit() => quitting = true;
    }

    public static class PlayerPrefs
    {
        public static string path = "playerprefs.txt";
        static string readFrom;
        static Dictionary<string, float> prefs;

        // The file is read once for each path and kept in memory; it is written when a value changes.
        static Dictionary<string, float> Read()
        {
            if (readFrom != path)
            {
                prefs = File.Exists(path)
                    ? File.ReadLines(path).Select(line => line.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture))
                    : new();
                readFrom = path;
            }
            return prefs;
        }

        public static float GetFloat(string key) => Read().GetValueOrDefault(key);

        /// <summary>
        /// Writes the file on every changed value, while Unity writes to disk on quit or on
        /// PlayerPrefs.Save.
        /// </summary>
        public static void SetFloat(string key, float value)
        {
            if (Read().TryGetValue(key, out var old) && old == value) return;
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
        }
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    public class GUISkin
    {
        public UI.Font font;
        public GUIStyle label = new();
    }

    public static class GUI
    {
        /// <summary>The labels drawn in this frame; the host clears them before each frame.</summary>
        public static readonly List<string> labels = new();
        public static Color color;
        public static GUISkin skin = new();
        public static void Label(Rect position, string text) => labels.Add(text);
    }
}

namespace UnityEngine.UI
{
    public class Font { }
}

namespace UnityEngine.Audio
{
    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
