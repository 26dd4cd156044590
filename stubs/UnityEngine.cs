// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement, UnityEngine.EventSystems):
// objects and components, the scripts' messages, frames, coroutines, scenes and PlayerPrefs, with a printed line
// for what a phone would show or play. The host (Engine) names the scenes, builds them and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // The host's side of the engine: the build order, what builds a scene, the keys pressed and the frames run.
    public static class Engine
    {
        public static string[] scenes = new string[0];
        public static Action<string> buildScene = name => { };
        public static bool quit;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static float frame;
        static double time;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<GameObject, double>> doomed = new List<KeyValuePair<GameObject, double>>();
        static readonly List<Action> later = new List<Action>();

        // Key down and up in the next frame.
        public static void Press(KeyCode key) { keys.Add(key); }

        // A frame of dt seconds: what came back from a service, Start for new scripts, then Update, FixedUpdate
        // and OnGUI, then the coroutines and delayed Destroys whose scaled time has come.
        public static void RunFrame(float dt)
        {
            frame = dt;
            time += Time.deltaTime;
            var answers = later.ToList();
            later.Clear();
            answers.ForEach(answer => Try(answer));
            var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var m in scripts.Where(m => m.isActiveAndEnabled && !m.started))
            {
                m.started = true;
                Message(m, "Start");
            }
            // FixedUpdate and OnGUI run exactly once a frame here; Unity runs FixedUpdate on its
            // own fixed step, zero or more times a frame, and OnGUI once per GUI event.
            foreach (var step in new[] { "Update", "FixedUpdate", "OnGUI" })
                foreach (var m in scripts.Where(m => m.isActiveAndEnabled && m.started))
                    Message(m, step);
            foreach (var c in coroutines.Where(c => c.resumeAt <= time).ToList())
            {
                coroutines.Remove(c);
                if (!c.owner.gameObject.destroyed) Step(c);
            }
            foreach (var d in doomed.Where(d => d.Value <= time).ToList())
            {
                doomed.Remove(d);
                Destroy(d.Key);
            }
            keys.Clear();
        }

        internal static bool Pressed(KeyCode key) { return keys.Contains(key); }

        // A service's answer, which comes on the next frame.
        internal static void Later(Action answer) { later.Add(answer); }

        internal static void Try(Action call)
        {
            try { call(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // Calls a script's own method by name, private too, as the engine's messages do.
        internal static void Message(MonoBehaviour m, string method, object arg = null)
        {
            MethodInfo info = m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null) return;
            Try(() =>
            {
                object result = info.Invoke(m, info.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator routine) m.StartCoroutine(routine);
            });
        }

        internal static void Step(Coroutine c)
        {
            Try(() =>
            {
                if (!c.routine.MoveNext()) return;
                c.resumeAt = time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
                coroutines.Add(c);
            });
        }

        internal static void Destroy(GameObject go, float delay)
        {
            if (delay > 0) doomed.Add(new KeyValuePair<GameObject, double>(go, time + delay));
            else Destroy(go);
        }

        static void Destroy(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var m in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (m.isActiveAndEnabled) Message(m, "OnDisable");
                Message(m, "OnDestroy");
            }
            foreach (var t in go.GetComponentsInChildren<Transform>(true))
            {
                t.gameObject.destroyed = true;
                objects.Remove(t.gameObject);
            }
            go.transform.SetParent(null);
        }

        internal static void Unload()
        {
            objects.Where(o => !o.kept && o.transform.parent == null).ToList().ForEach(Destroy);
        }
    }

    public class Object
    {
        string ownName;
        public virtual string name { get { return ownName; } set { ownName = value; } }

        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t)
        {
            // Only a GameObject is destroyed; a component passed here is left alone, where Unity
            // would remove it. With no delay, OnDisable and OnDestroy run at once, while Unity
            // finishes a destroy after the current update loop.
            if (obj is GameObject go) Engine.Destroy(go, t);
        }

        /// <summary>
        /// A component passed here throws InvalidCastException, while Unity keeps the component's
        /// GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, destroyed;
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour m && m.isActiveAndEnabled) m.Enable();
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy) return new T[0];
            return components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
        }

        // OnEnable and OnDisable for each script whose object this turns on or off.
        public void SetActive(bool value)
        {
            var scripts = GetComponentsInChildren<MonoBehaviour>(true);
            var was = scripts.Select(m => m.isActiveAndEnabled).ToArray();
            active = value;
            for (int i = 0; i < scripts.Length; i++)
            {
                if (was[i] && !scripts[i].isActiveAndEnabled) Engine.Message(scripts[i], "OnDisable");
                if (!was[i] && scripts[i].isActiveAndEnabled) scripts[i].Enable();
            }
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var m in components.OfType<MonoBehaviour>().ToList()) Engine.Message(m, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 position;
        public Vector3 eulerAngles;
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: turning a script off here does not call its OnDisable, as Unity does,
        /// though it still stops its Update.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public bool isActiveAndEnabled { get { return enabled && !gameObject.destroyed && gameObject.activeInHierarchy; } }

        internal void Enable()
        {
            if (!awoken) Engine.Message(this, "Awake");
            awoken = true;
            Engine.Message(this, "OnEnable");
        }

        // Runs to the first yield at once.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.Step(c);
            return c;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var info = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)info.Invoke(this, null));
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public class Material : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Collider : Component { }

    public class Renderer : Behaviour
    {
        Material[] slots = new Material[1];
        public Material material { get { return slots[0]; } set { slots[0] = value; } }
        // A copy, as in the engine: edit it and assign it back.
        public Material[] materials { get { return (Material[])slots.Clone(); } set { slots = (Material[])value.Clone(); } }
    }

    public class SkinnedMeshRenderer : Renderer { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound " + clip.name); }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get { return Engine.frame * timeScale; } }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.Pressed(key); }
        /// <summary>
        /// Reads the same pressed set as GetKeyDown, so a key is down and up in one frame; in Unity
        /// the up comes in a later frame.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) { return Engine.Pressed(key); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    // The engine's log, apart from what the screen shows.
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine(exception); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only, so the values are gone when the program ends; Unity saves them to
        /// disk.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application
    {
        // The build target.
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static int loadedLevel { get { return SceneManager.GetActiveScene().buildIndex; } }
        public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
        public static void OpenURL(string url) { Console.WriteLine("open url " + url); }

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }
    }

    // A Sprite for each PNG that ships under Resources/ beside the program.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(Sprite) || !File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) return null;
            return (T)(Object)new Sprite { name = Path.GetFileName(path) };
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { public Sprite sprite; }
    public class Button : Behaviour { public bool interactable = true; }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }

        public GameObject[] GetRootGameObjects()
        {
            return Engine.objects.Where(o => !o.kept && o.transform.parent == null).ToArray();
        }
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(Engine.scenes[sceneBuildIndex]); }

        // Ends the current scene, but for the objects kept across loads, and has the host build the new one.
        public static void LoadScene(string sceneName)
        {
            // Unloads and builds at once, inside the call, so code after a LoadScene already runs
            // with the new scene; Unity completes the load in the next frame.
            Engine.Unload();
            active = new Scene { name = sceneName, buildIndex = Array.IndexOf(Engine.scenes, sceneName) };
            Console.WriteLine("scene " + sceneName);
            Engine.buildScene(sceneName);
        }
    }
}
