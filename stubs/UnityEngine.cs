// Stand-in for the Unity engine: the members the game's scripts call, and the engine's frame loop
// (Engine.Step), which calls Start, resumes coroutines and calls Update. Not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Object
    {
        public string name { get; set; }

        /// <summary>A copy of a GameObject's name and position, standing in the scene.</summary>
        public static Object Instantiate(Object original)
        {
            // Only an empty object is made here, with no components or children, unlike Unity,
            // which copies both.
            GameObject source = (GameObject)original;
            Console.WriteLine($"[Unity] Instantiate {source.name}");
            GameObject clone = new GameObject(source.name + "(Clone)");
            clone.transform.position = source.transform.position;
            return clone;
        }

        /// <summary>
        /// A component passed here fails the cast, unlike Unity, which keeps that component's game
        /// object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            Console.WriteLine($"[Unity] DontDestroyOnLoad {target.name}");
            ((GameObject)target).kept = true;
        }
    }

    /// <summary>
    /// A component's name stays null in this stub, unlike Unity, where a component's name is its
    /// game object's name.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        Transform _parent;

        public Vector3 localPosition { get; set; }

        /// <summary>
        /// Only the parents' offsets add up here, whereas Unity also applies the parents' rotation
        /// and scale.
        /// </summary>
        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        /// <summary>Setting the parent keeps the world position, as in Unity.</summary>
        public Transform parent
        {
            get => _parent;
            set { Vector3 world = position; _parent = value; position = world; }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Awake is not called here, unlike Unity, which calls it when the component is added to an
        /// active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            Console.WriteLine($"[Unity] GameObject.Find {name}");
            return Engine.objects.FirstOrDefault(o => o.name == name);
        }

        /// <summary>Calls the method of that name on each behaviour of this object that has it.</summary>
        public void SendMessage(string methodName, SendMessageOptions options)
        {
            Console.WriteLine($"[Unity] SendMessage {methodName} to {name}");
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
                received |= Engine.Call(behaviour, methodName);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Console.WriteLine($"[Unity] SendMessage {methodName} has no receiver!");
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; }

        /// <summary>Records the scene asked for and ends the objects that DontDestroyOnLoad did not keep.</summary>
        public static void LoadLevel(string name)
        {
            Console.WriteLine($"[Unity] Application.LoadLevel {name}");
            loadedLevelName = name;
            // Objects are removed at once and none of the new scene's objects are made, unlike
            // Unity, which loads the scene's objects.
            Engine.objects.RemoveAll(o => !o.kept);
        }
    }

    /// <summary>The engine's frame loop, which the start and the tests drive.</summary>
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double wake;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static double now;

        public static void Run(float seconds, float deltaTime = 1f / 60)
        {
            for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--)
                Step(deltaTime);
        }

        /// <summary>One frame: Start on new behaviours, due coroutines, then Update.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started).ToList())
            {
                behaviour.started = true;
                MethodInfo start = Method(behaviour, "Start");
                if (start?.Invoke(behaviour, null) is IEnumerator routine)
                    StartCoroutine(behaviour, routine);
            }
            // Coroutines resume before Update here, whereas Unity resumes them after Update in the
            // same frame.
            foreach (Routine routine in routines.ToList())
                if (!objects.Contains(routine.owner.gameObject) || (routine.wake <= now && !Advance(routine)))
                    routines.Remove(routine);
            foreach (MonoBehaviour behaviour in Behaviours().ToList())
                Call(behaviour, "Update");
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            if (Advance(routine))
                routines.Add(routine);
        }

        internal static bool Call(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = Method(behaviour, methodName);
            method?.Invoke(behaviour, null);
            return method != null;
        }

        static MethodInfo Method(MonoBehaviour behaviour, string methodName) =>
            behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);

        static IEnumerable<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>());

        /// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
        static bool Advance(Routine routine)
        {
            if (!routine.body.MoveNext())
                return false;
            routine.wake = now + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }
    }
}
