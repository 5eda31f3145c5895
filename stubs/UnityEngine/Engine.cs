// A plain stand-in for the Unity engine, not Unity itself: a scene of GameObjects, the frame step
// that the host calls, contacts between circle colliders, prefabs, scene loads and SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// The clone keeps the original's name and gets Awake only at the next frame step, whereas
        /// Unity adds a (Clone) suffix and runs Awake during Instantiate.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject go = original.Clone(null);
            go.transform.position = position;
            return go;
        }

        /// <summary>
        /// The object leaves the scene at once, and a component passed here stays in place; Unity
        /// delays destruction to the end of the frame and does remove a destroyed component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.SetParent(null);
                go.Leave();
            }
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool inScene = true;
        public Transform transform;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here: no OnEnable or OnDisable is sent, as Unity would send.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>()
        {
            return components.OfType<T>().Concat(transform.children.Where(t => t.gameObject.activeSelf)
                .SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        /// <summary>
        /// Awake waits for the next frame step, unlike Unity, which calls it inside AddComponent on
        /// an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>Calls the method, private ones too, on each MonoBehaviour of this object, as Unity does.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method name that no MonoBehaviour has is ignored silently, whereas Unity by
            // default logs an error when nothing receives the message.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                b.Call(methodName, value);
            }
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject go = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            go.components = components.Select(c => c.Copy(go)).ToList();
            go.transform = go.GetComponent<Transform>();
            go.transform.parent = parent;
            parent?.children.Add(go.transform);
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone(go.transform);
            }
            return go;
        }

        internal void Leave()
        {
            inScene = false;
            Engine.scene.Remove(this);
            foreach (Transform child in transform.children)
            {
                child.gameObject.Leave();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        internal virtual Component Copy(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; internal set; }
        public int childCount => children.Count;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only a direct child's exact name matches; Unity also accepts a path with slashes.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(t => t.gameObject.name == name);
        public int GetSiblingIndex() => parent == null ? 0 : parent.children.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            if (parent == null)
            {
                return;
            }
            parent.children.Remove(this);
            parent.children.Insert(Math.Clamp(index, 0, parent.children.Count), this);
        }

        /// <summary>Keeps the world position, as Unity does.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        internal override Component Copy(GameObject owner)
        {
            Transform t = (Transform)base.Copy(owner);
            t.children = new List<Transform>();
            return t;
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

        /// <summary>Runs the coroutine to its end at once.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Yielded values are ignored, so waits take no frame time; Unity resumes the coroutine
            // on later frames.
            while (routine.MoveNext())
            {
            }
        }

        internal void Call(string methodName, object value = null)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        internal override Component Copy(GameObject owner)
        {
            MonoBehaviour b = (MonoBehaviour)base.Copy(owner);
            b.awoken = b.started = false;
            return b;
        }
    }

    /// <summary>A circle collider: two that come to overlap send OnTriggerEnter2D to both sides.</summary>
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
    }

    /// <summary>An orthographic camera over a portrait screen: converts between screen pixels and world units.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth = 1080, pixelHeight = 1920;
        /// <summary>
        /// The screen here is fixed at 1080 by 1920; Unity takes the camera's pixel size from the
        /// screen.
        /// </summary>
        public static Camera main => Engine.scene.FirstOrDefault(g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera>();

        float Unit => 2 * orthographicSize / pixelHeight;

        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(transform.position.x + (p.x - pixelWidth / 2f) * Unit, transform.position.y + (p.y - pixelHeight / 2f) * Unit, p.z);

        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3((p.x - transform.position.x) / Unit + pixelWidth / 2f, (p.y - transform.position.y) / Unit + pixelHeight / 2f, p.z);
    }

    /// <summary>What the host calls: the frame step, the scenes it builds, prefabs and a fresh start.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        private static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Begin();
            ForEach("Update");
            Begin();
            ForEach("LateUpdate");
            // Contacts are checked after LateUpdate, whereas Unity runs its physics and trigger
            // messages before Update; here no Rigidbody2D is needed and no exit or stay message is
            // sent.
            Contacts();
            foreach (AudioSource a in scene.SelectMany(g => g.components.OfType<AudioSource>()).ToList())
            {
                a.Tick(seconds);
            }
        }

        /// <summary>Takes a GameObject and its children out of play, to be a prefab.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.Leave();
            return go;
        }

        /// <summary>Sends a message to every active object, as Unity sends OnApplicationFocus.</summary>
        public static void Broadcast(string methodName, object value)
        {
            foreach (GameObject g in scene.Where(g => g.activeInHierarchy).ToList())
            {
                g.SendMessage(methodName, value);
            }
        }

        public static void Reset()
        {
            Load(-1);
            PlayerPrefs.prefs.Clear();
            AndroidJavaObject.calls.Clear();
            Time.timeScale = 1;
            Application.hasQuit = false;
            Random.rng = new System.Random(1);
        }

        internal static void Load(int index)
        {
            foreach (GameObject g in scene.ToList())
            {
                g.inScene = false;
            }
            scene.Clear();
            contacts.Clear();
            if (scenes.TryGetValue(index, out Action build))
            {
                build();
            }
        }

        private static bool Live(Component c) => c.gameObject.inScene && c.gameObject.activeInHierarchy && c.gameObject.components.Contains(c);
        private static List<MonoBehaviour> Behaviours() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        private static void Begin()
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && b.enabled))
            {
                if (Live(b))
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
        }

        private static void ForEach(string methodName)
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
            {
                if (Live(b) && b.enabled)
                {
                    b.Call(methodName);
                }
            }
        }

        private static void Contacts()
        {
            List<Collider2D> cols = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Vector3 d = cols[i].transform.position - cols[j].transform.position;
                    float r = cols[i].radius + cols[j].radius;
                    if (d.x * d.x + d.y * d.y > r * r)
                    {
                        continue;
                    }
                    now.Add((cols[i], cols[j]));
                    if (contacts.Contains((cols[i], cols[j])))
                    {
                        continue;
                    }
                    foreach ((Collider2D a, Collider2D b) in new[] { (cols[i], cols[j]), (cols[j], cols[i]) })
                    {
                        if (Live(a) && Live(b))
                        {
                            a.gameObject.SendMessage("OnTriggerEnter2D", b);
                        }
                    }
                }
            }
            contacts = now;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Application
    {
        /// <summary>Set when the game quits the app.</summary>
        public static bool hasQuit;
        public static void Quit() => hasQuit = true;
        /// <summary>
        /// The level loads at once, in the middle of the frame; Unity finishes a scene load in the
        /// next frame.
        /// </summary>
        public static void LoadLevel(int index) => Engine.Load(index);
    }

    /// <summary>A sprite from a PNG under Resources/ beside the program, or a prefab the host registered.</summary>
    public static class Resources
    {
        public static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (prefabs.TryGetValue(path, out Object o) || !File.Exists(file))
            {
                return o;
            }
            Texture2D t = new Texture2D(1, 1);
            t.LoadImage(File.ReadAllBytes(file));
            Sprite s = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
            s.name = path;
            return s;
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Empties the scene and builds the one the host registered for that index.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
    }
}
