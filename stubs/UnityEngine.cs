// Stand-in for the Unity engine (namespace UnityEngine). It is not Unity and draws nothing: it holds
// only the members these scripts call, and the engine's own part that the start drives: activating
// an object calls Awake, OnEnable and Start; a clock fires Invoke and InvokeRepeating; art is a blank
// placeholder; text data comes from the Resources folder; PlayerPrefs are kept in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // As in Unity, a destroyed object (here: one of a scene that Engine.Reset cleared) is false.
        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            foreach (GameObject go in GameObject.all)
            {
                T component = go.GetComponent<T>();
                if (component && go.activeInHierarchy)
                    return component;
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        public string tag = "Untagged";

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            all.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // In this stub, deactivating only marks the behaviours as not live; Unity would also
            // call their OnDisable.
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
                Engine.Wake(Engine.Behaviours(this));
            else if (was && !activeInHierarchy)
                Engine.Behaviours(this).ForEach(b => b.live = false);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = Attach((Component)Activator.CreateInstance(type));
            if (component is MonoBehaviour behaviour && activeInHierarchy)
                Engine.Wake(new List<MonoBehaviour> { behaviour });
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // In this stub, a tag that is not defined gives null; Unity throws for an undefined
            // tag.
            return all.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }

        private Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component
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
        internal bool awoken, started, live;

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Schedule(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.Cancel(this, methodName);
        }

        internal void Call(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                // In this stub, a method name that does not exist is silently skipped; Unity logs
                // an error when Invoke cannot find the method.
                method?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public class Transform : Component
    {
        private Transform mParent;
        private readonly List<Transform> children = new List<Transform>();
        public Vector3 position;

        public Transform parent
        {
            get { return mParent; }
            set
            {
                mParent?.children.Remove(this);
                mParent = value;
                value?.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform FindChild(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.children.FirstOrDefault(child => child.name == part);
                if (found == null)
                    return null;
            }
            return found;
        }

        public void SetAsLastSibling()
        {
            parent = mParent;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            // In this stub, only the first active object tagged MainCamera is checked, and its
            // Camera is returned even when disabled; Unity gives the first enabled camera with
            // that tag.
            get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            // In this stub, any name is stored; Unity warns and sets nothing when the Animator has
            // no parameter of that name.
            bools[name] = value;
            Console.WriteLine("[animator] " + gameObject.name + " " + name + " = " + value);
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public static class AudioSource
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Console.WriteLine("[sound] " + clip.name + " at volume " + volume);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Resources
    {
        public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        // Art is a blank placeholder named after the file; a TextAsset is read from the folder.
        public static T Load<T>(string path) where T : Object, new()
        {
            // In this stub, art loads as a blank placeholder for any path, never null, and a
            // missing folder throws; Unity returns null when nothing is at the path.
            T asset = new T { name = Path.GetFileName(path) };
            if (asset is TextAsset textAsset)
            {
                string file = Directory.GetFiles(Path.Combine(folder, Path.GetDirectoryName(path)), Path.GetFileName(path) + ".*").FirstOrDefault();
                if (file == null)
                    return null;
                textAsset.text = File.ReadAllText(file);
            }
            return asset;
        }
    }

    public static class PlayerPrefs
    {
        private static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";
        private static Dictionary<string, string> values;

        /// <summary>The engine's part: which file holds the saved data (one key=value a line).</summary>
        public static void UseFile(string file)
        {
            path = file;
            values = null;
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(path))
                        foreach (string line in File.ReadAllLines(path).Where(l => l.Contains('=')))
                            values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            // In this stub, GetInt parses whatever string the key holds; Unity keeps ints and
            // strings apart and gives the default for a key saved as another type.
            return Values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            // In this stub, every set writes the whole file at once; Unity writes to disk only on
            // PlayerPrefs.Save or when the application quits.
            File.WriteAllLines(path, Values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }
    }

    /// <summary>
    /// The engine's own loop, which the start drives in place of Unity's player: the clock, the
    /// Invoke calls it fires, and the lifecycle calls of activated objects.
    /// </summary>
    public static class Engine
    {
        private class Call
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float repeat;
            public long order;
        }

        private static readonly List<Call> calls = new List<Call>();
        private static long order;

        public static double time { get; private set; }

        /// <summary>Destroys the scene and stops the clock's calls, for a new launch.</summary>
        public static void Reset()
        {
            GameObject.all.ForEach(go => { go.destroyed = true; go.components.ForEach(c => c.destroyed = true); });
            GameObject.all.Clear();
            calls.Clear();
            time = 0;
        }

        public static void Advance(double seconds)
        {
            double end = time + seconds;
            Call next;
            while ((next = calls.Where(c => c.due <= end).OrderBy(c => c.due).ThenBy(c => c.order).FirstOrDefault()) != null)
            {
                time = next.due;
                if (next.repeat > 0 && next.target)
                {
                    next.due += next.repeat;
                    next.order = order++;
                }
                else
                {
                    calls.Remove(next);
                }
                if (next.target)
                    next.target.Call(next.method);
            }
            time = end;
        }

        internal static void Schedule(MonoBehaviour target, string method, float delay, float repeat)
        {
            calls.Add(new Call { target = target, method = method, due = time + delay, repeat = repeat, order = order++ });
        }

        internal static void Cancel(MonoBehaviour target, string method)
        {
            calls.RemoveAll(c => c.target == target && c.method == method);
        }

        internal static List<MonoBehaviour> Behaviours(GameObject go)
        {
            List<MonoBehaviour> found = go.components.OfType<MonoBehaviour>().ToList();
            for (int i = 0; i < go.transform.childCount; i++)
                if (go.transform.GetChild(i).gameObject.activeSelf)
                    found.AddRange(Behaviours(go.transform.GetChild(i).gameObject));
            return found;
        }

        // As Unity does: Awake once, then OnEnable on each activation unless Awake deactivated the
        // object; Start once, after the whole activated part has had its Awake and OnEnable.
        internal static void Wake(List<MonoBehaviour> behaviours)
        {
            foreach (MonoBehaviour b in behaviours.Where(b => b.gameObject.activeInHierarchy))
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    b.Call("Awake");
                }
                if (!b.live && b.gameObject.activeInHierarchy)
                {
                    b.live = true;
                    b.Call("OnEnable");
                }
            }
            // In this stub, Start runs at once, right after Awake and OnEnable; Unity delays Start
            // until just before the object's first frame update.
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                b.Call("Start");
            }
        }
    }
}
