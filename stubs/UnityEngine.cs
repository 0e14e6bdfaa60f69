// A plain stand-in for the Unity engine, so that the game's scripts build and run outside Unity. It
// holds only the members they call; the example program does the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only deactivates the object, unlike Unity, which removes it at the end of the frame.
        /// </summary>
        public static void Destroy(GameObject gameObject)
        {
            gameObject.SetActive(false);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class GameObject : Object
    {
        public Transform transform;
        public bool activeSelf = true;
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Sends Awake to the new component, as the engine does.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A message that no component has is ignored silently, unlike Unity, which by default logs
        /// an error. Only parameterless methods are looked up.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                Send(component, methodName);
            }
        }

        /// <summary>
        /// Private methods of a base class are found only by asking that class itself.
        /// </summary>
        private static void Send(Component component, string methodName)
        {
            for (Type type = component.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(component, null);
                    return;
                }
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        private readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent)
        {
            parent.children.Add(this);
        }

        public Transform Find(string childName) => children.Find(child => child.gameObject.name == childName);
    }

    public class SpriteRenderer : Component
    {
        public Color color;
    }

    public class BoxCollider2D : Component { }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        private float playTime = float.NegativeInfinity;

        public bool isPlaying => loop || Time.time < playTime + clip.length;

        public void Play()
        {
            playTime = Time.time;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 vector) => new Vector3(vector.x, vector.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public static class Time
    {
        /// <summary>
        /// A settable field here, unlike Unity's read-only Time.time, which the engine advances.
        /// </summary>
        public static float time;
    }

    public static class Input
    {
        /// <summary>
        /// Settable here, unlike Unity's read-only Input.mousePosition, which follows the real
        /// pointer.
        /// </summary>
        public static Vector3 mousePosition;
    }

    public static class Mathf
    {
        public static float Abs(float value) => Math.Abs(value);
    }

    public static class Application
    {
        public static void Quit()
        {
            Environment.Exit(0);
        }
    }
}
