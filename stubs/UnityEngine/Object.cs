// Stand-in for the Unity engine: objects, components and the messages sent to behaviours.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        // Copies a prefab GameObject, with copies of its components, into the scene.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here; Unity's Instantiate also copies a component,
            // together with its GameObject.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.components.Clear();
            foreach (Component component in source.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.awoken = behaviour.started = false;
                }
                copy.components.Add(clone);
            }
            // The scripts pass only Quaternion.identity.
            copy.transform.position = position;
            copy.transform.eulerAngles = new Vector3(0f, 0f, 0f);
            return copy;
        }

        // The object is dropped from the scene at the end of the frame.
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).destroyed = true;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal bool destroyed;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Transform transform { get { return GetComponent<Transform>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public void SendMessage(string methodName, object value)
        {
            // With no script that has the method nothing happens here, whereas Unity's default
            // logs an error for a message with no receiver.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Send(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Call { target = this, method = methodName, time = Time.time + time });
        }

        // Calls the script's own message method, private or public, where it has one.
        internal void Send(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>
        /// A stored field that keeps any value, such as 360; Unity derives eulerAngles from the
        /// rotation and reads it back within 0 to 360.
        /// </summary>
        public Vector3 eulerAngles;

        public void Translate(Vector3 translation)
        {
            // Adds in world space; Unity's default Space.Self moves along the object's rotated
            // axes.
            position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer { }

    public class GUIText : Component
    {
        public string text = "";
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    // There is no sound device: Play only marks the source as playing.
    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    // An orthographic camera looking down the z axis.
    public class Camera : Component
    {
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                GameObject found = Host.objects.FirstOrDefault(o => o.tag == "MainCamera" && !o.destroyed);
                return found == null ? null : found.GetComponent<Camera>();
            }
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 at = transform.position;
            return new Vector3(at.x + (position.x - 0.5f) * 2f * orthographicSize * aspect,
                at.y + (position.y - 0.5f) * 2f * orthographicSize, at.z + position.z);
        }
    }
}
