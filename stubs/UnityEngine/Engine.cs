// Plain stand-in for the Unity engine's frame loop and static services (not Unity). Engine is the
// host side the player drives: scene loading, frames, messages, contacts and the mouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double due;
        }

        private class Call
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<Call> calls = new List<Call>();
        private static List<MonoBehaviour> sleeping;
        private static string requested;
        private static double now;

        public static IEnumerable<GameObject> Objects
        {
            get { return objects; }
        }

        /// <summary>
        /// Registers the builder that makes a scene's objects, as a Unity scene file would hold them.
        /// </summary>
        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// Unloads every object not kept by DontDestroyOnLoad and builds the scene. While a builder
        /// runs, Awake waits till it ends, as Unity wakes a loaded scene's objects after setting
        /// their fields.
        /// </summary>
        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out var build))
            {
                Error("scene " + name + " is not registered");
                return;
            }
            foreach (var obj in objects.Where(o => o.transform.parent == null && !kept.Contains(o)).ToList())
                Destroy(obj);
            Console.WriteLine("scene: " + name);
            sleeping = new List<MonoBehaviour>();
            build();
            var woken = sleeping;
            sleeping = null;
            foreach (var behaviour in woken)
                Send(behaviour, "Awake", null);
        }

        internal static void Request(string name)
        {
            requested = name;
        }

        /// <summary>
        /// One frame: pending Starts, Updates, due Invokes, coroutines, then a requested scene load.
        /// </summary>
        public static void Step()
        {
            now += Time.deltaTime;
            foreach (var b in Live().Where(b => !b.started && b.enabled).ToList())
            {
                b.started = true;
                Send(b, "Start", null);
            }
            foreach (var b in Live().Where(b => b.started && b.enabled).ToList())
            {
                if (b.gameObject.activeInHierarchy && b.gameObject.components.Contains(b))
                    Send(b, "Update", null);
            }
            foreach (var call in calls.Where(c => Due(c.due)).ToList())
            {
                calls.Remove(call);
                Send(call.owner, call.method, null);
            }
            foreach (var routine in routines.Where(r => Due(r.due)).ToList())
            {
                if (routines.Contains(routine))
                    Advance(routine);
            }
            if (requested != null)
            {
                var name = requested;
                requested = null;
                LoadScene(name);
            }
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
                Step();
        }

        /// <summary>
        /// A mouse press reaches the object's behaviours only while it has an enabled collider.
        /// </summary>
        public static bool Press(GameObject obj)
        {
            if (!obj.GetComponent<BoxCollider>().enabled)
                return false;
            Input.mousePosition = obj.transform.position;
            Send(obj, "OnMouseDown", null);
            return true;
        }

        /// <summary>
        /// Each of two meeting objects gets OnTriggerEnter with the other's collider, when both are
        /// active and both colliders are enabled.
        /// </summary>
        public static void Contact(GameObject a, GameObject b)
        {
            var colliderA = a.GetComponent<BoxCollider>();
            var colliderB = b.GetComponent<BoxCollider>();
            if (!a.activeInHierarchy || !b.activeInHierarchy || !colliderA.enabled || !colliderB.enabled)
                return;
            Send(a, "OnTriggerEnter", colliderB);
            Send(b, "OnTriggerEnter", colliderA);
        }

        /// <summary>
        /// Calls the method, of any access, on each behaviour of the object that has it, and starts
        /// one that returns IEnumerator as a coroutine. False when none has it.
        /// </summary>
        public static bool Send(GameObject obj, string method, object arg)
        {
            bool received = false;
            foreach (var behaviour in obj.components.OfType<Behaviour>().ToList())
                received |= Send(behaviour, method, arg);
            return received;
        }

        private static bool Send(Behaviour behaviour, string method, object arg)
        {
            var found = behaviour.GetType()
                .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1);
            if (found == null)
                return false;
            try
            {
                var args = found.GetParameters().Length == 1 ? new[] { arg } : null;
                if (found.Invoke(behaviour, args) is IEnumerator steps)
                    StartCoroutine((MonoBehaviour)behaviour, steps);
            }
            catch (TargetInvocationException e)
            {
                Error(e.InnerException, behaviour.GetType().Name + "." + method);
            }
            return true;
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (sleeping != null)
                sleeping.Add(behaviour);
            else
                Send(behaviour, "Awake", null);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float seconds)
        {
            calls.Add(new Call { owner = owner, method = method, due = now + seconds });
        }

        /// <summary>
        /// Runs the coroutine at once up to its first yield, as Unity does.
        /// </summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps, due = now };
            routines.Add(routine);
            Advance(routine);
        }

        private static void Advance(Routine routine)
        {
            try
            {
                if (!routine.steps.MoveNext())
                {
                    routines.Remove(routine);
                    return;
                }
            }
            catch (Exception e)
            {
                routines.Remove(routine);
                Error(e, routine.owner.GetType().Name);
                return;
            }
            var wait = routine.steps.Current as WaitForSeconds;
            routine.due = now + (wait == null ? Time.deltaTime / 2 : wait.seconds);
        }

        private static bool Due(double due)
        {
            return due <= now + 1e-6;
        }

        private static IEnumerable<MonoBehaviour> Live()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());
        }

        /// <summary>
        /// A component goes from its object; an object goes with its children. Their coroutines and
        /// invokes end. Null is ignored.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                routines.RemoveAll(r => r.owner == component);
                calls.RemoveAll(c => c.owner == component);
            }
            else if (obj is GameObject gameObject)
            {
                foreach (var child in gameObject.transform.children.ToList())
                    Destroy(child.gameObject);
                gameObject.transform.parent = null;
                foreach (var part in gameObject.components.ToList())
                    Destroy(part);
                objects.Remove(gameObject);
                kept.Remove(gameObject);
            }
        }

        internal static void Keep(Object obj)
        {
            var gameObject = obj as GameObject ?? ((Component)obj).gameObject;
            while (gameObject.transform.parent != null)
                gameObject = gameObject.transform.parent.gameObject;
            kept.Add(gameObject);
        }

        /// <summary>
        /// Prints an error line, as Unity's console does; the frame goes on.
        /// </summary>
        internal static void Error(string message)
        {
            Console.WriteLine("error: " + message);
        }

        private static void Error(Exception e, string where)
        {
            Error(e.GetType().Name + " in " + where + ": " + e.Message);
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            get { return 0.02f; }
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Engine.Request(name);
        }

        /// <summary>
        /// There is no browser: the address is printed.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("open url: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.Request(sceneName);
        }
    }
}
