// Stand-in for Unity's engine, not Unity: the objects, components and renderers of a scene.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            // Finds inactive objects too; Unity's GameObject.Find returns only active ones.
            return Engine.objects.Find(o => o.name == name);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        // This object's components and those of everything below it.
        public T[] GetComponentsInChildren<T>()
        {
            return GetComponents<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            // Only sets the flag, unlike Unity: children stay active, and no OnEnable or OnDisable
            // runs.
            activeSelf = value;
        }

        // Calls the method on each script of this object, even a private one, as Unity does for mouse and animation events.
        public void SendMessage(string methodName)
        {
            foreach(MonoBehaviour script in GetComponents<MonoBehaviour>())
            {
                Engine.Call(script, methodName);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        internal readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent)
        {
            // Only adds this child to the new parent's list, so an earlier parent keeps it too;
            // Unity moves it.
            parent.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Camera : Behaviour
    {
        // The loaded scene's camera.
        public static Camera main
        {
            // Takes the first camera on any object; Unity's Camera.main is the first enabled
            // camera tagged MainCamera.
            get { return Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color;
        public int sortingOrder;
    }

    // Stands in for the animator controller too: per trigger, the message that its clip's animation event sends.
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, string> clipEvents = new Dictionary<string, string>();
        readonly HashSet<string> triggers = new HashSet<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }

        public void ResetTrigger(string name)
        {
            triggers.Remove(name);
        }

        internal void Run()
        {
            foreach(KeyValuePair<string, string> clipEvent in clipEvents)
            {
                if(triggers.Remove(clipEvent.Key))
                {
                    gameObject.SendMessage(clipEvent.Value);
                }
            }
        }
    }
}
