// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.Events): only the
// members that the game's scripts and the example call, run the way Unity runs them, with no rendering,
// physics or sound. Engine is the host's side: it registers scene builders, loads scenes and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>False when the object is null or destroyed, as in Unity.</summary>
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object o)
        {
            Engine.destroyed.Add(o);
        }

        /// <summary>The first component of type T on an active object.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.components.OfType<T>().FirstOrDefault(c => (c as Component).gameObject.activeInHierarchy);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>
        /// Any string can be assigned here. In Unity, assigning a tag not defined in the project's
        /// tag list throws.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        /// <summary>Awake runs for what this activates before SetActive returns.</summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            // Only Awake is sent, and only outside loading. Unity also sends OnEnable when an
            // object becomes active and OnDisable when it becomes inactive.
            if (!was && activeInHierarchy && !Engine.loading)
            {
                Engine.Wake(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            // Unity sends Awake right away when a component is added to an active object. This
            // stub never sends Awake from AddComponent, so a component added after the scene has
            // loaded gets Start but no Awake.
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>Searches this object and its active children, depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default(T);
            }
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
            {
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>The first active object with that name.</summary>
        public static GameObject Find(string name)
        {
            // Only exact names match here. Unity's GameObject.Find also walks the hierarchy when
            // the name contains "/".
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Position is a plain per-transform field. Moving a parent does not move its children,
        /// unlike Unity, where children follow the parent's position.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent { get; private set; }
        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.scaledTime + time });
        }

        /// <summary>Runs to the first yield at once, then on in the frames after.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(new Engine.Routine { owner = this, steps = routine });
        }

        public void StopAllCoroutines()
        {
            Engine.routines.RemoveAll(r => r.owner == this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
        public Vector3 relativeVelocity;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class AnimationClip : Object
    {
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool isPlaying { get; private set; }

        public bool Play()
        {
            // isPlaying stays true once Play has run with a clip. In Unity it turns false when a
            // non-looping clip ends.
            isPlaying = clip;
            return isPlaying;
        }
    }

    public class Sprite : Object
    {
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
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

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
    }

    public static class Mathf
    {
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keysDown.Contains(key);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            // Only the flag is set here. The current frame finishes and the host's loop stops,
            // whereas Unity closes the player.
            Engine.QuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    public static class QualitySettings
    {
        static int level = 3;

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            level = index;
        }

        public static int GetQualityLevel()
        {
            return level;
        }
    }

    /// <summary>Kept in memory; a key read as another type than it was saved gives the default.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;

        static T Get<T>(string key, T defaultValue)
        {
            return values.TryGetValue(key, out object value) && value is T t ? t : defaultValue;
        }
    }

    /// <summary>Unity writes these to its log, not to the player's screen: here, standard error.</summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>
    /// The host's side of the engine: scene builders, scene loading, the frame loop, keys and collisions.
    /// </summary>
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double due;
            public int frame;
        }

        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static double scaledTime;
        internal static bool loading;
        internal static string sceneToLoad;
        static int frameCount;

        public static string SceneName { get; private set; }
        public static bool QuitRequested;
        public static IEnumerable<GameObject> Objects => objects;
        public static IDictionary<string, object> Prefs => PlayerPrefs.values;

        public static void RegisterScene(string name, Action build)
        {
            builders[name] = build;
        }

        /// <summary>Destroys the current scene's objects, builds the named one and wakes its active objects.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject g in objects.ToList())
            {
                Remove(g);
            }
            invokes.Clear();
            routines.Clear();
            SceneName = name;
            loading = true;
            builders[name]();
            loading = false;
            foreach (Component c in components.ToList())
            {
                if (c.gameObject.activeInHierarchy)
                {
                    Wake(c);
                }
            }
        }

        /// <summary>One frame of that many unscaled seconds.</summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            scaledTime += Time.deltaTime;
            // A frame sends only Start and Update. Unity also sends FixedUpdate and LateUpdate,
            // and neither is ever called here.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
                {
                    Send(b, "Update");
                }
            }
            foreach (Invocation i in invokes.Where(i => i.due <= scaledTime).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(i);
                if (i.target)
                {
                    Send(i.target, i.method);
                }
            }
            foreach (Routine r in routines.ToList())
            {
                routines.Remove(r);
                if (r.owner.gameObject.activeInHierarchy && !r.owner.destroyed)
                {
                    if (r.frame < frameCount && r.due <= scaledTime) Step(r); else routines.Add(r);
                }
            }
            keysDown.Clear();
            foreach (Object o in destroyed.ToList())
            {
                Remove(o as GameObject ?? (o as Component).gameObject);
            }
            destroyed.Clear();
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                LoadScene(name);
            }
        }

        /// <summary>The key is down in the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        /// <summary>Delivers OnCollisionEnter to the components of both objects.</summary>
        public static void Collide(GameObject a, GameObject b, float speed)
        {
            foreach (Component c in a.components.ToList())
            {
                // The message goes to every component of both objects, with the speed placed on
                // the x axis. Unity delivers collisions only between objects that have colliders
                // and a rigidbody.
                Send(c, "OnCollisionEnter", new Collision { gameObject = b, relativeVelocity = new Vector3(speed, 0, 0) });
            }
            foreach (Component c in b.components.ToList())
            {
                Send(c, "OnCollisionEnter", new Collision { gameObject = a, relativeVelocity = new Vector3(-speed, 0, 0) });
            }
        }

        internal static void Wake(GameObject root)
        {
            foreach (Component c in components.ToList())
            {
                for (Transform t = c.transform; t != null; t = t.parent)
                {
                    if (t == root.transform && c.gameObject.activeInHierarchy)
                    {
                        Wake(c);
                    }
                }
            }
        }

        static void Wake(Component c)
        {
            if (c is MonoBehaviour b && !b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
        }

        internal static void Step(Routine r)
        {
            if (r.steps.MoveNext())
            {
                r.due = scaledTime + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
                r.frame = frameCount;
                routines.Add(r);
            }
        }

        static void Remove(GameObject g)
        {
            while (g.transform.childCount > 0)
            {
                Remove(g.transform.GetChild(0).gameObject);
            }
            g.transform.SetParent(null);
            g.destroyed = true;
            foreach (Component c in g.components)
            {
                if (c is MonoBehaviour b && b.awoken)
                {
                    Send(b, "OnDestroy");
                }
                c.destroyed = true;
                components.Remove(c);
            }
            objects.Remove(g);
        }

        /// <summary>Calls a message method by name, private ones too; an exception is logged, as Unity does.</summary>
        static void Send(Component target, string method, params object[] args)
        {
            // The method must take exactly the argument types passed. An OnCollisionEnter declared
            // with no parameter, which Unity accepts, is never called here.
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, args.Select(a => a.GetType()).ToArray(), null);
            try
            {
                m?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.SceneName };
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
