// Stand-in for the Unity engine's object model (Unity cannot run here; not the real engine):
// Object, Component, Behaviour, MonoBehaviour, GameObject, Transform and the plain components the
// game's scripts use. Only the members the scripts and the example call are here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Removes a GameObject from the scene at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }

        /// <summary>Keeps the GameObject (a component keeps its own) across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Active().SelectMany(o => o.GetComponents<T>()).FirstOrDefault();
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>Calls the named method of this behaviour after that many seconds of scaled time.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool kept;
        bool active = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>The old shortcut to the Rigidbody component.</summary>
        public Rigidbody rigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }

        /// <summary>Turning on an inactive object wakes the behaviours that never ran Awake.</summary>
        public void SetActive(bool value)
        {
            bool turnsOn = value && !active;
            active = value;
            if (turnsOn)
            {
                Engine.AwakeActive();
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>Calls the named method on each behaviour that has it; inactive objects get no message.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (activeInHierarchy)
            {
                foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
                {
                    Engine.Call(behaviour, methodName, value);
                }
            }
        }

        /// <summary>Finds an active object by name.</summary>
        public static GameObject Find(string name)
        {
            return Engine.Active().FirstOrDefault(o => o.name == name);
        }

        /// <summary>Finds an active object by tag.</summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Active().FirstOrDefault(o => o.tag == tag);
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }
    }

    /// <summary>
    /// Position plus yaw (y) and pitch (x) in degrees. Children do not follow their parent.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
        Vector3 angles;

        public Vector3 localEulerAngles
        {
            get { return angles; }
            set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        public Vector3 forward
        {
            get { return Rotated(Vector3.forward); }
            set
            {
                double flat = Math.Sqrt(value.x * value.x + value.z * value.z);
                localEulerAngles = new Vector3(Degrees(Math.Atan2(-value.y, flat)), Degrees(Math.Atan2(value.x, value.z)), 0);
            }
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation)
        {
            position = position + Rotated(translation);
        }

        public void Rotate(Vector3 eulers)
        {
            localEulerAngles = angles + eulers;
        }

        // Pitch about x, then yaw about y; positive yaw turns clockwise seen from above.
        Vector3 Rotated(Vector3 v)
        {
            double pitch = angles.x * Math.PI / 180, yaw = angles.y * Math.PI / 180;
            double y = v.y * Math.Cos(pitch) - v.z * Math.Sin(pitch);
            double z = v.y * Math.Sin(pitch) + v.z * Math.Cos(pitch);
            return new Vector3((float)(v.x * Math.Cos(yaw) + z * Math.Sin(yaw)), (float)y, (float)(z * Math.Cos(yaw) - v.x * Math.Sin(yaw)));
        }

        static float Degrees(double radians)
        {
            return (float)(radians * 180 / Math.PI);
        }

        static float Wrap(float degrees)
        {
            return (degrees % 360 + 360) % 360;
        }
    }

    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class AudioSource : Behaviour
    {
        public bool loop;
        public bool mute;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("AudioSource " + gameObject.name + " plays");
        }
    }
}
