// Stand-in for the Unity engine, which cannot run here: not Unity, only the members that the game's
// scripts call, plus the frame loop (Awake, Start, Update, coroutines in scaled time) that the
// example drives in place of the editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => MathF.Sqrt(Dot(this, this));
        /// <summary>
        /// A zero vector gives NaN components here, where Unity returns the zero vector for very
        /// small magnitudes.
        /// </summary>
        public Vector3 normalized => this / magnitude;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var distance = (target - current).magnitude;
            return distance <= maxDistanceDelta ? target : current + (target - current) / distance * maxDistanceDelta;
        }
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color clear => new Color(0, 0, 0, 0);
        public static Color white => new Color(1, 1, 1, 1);
        public override string ToString() => FormattableString.Invariant($"RGBA({r}, {g}, {b}, {a})");
    }

    public class Object
    {
        public string name;
        public static void print(object message) => Console.WriteLine(message);
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.Prepend<Object>(o)).OfType<T>().ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only flips the flag; unlike Unity, no OnEnable or OnDisable runs and running coroutines
        /// are not stopped.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new()
        {
            // Unlike Unity, which runs Awake inside AddComponent on an active object, the new
            // script waits for the next Engine.Frame to get both Awake and Start.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject FindGameObjectWithTag(string tag) => FindObjectsOfType<GameObject>().FirstOrDefault(o => o.tag == tag);
        /// <summary>Calls the method of that name, public or private, on every script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // Every component is tried, Transform included. A name that no component has is
            // silently dropped, where Unity by default logs an error for a message without a
            // receiver.
            foreach (var component in components.ToArray()) Engine.Call(component, methodName, value);
        }
    }

    /// <summary>Position in world space; parent only for activity and GetComponentInParent.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
        public Vector3 right = Vector3.right, up = Vector3.up, forward = Vector3.forward;

        public void LookAt(Transform target)
        {
            forward = (target.position - position).normalized;
            right = Vector3.Cross(Vector3.up, forward).normalized;
            up = Vector3.Cross(forward, right);
        }
        public void Translate(Vector3 translation) => position += right * translation.x + up * translation.y + forward * translation.z;
        public void Rotate(Vector3 eulers)
        {
            Turn(forward, eulers.z);
            Turn(right, eulers.x);
            Turn(up, eulers.y);
        }
        void Turn(Vector3 axis, float degrees)
        {
            var angle = degrees * MathF.PI / 180;
            Vector3 Turned(Vector3 v) => v * MathF.Cos(angle) + Vector3.Cross(axis, v) * MathF.Sin(angle) + axis * (Vector3.Dot(axis, v) * (1 - MathF.Cos(angle)));
            right = Turned(right);
            up = Turned(up);
            forward = Turned(forward);
        }
    }

    public class Material { public Color color = Color.white; }
    public class Renderer : Component { public Material material = new Material(); }
    public class Rigidbody : Component { public bool isKinematic; }
    public class Collider : Component { }

    public class Animator : Behaviour
    {
        public string state;
        public void Play(string stateName)
        {
            state = stateName;
            print(gameObject.name + " plays " + stateName);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play()
        {
            isPlaying = true;
            print(gameObject.name + " plays");
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the process, unlike Unity, which saves them to disk.
        /// </summary>
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static int loadedLevel;
        /// <summary>
        /// Only records the index; unlike Unity, no scene is loaded and every object stays.
        /// </summary>
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Console.WriteLine("LoadLevel " + index);
        }
        /// <summary>
        /// Prints the address instead of opening it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    /// <summary>The player's frame loop, as Unity runs it, for the example to drive.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(IEnumerator routine, float wake)> coroutines = new List<(IEnumerator, float)>();

        /// <summary>Empties the scene and the player's state, as a new play does.</summary>
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            PlayerPrefs.DeleteAll();
            Time.time = 0;
            Time.timeScale = 1;
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            var live = Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToArray();
            var fresh = live.Where(b => !b.started).ToArray();
            foreach (var b in fresh) b.started = true;
            foreach (var b in fresh) Call(b, "Awake");
            foreach (var b in fresh) Call(b, "Start");
            foreach (var b in live.Where(b => b.enabled && b.gameObject.activeInHierarchy)) Call(b, "Update");
            foreach (var c in coroutines.Where(c => Time.time >= c.wake).ToArray())
            {
                coroutines.Remove(c);
                Resume(c.routine);
            }
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static void Call(Component component, string methodName, object value = null)
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}
