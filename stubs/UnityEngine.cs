// A plain stand-in for the Unity engine: only the members the game's scripts and the host call,
// and the engine behaviour they rely on (messages by name, triggers, coroutines, level loads).
// No gravity, no collisions, no rendering: the real engine can't be had here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { Return, DownArrow, UpArrow, Space, R, A, D, W, S, LeftShift }

    public struct Vector2
    {
        public float x, y;
        public static Vector2 left => new Vector2 { x = -1 };
        public static Vector2 right => new Vector2 { x = 1 };
        public static Vector2 up => new Vector2 { y = 1 };
        public static Vector2 down => new Vector2 { y = -1 };
        public static Vector2 operator *(Vector2 v, float f) => new Vector2 { x = v.x * f, y = v.y * f };
        public override string ToString() => $"({x:0.#},{y:0.#})";
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Object
    {
        /// <summary>
        /// Passing a component throws InvalidCastException in this stub, while Unity keeps that
        /// component's whole GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string value) => tag == value;

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        // Calls the method on every script of a live object, as Unity's messages do.
        public void SendMessage(string method, object value)
        {
            if (!Engine.Live(this)) return;
            foreach (var script in components.ToArray())
                (script as MonoBehaviour)?.Call(method, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component { }
    public class Collider2D : Component { }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;
        public void AddForce(Vector2 force)
        {
            if (isKinematic) return;
            velocity.x += force.x * Time.deltaTime;
            velocity.y += force.y * Time.deltaTime;
        }
    }

    public class Animator : Component
    {
        internal readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public void SetInteger(string name, int value) => integers[name] = value;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal object Call(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

        public void StartCoroutine(string method)
        {
            var routine = new Engine.Routine { owner = this, name = method, steps = (IEnumerator)Call(method) };
            if (routine.Next()) Engine.routines.Add(routine);
        }

        public void StopCoroutine(string method) => Engine.routines.RemoveAll(r => r.owner == this && r.name == method);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Time
    {
        public static float timeScale = 1;
        internal static float deltaTime, time;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        internal static string[] levels;
        internal static Action<string> build;
        internal static string level;
        internal static bool quit;

        public static int loadedLevel => Array.IndexOf(levels, level);
        public static void LoadLevel(int index) => LoadLevel(levels[index]);

        public static void LoadLevel(string name)
        {
            Engine.objects.RemoveAll(o => !o.kept);
            level = name;
            build(name);
        }

        public static void Quit() => quit = true;
    }

    // The engine's loop: what Unity does each frame, in its order.
    internal static class Engine
    {
        internal class Routine
        {
            internal MonoBehaviour owner;
            internal string name;
            internal IEnumerator steps;
            internal float until;

            internal bool Next()
            {
                if (!steps.MoveNext()) return false;
                // Only WaitForSeconds may be yielded: null or any other value throws here, while
                // Unity treats null as a wait of one frame.
                until = Time.time + ((WaitForSeconds)steps.Current).seconds;
                return true;
            }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(GameObject, GameObject)> touching = new List<(GameObject, GameObject)>();
        static readonly List<(GameObject, GameObject, bool)> contacts = new List<(GameObject, GameObject, bool)>();

        internal static bool Live(GameObject o) => o.activeSelf && objects.Contains(o);

        // The host's word that two colliders start (or stop) touching, sent on in the next frame.
        internal static void Touch(GameObject a, GameObject b, bool touches) => contacts.Add((a, b, touches));

        static void Trigger(GameObject a, GameObject b, string message)
        {
            a.SendMessage(message, b.GetComponent<Collider2D>());
            b.SendMessage(message, a.GetComponent<Collider2D>());
        }

        static void Each(Action<MonoBehaviour> call)
        {
            foreach (var o in objects.ToArray())
                foreach (var c in o.components.ToArray())
                    if (c is MonoBehaviour script && Live(o)) call(script);
        }

        internal static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Each(s => { if (!s.started) { s.started = true; s.Call("Start"); } });
            foreach (var (a, b) in touching.ToArray()) Trigger(a, b, "OnTriggerStay2D");
            foreach (var (a, b, touches) in contacts)
            {
                if (touches) touching.Add((a, b)); else touching.Remove((a, b));
                Trigger(a, b, touches ? "OnTriggerEnter2D" : "OnTriggerExit2D");
            }
            contacts.Clear();
            Each(s => s.Call("Update"));
            foreach (var r in routines.ToArray())
                if (!Live(r.owner.gameObject)) routines.Remove(r);
                else if (r.until <= Time.time + 0.0001f && routines.Contains(r) && !r.Next()) routines.Remove(r);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component { public Color32 color; }
    public class Slider : Component { public float value; }
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement { }
