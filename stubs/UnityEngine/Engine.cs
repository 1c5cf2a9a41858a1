// Stand-in for the Unity engine's player loop and scene loading (Unity cannot run here; not the
// real engine). The example registers the scene builders and calls Frame, PressKey and Touch to
// do the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> destroyed = new List<GameObject>();
        static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        static object sceneToLoad;
        static bool building;
        static float scaledTime;
        internal static KeyCode? keyDown;
        internal static KeyCode? keyUp;
        internal static Tuple<float, float> touch;

        /// <summary>Set by Application.Quit.</summary>
        public static bool Quit;

        public static IList<GameObject> Objects
        {
            get { return objects.AsReadOnly(); }
        }

        /// <summary>Scenes take their index from the order they are registered in.</summary>
        public static void RegisterScene(string name, Action builder)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, builder));
        }

        /// <summary>
        /// One frame of the given seconds: Start for behaviours that have not started, the input
        /// (touches, taps, trigger messages), Update, due Invokes, OnGUI, then the end of the frame:
        /// a requested scene loads and destroyed objects go.
        /// </summary>
        public static void Frame(float seconds, Action input = null)
        {
            Time.deltaTime = seconds * Time.timeScale;
            scaledTime += Time.deltaTime;
            StartNew();
            if (input != null)
            {
                Run(input);
            }
            foreach (MonoBehaviour behaviour in Running().Where(b => b.started))
            {
                Call(behaviour, "Update");
            }
            foreach (var due in invokes.Where(i => i.Item3 <= scaledTime).OrderBy(i => i.Item3).ToList())
            {
                invokes.Remove(due);
                Call(due.Item1, due.Item2);
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                Call(behaviour, "OnGUI");
            }
            keyDown = null;
            keyUp = null;
            touch = null;
            if (sceneToLoad != null)
            {
                object scene = sceneToLoad;
                sceneToLoad = null;
                Load(scene);
            }
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
        }

        /// <summary>The key is down on one frame and up on the next.</summary>
        public static void PressKey(KeyCode key)
        {
            keyDown = key;
            Frame(0);
            keyUp = key;
            Frame(0);
        }

        /// <summary>A touch at a point in GUI coordinates, seen by one frame's OnGUI.</summary>
        public static void Touch(float x, float y)
        {
            touch = Tuple.Create(x, y);
            Frame(0);
        }

        internal static void LoadAfterFrame(object scene)
        {
            sceneToLoad = scene;
        }

        // Objects kept by DontDestroyOnLoad stay; the new scene's behaviours wake, then start.
        static void Load(object scene)
        {
            int index = scene is int ? (int)scene : scenes.FindIndex(s => s.Key == (string)scene);
            if (index < 0 || index >= scenes.Count)
            {
                throw new ArgumentException("no scene " + scene);
            }
            objects.RemoveAll(o => !o.kept);
            invokes.RemoveAll(i => !objects.Contains(i.Item1.gameObject));
            building = true;
            try
            {
                scenes[index].Value();
            }
            finally
            {
                building = false;
            }
            AwakeActive();
            StartNew();
        }

        internal static void Add(GameObject go)
        {
            objects.Add(go);
        }

        internal static void Destroy(Object obj)
        {
            destroyed.Add((GameObject)obj);
        }

        internal static void Invoke(MonoBehaviour behaviour, string methodName, float time)
        {
            invokes.Add(Tuple.Create(behaviour, methodName, scaledTime + time));
        }

        internal static IEnumerable<GameObject> Active()
        {
            return objects.Where(o => o.activeInHierarchy);
        }

        /// <summary>Awake, once, for each behaviour on an active object; none while a scene is built.</summary>
        internal static void AwakeActive()
        {
            if (building)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in Active().ToList().SelectMany(o => o.GetComponents<MonoBehaviour>()))
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
            }
        }

        static void StartNew()
        {
            foreach (MonoBehaviour behaviour in Running().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
        }

        // Enabled behaviours on active objects, checked again as each is reached.
        static IEnumerable<MonoBehaviour> Running()
        {
            return objects.ToList().SelectMany(o => o.GetComponents<MonoBehaviour>())
                .Where(b => b.enabled && b.gameObject.activeInHierarchy);
        }

        /// <summary>Calls a script's method by name, if it has one, as the engine calls its messages.</summary>
        internal static void Call(MonoBehaviour target, string methodName, params object[] args)
        {
            var key = Tuple.Create(target.GetType(), methodName);
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                methods[key] = method = key.Item1.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (method != null)
            {
                Run(() => method.Invoke(target, method.GetParameters().Length == args.Length ? args : null));
            }
        }

        /// <summary>An exception in a script is printed and the frame goes on, as in the engine.</summary>
        static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception cause = e is TargetInvocationException ? e.InnerException : e;
                Debug.Log(cause.GetType().Name + ": " + cause.Message);
            }
        }
    }
}
