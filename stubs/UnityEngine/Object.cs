// A stand-in of the Unity engine, written from the calls of the scripts in src/: objects, components
// and the hierarchy. It is not the engine: no physics, rendering or assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Engine.Copy(original as GameObject);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy as T;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            // A component passed here gives a null target, so this stub never removes a lone
            // component, unlike Unity, which destroys just that component.
            Engine.destroys.Add((obj as GameObject, Time.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Engine.kept.Add(target as GameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public readonly List<Component> components = new List<Component>();
        public bool live = true;

        /// <summary>
        /// A new object is in the scene, as in the engine.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T());
        }

        public Component Add(Component c)
        {
            c.gameObject = this;
            if (c is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(c);
            if (c is MonoBehaviour b)
            {
                Engine.fresh.Add(b);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag);
        }

        /// <summary>
        /// Calls the method of that name, private too, on each script of this object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method name that no script has is passed over silently, unlike Unity, whose
            // SendMessage by default logs an error when nothing receives it.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Call(b, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public new string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] public bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Engine.Resume(c);
            return c;
        }
    }

    public class Coroutine
    {
        public MonoBehaviour owner;
        public IEnumerator routine;
        public float due;
        public int frame;
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Position is kept relative to the parent, so a child follows it; rotation is kept as set.
    /// </summary>
    public class Transform : Component
    {
        [NonSerialized] public Transform parentTransform;
        [NonSerialized] public List<Transform> children = new List<Transform>();
        private Vector3 local;
        private Quaternion rot = new Quaternion(0, 0, 0, 1);

        public Vector3 position
        {
            // A parent's rotation and scale play no part here, unlike Unity, where the world
            // position turns and scales with them.
            get { return parent == null ? local : parent.position + local; }
            set { local = parent == null ? value : value - parent.position; }
        }

        public Quaternion rotation
        {
            get { return rot; }
            set { rot = value.normalized; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform Find(string name)
        {
            return children.FirstOrDefault(c => c.name == name);
        }

        public void Translate(Vector3 translation)
        {
            // This moves along the world axes whatever the rotation, unlike Unity's default, which
            // moves along the object's own axes.
            position += translation;
        }
    }

    public class RectTransform : Transform
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
    }
}
