// Stand-in for the Unity engine, which cannot be had here. It is not Unity: it holds only the members
// the game's scripts call, doing their plain work (frames of 1/50 s, coroutines, trigger contacts,
// instancing, scene loads), and the few host-side calls that play/ and the tests need.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The clone is always active, even from an inactive original, and gets no children,
            // unlike Unity, which keeps the active state and copies the children.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone.started = false;
                copy.components.Add(clone);
            }
            return copy;
        }

        /// <summary>
        /// Only a GameObject can be destroyed here; any other Object throws InvalidCastException,
        /// unlike Unity, which also destroys single components.
        /// </summary>
        public static void Destroy(Object obj) => Engine.dead.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        // Host side: the components of type T on the objects active in the hierarchy.
        public static T[] FindObjectsOfType<T>() =>
            GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new();
        internal readonly List<Component> components = new();
        internal bool kept, destroyed;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeInHierarchy =>
            !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// No OnEnable or OnDisable is sent here, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake waits for the next frame here, beside Start, while Unity runs it inside
            // AddComponent on an active object.
            var component = new T { gameObject = this };
            if (component is Transform replacement)
            {
                components.Remove(transform);
                transform = replacement;
            }
            components.Add(component);
            return component;
        }

        internal void Remove()
        {
            foreach (var child in transform.children.ToList()) child.gameObject.Remove();
            transform.parent = null;
            all.Remove(this);
            destroyed = true;
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public void StartCoroutine(string methodName)
        {
            var routine = new Engine.Routine { owner = this, steps = (IEnumerator)GetType().GetMethod(methodName, Methods).Invoke(this, null) };
            Engine.routines.Add(routine);
            Engine.Step(routine);
        }

        internal void Send(string message, params object[] args) => GetType().GetMethod(message, Methods)?.Invoke(this, args);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new();
        /// <summary>
        /// A world position only: moving a parent leaves its children where they are, unlike Unity,
        /// where children follow.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Moves along world axes and ignores rotation, unlike Unity's default of the object's own
        /// axes.
        /// </summary>
        public void Translate(Vector3 translation) => position = position + translation;
        /// <summary>
        /// Angles add up without wrapping, so two turns back read -720 here, while Unity keeps
        /// eulerAngles between 0 and 360.
        /// </summary>
        public void Rotate(Vector3 eulers) => rotation.eulerAngles = rotation.eulerAngles + eulers;
    }

    public class RectTransform : Transform { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        internal static int frame;
        /// <summary>
        /// Fixed at 0.02 s, with one FixedUpdate in each frame; in Unity deltaTime is the real
        /// length of each frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time => frame * deltaTime;

        // Host side: runs frames until seconds of game time have passed.
        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / deltaTime); n > 0; n--) Engine.Frame();
        }
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new();
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
        // Host side: holds an axis at value until set again.
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }

    public static class Random
    {
        static readonly System.Random random = new();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + random.Next(16777217) / 16777216f * (maxInclusive - minInclusive);
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public static class Application
    {
        // Host side: set once Quit was called.
        public static bool quitCalled;
        /// <summary>
        /// Only sets the flag, and the game goes on running, unlike a Unity build, which closes.
        /// </summary>
        public static void Quit() => quitCalled = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new();
        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.TryGetValue(name, out var value) ? value : 0;
    }

    public class AudioSource : Behaviour
    {
        public int playCount { get; private set; }
        public void Play() => playCount++;
    }

    public class AudioClip : Object { }

    public class Collider2D : Behaviour
    {
        public float radius;
    }

    public class Rigidbody2D : Component { }

    public class SerializeField : Attribute { }

    // The frame loop and what it keeps between frames.
    static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public int wake; }
        internal static readonly List<Routine> routines = new();
        internal static readonly List<GameObject> dead = new();
        internal static HashSet<(Collider2D, Collider2D)> touching = new();

        internal static void Step(Routine routine)
        {
            if (!routine.steps.MoveNext()) routines.Remove(routine);
            else if (routine.steps.Current is WaitForSeconds wait) routine.wake = Time.frame + (int)Math.Ceiling(wait.seconds / Time.deltaTime - 0.001);
            else routine.wake = Time.frame + 1;
        }

        internal static void Frame()
        {
            Time.frame++;
            var fresh = Behaviours().Where(b => !b.started).ToList();
            foreach (var b in fresh) { b.started = true; b.Send("Awake"); }
            foreach (var b in fresh) b.Send("Start");
            foreach (var b in Behaviours().Where(b => b.started)) b.Send("FixedUpdate");
            Contacts();
            foreach (var b in Behaviours().Where(b => b.started)) b.Send("Update");
            foreach (var routine in routines.ToList())
            {
                if (!routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
                else if (routine.wake <= Time.frame) Step(routine);
            }
            foreach (var o in dead) o.Remove();
            dead.Clear();
            SceneManager.EndOfFrame();
        }

        static MonoBehaviour[] Behaviours() => Object.FindObjectsOfType<MonoBehaviour>();

        // Trigger contacts: circles that start to overlap, one side at least with a Rigidbody2D.
        static void Contacts()
        {
            var colliders = Object.FindObjectsOfType<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    float dx = a.transform.position.x - b.transform.position.x, dy = a.transform.position.y - b.transform.position.y;
                    if (dx * dx + dy * dy >= (a.radius + b.radius) * (a.radius + b.radius)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Touch(a, b);
                    Touch(b, a);
                }
            touching = now;
        }

        static void Touch(Collider2D collider, Collider2D other)
        {
            foreach (var behaviour in collider.gameObject.components.OfType<MonoBehaviour>()) behaviour.Send("OnTriggerEnter2D", other);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static int active, next = -1;
        // Host side: word of each scene load.
        public static event Action<Scene> sceneLoaded;

        public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        internal static void EndOfFrame()
        {
            if (next < 0) return;
            foreach (var o in GameObject.all.Where(o => o.transform.parent == null && !o.kept).ToList()) o.Remove();
            active = next;
            next = -1;
            sceneLoaded?.Invoke(GetActiveScene());
        }

        // Host side: empties the scene and sets time, input and screen back, before each test.
        public static void Reset()
        {
            GameObject.all.Clear();
            Engine.routines.Clear();
            Engine.dead.Clear();
            Engine.touching.Clear();
            Input.axes.Clear();
            Time.frame = 0;
            active = 0;
            next = -1;
            sceneLoaded = null;
            Screen.width = 1920;
            Screen.height = 1080;
            Application.quitCalled = false;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour { }
}
