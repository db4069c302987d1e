// A stand-in for the Unity engine, with no renderer, physics or sound: only the members that
// the game's scripts and its host call, and a frame loop that sends the scripts Unity's messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Removes a GameObject from the scene at once and does nothing for a component, where
        /// Unity destroys components too and delays destruction until after the current Update.
        /// </summary>
        public static void Destroy(Object obj) => Engine.scene.Remove(obj as GameObject);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var from = (GameObject)original;
            var copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in from.components)
            {
                // Components are copied field by field, so reference fields keep pointing at the
                // original's objects, where Unity re-points references within the copied object to
                // the copy.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.SendMessage("Awake");
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag;
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.scene.Add(this);
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Engine.Send(component, "Awake", null);
            return component;
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray()) Engine.Send(component, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public HingeJoint hingeJoint => (HingeJoint)GetComponent(typeof(HingeJoint));
        public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class Rigidbody : Component { }

    public class Collider : Component { }

    public struct JointSpring
    {
        public float spring, damper, targetPosition;
    }

    public class HingeJoint : Component
    {
        public JointSpring spring;
    }

    public class FixedJoint : Component
    {
        public Rigidbody connectedBody;
        public float breakForce, breakTorque;
    }

    public class AudioSource : Component
    {
        public bool played;
        /// <summary>
        /// Only records that Play was called; no sound plays.
        /// </summary>
        public void Play() => played = true;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Rigidbody rigidbody => (Rigidbody)gameObject.GetComponent(typeof(Rigidbody));
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
    }

    public static class Input
    {
        // Unity's input settings: virtual button names to keys.
        public static Dictionary<string, string> buttons = new Dictionary<string, string>();
        internal static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(string name) => held.Contains(name) && !before.Contains(name);
        public static bool GetMouseButtonDown(int button) => GetKeyDown("mouse" + button);
        public static bool GetButtonDown(string buttonName) => GetKeyDown(buttons[buttonName]);
    }

    public static class Time
    {
        public static float time;
        public static float timeScale = 1;
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static int loadedLevel;
        public static void LoadLevel(int index) => Engine.loading = index;
    }

    // The engine's side that the host drives: the scene, its levels, and one frame at a time.
    public static class Engine
    {
        public static List<GameObject> scene = new List<GameObject>();
        public static Dictionary<int, Action> levels = new Dictionary<int, Action>();
        internal static int? loading;

        public static void Load(int level)
        {
            scene.Clear();
            Application.loadedLevel = level;
            levels[level]();
        }

        public static void Frame(float step, params string[] keys)
        {
            Input.before = Input.held;
            Input.held = new HashSet<string>(keys);
            var behaviours = scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start", null);
            }
            foreach (var behaviour in behaviours)
                if (scene.Contains(behaviour.gameObject)) Send(behaviour, "Update", null);
            Time.time += step * Time.timeScale;
            if (loading is int level)
            {
                loading = null;
                Load(level);
            }
        }

        // Unity finds a behaviour's messages by name.
        internal static void Send(Component component, string message, object value)
        {
            // GetMethod finds public methods only, while Unity also calls private message methods
            // such as a private Update.
            var method = component is MonoBehaviour ? component.GetType().GetMethod(message) : null;
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}
