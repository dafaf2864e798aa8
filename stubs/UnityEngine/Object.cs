// Plain stand-in for the Unity engine (not Unity): its objects, components and behaviours, with only
// the members that the game's scripts and the player call. The frame loop behind them is Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            Engine.Keep(obj);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(typeof(T));
        }

        internal Component Add(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(need.type.IsInstanceOfType))
                    Add(need.type);
            }
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
                Engine.Wake(behaviour);
            return component;
        }

        /// <summary>
        /// An engine or add-on component that the object lacks is made blank and enabled the first
        /// time it is asked for; a script is never made up.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            var found = components.OfType<T>().FirstOrDefault();
            if (found == null && !typeof(MonoBehaviour).IsAssignableFrom(typeof(T)))
                found = (T)Add(typeof(T));
            return found;
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Calls the method on each behaviour that has it; no receiver is an error, as in Unity.
        /// </summary>
        public void SendMessage(string methodName)
        {
            if (!Engine.Send(this, methodName, null))
                Engine.Error("SendMessage " + methodName + " has no receiver on " + name);
        }

        /// <summary>
        /// The active object of that name; an inactive one is not found. A name that no loaded
        /// object has gets a blank placeholder, the scene's missing art.
        /// </summary>
        public static GameObject Find(string name)
        {
            var named = Engine.objects.Where(o => o.name == name).ToList();
            if (named.Count == 0)
                return new GameObject(name);
            return named.FirstOrDefault(o => o.activeInHierarchy);
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string name
        {
            get { return gameObject.name; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public override string ToString()
        {
            return GetType().Name;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public override string ToString()
        {
            return GetType().Name + (enabled ? " enabled" : " disabled");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    /// <summary>
    /// World position is the parent's world position plus the local one; rotation and scale are
    /// not inherited.
    /// </summary>
    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>
        /// Setting it keeps the world position.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        /// <summary>
        /// A direct child, active or not.
        /// </summary>
        public Transform Find(string name)
        {
            return children.FirstOrDefault(c => c.name == name);
        }

        public override string ToString()
        {
            return "position " + localPosition + ", scale " + localScale + ", rotation " + localEulerAngles;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
