// Stand-in for the Unity engine: only what src/ and the example call, doing what the engine does for them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Takes a component off its object at once and does nothing for a GameObject, unlike
        /// Unity, which destroys either after the current frame's update.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component component)
                component.gameObject.components.Remove(component);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public int layer;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            component.Call("Awake");
            if (components.Contains(component))
                component.Call("OnEnable");
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        // Calls the parameterless method of that name on every component of the object; no receiver is no error.
        public void SendMessage(string methodName, SendMessageOptions options)
        {
            foreach (var component in gameObject.components.ToArray())
                component.Call(methodName);
        }

        internal void Call(string methodName)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            GetType().GetMethod(methodName, flags, null, Type.EmptyTypes, null)?.Invoke(this, null);
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class Camera : Behaviour
    {
        public static Camera main { get; private set; }

        /// <summary>
        /// The first Camera built becomes main for good, unlike Unity, which picks the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public Camera()
        {
            if (main == null)
                main = this;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>
        /// Always true here, unlike Unity, where it is true only inside the editor.
        /// </summary>
        public static bool isEditor => true;
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}
