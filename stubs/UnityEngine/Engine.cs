// A stand-in of the Unity engine: the frame loop that the engine runs for the scripts, with time,
// input, coroutines, copies, delayed destroys and scene loads. Engine is no type of the real
// engine: it is the door through which the example host and the tests play the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static List<MonoBehaviour> fresh = new List<MonoBehaviour>();
        public static List<Coroutine> coroutines = new List<Coroutine>();
        public static List<(GameObject target, float due)> destroys = new List<(GameObject, float)>();
        public static HashSet<GameObject> kept = new HashSet<GameObject>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Builds the named scene; the host sets it.
        /// </summary>
        public static Action<string> buildScene;
        public static string scene, sceneToLoad;
        public static int frame;

        /// <summary>
        /// Starts anew: no objects, time 0, nothing held, then the named scene.
        /// </summary>
        public static void Start(string name)
        {
            objects.Clear();
            fresh.Clear();
            coroutines.Clear();
            destroys.Clear();
            kept.Clear();
            Input.held.Clear();
            Input.before.Clear();
            frame = 0;
            Time.time = 0;
            scene = name;
            buildScene(name);
        }

        /// <summary>
        /// Takes an object the host built out of the scene, so that it is only a prefab to copy.
        /// </summary>
        public static GameObject Prefab(GameObject original)
        {
            original.live = false;
            objects.Remove(original);
            foreach (Transform child in original.transform.children)
            {
                Prefab(child.gameObject);
            }
            return original;
        }

        public static void Frame()
        {
            frame++;
            Time.time += Time.deltaTime;
            while (fresh.Count > 0)
            {
                List<MonoBehaviour> starting = fresh.Where(b => b.gameObject.live).ToList();
                fresh.Clear();
                foreach (MonoBehaviour b in starting)
                {
                    Call(b, "Awake");
                }
                foreach (MonoBehaviour b in starting)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (GameObject o in objects.ToList())
            {
                foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
                {
                    if (b.started && b.enabled && o.live)
                    {
                        Call(b, "Update");
                        Call(b, "FixedUpdate");
                    }
                }
            }
            List<Coroutine> waiting = coroutines;
            coroutines = new List<Coroutine>();
            foreach (Coroutine c in waiting)
            {
                if (c.frame < frame && c.due <= Time.time)
                {
                    Resume(c);
                }
                else if (c.owner.gameObject.live)
                {
                    coroutines.Add(c);
                }
            }
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(d);
                Remove(d.target);
            }
            if (sceneToLoad != null)
            {
                foreach (GameObject o in objects.Where(o => o.transform.parent == null && !kept.Contains(o)).ToList())
                {
                    Remove(o);
                }
                scene = sceneToLoad;
                sceneToLoad = null;
                buildScene(scene);
            }
            Input.before = new HashSet<string>(Input.held);
        }

        /// <summary>
        /// Runs a coroutine to its next yield, unless its object is gone.
        /// </summary>
        public static void Resume(Coroutine c)
        {
            if (!c.owner.gameObject.live)
            {
                return;
            }
            try
            {
                if (!c.routine.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.Log(c.owner.GetType().Name + ": " + e);
                return;
            }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.due = Time.time + (wait == null ? 0 : wait.seconds);
            c.frame = frame;
            coroutines.Add(c);
        }

        /// <summary>
        /// Calls a script's method by name, private too; like the engine, an exception is logged and
        /// the game goes on.
        /// </summary>
        public static void Call(MonoBehaviour b, string name, object value = null)
        {
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo m))
            {
                m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(b.GetType(), name)] = m;
            }
            try
            {
                m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(b.GetType().Name + "." + name + ": " + e.InnerException);
            }
        }

        static void Remove(GameObject o)
        {
            o.transform.parent = null;
            Prefab(o);
        }

        /// <summary>
        /// Copies an object with its children and every component's fields; references into the
        /// original's own hierarchy point at the copy's parts.
        /// </summary>
        public static GameObject Copy(GameObject original)
        {
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(original, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Key is Component from)
                {
                    CopyFields(from, pair.Value, map);
                }
            }
            return copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            map[original] = copy;
            foreach (Component c in original.components)
            {
                map[c] = c.GetType() == typeof(Transform) ? copy.transform : copy.Add((Component)Activator.CreateInstance(c.GetType()));
            }
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject, map).transform.parent = copy.transform;
            }
            return copy;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)))
                    {
                        continue;
                    }
                    object value = f.GetValue(from);
                    if (value != null && map.TryGetValue(value, out object mapped))
                    {
                        value = mapped;
                    }
                    else if (value is Array array)
                    {
                        value = array.Clone();
                    }
                    f.SetValue(to, value);
                }
            }
        }
    }

    public static class Time
    {
        public static float time;
        /// <summary>
        /// A power of two, so that Time.time stays exact.
        /// </summary>
        public static float deltaTime = 1f / 64;
        /// <summary>
        /// The physics step; FixedUpdate runs once a frame here.
        /// </summary>
        public static float fixedDeltaTime = 1f / 64;
    }

    /// <summary>
    /// The host sets what is held ("d", "1", "mouse0") and where the mouse is.
    /// </summary>
    public static class Input
    {
        public static HashSet<string> held = new HashSet<string>();
        public static HashSet<string> before = new HashSet<string>();
        public static Vector3 mousePosition;

        public static bool GetKey(string name)
        {
            return held.Contains(name);
        }

        public static bool GetMouseButton(int button)
        {
            return held.Contains("mouse" + button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetMouseButton(button) && !before.Contains("mouse" + button);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }

        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name)
        {
            Engine.sceneToLoad = name;
        }
    }
}
