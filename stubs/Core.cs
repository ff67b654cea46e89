// Stand-in for the Unity engine written for this project: objects, components, the player loop and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Marks the object, and a GameObject's components, as destroyed at once, so GetComponent
        /// and FindObjectsOfType skip them within the same frame. Unity defers destruction until
        /// after the current update loop. No OnDestroy is called here.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            (obj as GameObject)?.components.ForEach(c => c.destroyed = true);
        }

        public static T[] FindObjectsOfType<T>() where T : Object => EngineLoop.objects.Where(o => o.activeSelf)
            .SelectMany(o => o.components.Prepend<Object>(o)).Where(o => !o.destroyed).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineLoop.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this, name = name };
            components.Add(c);
            if (activeSelf)
            {
                EngineLoop.Wake(c);
            }
            return c;
        }

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            activeSelf = value;
            EngineLoop.coroutines.ForEach(c => c.done |= !value && c.owner.gameObject == this);
            foreach (Component c in components.Where(c => value && !c.awoken && !c.destroyed).ToArray())
            {
                EngineLoop.Wake(c);
            }
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            EngineLoop.Step(c);
            if (!c.done)
            {
                EngineLoop.coroutines.Add(c);
            }
            return c;
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)EngineLoop.Invoke(this, EngineLoop.Find(GetType(), methodName)));
        public void StopAllCoroutines() => EngineLoop.coroutines.ForEach(c => c.done |= c.owner == this);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal int frame;
        internal float until;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public static class EngineLoop
    {
        /// <summary>
        /// Only these four messages are ever sent. Unlike in Unity, OnEnable, OnDisable, OnDestroy,
        /// LateUpdate and FixedUpdate never run.
        /// </summary>
        static readonly string[] messages = { "Awake", "Start", "Update", "OnGUI" };
        static readonly Dictionary<Type, MethodInfo[]> cache = new Dictionary<Type, MethodInfo[]>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static int frame;
        static double clock;
        public static List<Drawn> screen = new List<Drawn>();

        static EngineLoop() => Reset();

        public static void Reset()
        {
            objects.ForEach(Object.Destroy);
            objects.Clear();
            coroutines.Clear();
            frame = 0;
            clock = 0;
            Time.time = Time.deltaTime = 0;
            Input.Reset();
            screen = new List<Drawn>();
            AudioSource.played.Clear();
            Application.openedURLs.Clear();
            Application.requestedLevel = -1;
            GUI.Reset();
            // Reset always reseeds Random with 0, so every run draws the same numbers. Unity
            // starts from an arbitrary seed.
            Random.InitState(0);
            Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
        }

        public static void RunFrame(float dt)
        {
            frame++;
            clock += dt;
            Time.time = (float)clock;
            Time.deltaTime = dt;
            Input.BeginFrame();
            List<MonoBehaviour> snapshot = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in snapshot.Where(b => Live(b) && !b.started))
            {
                b.started = true;
                Call(b, 1);
            }
            foreach (MonoBehaviour b in snapshot.Where(b => Live(b) && b.started))
            {
                Call(b, 2);
            }
            Resume(false);
            screen = new List<Drawn>();
            GUI.BeginFrame();
            // OnGUI runs once per live behaviour per frame here. Unity calls it at least twice per
            // frame, for layout and repaint, plus once per input event.
            foreach (MonoBehaviour b in snapshot.Where(b => Live(b) && b.started))
            {
                GUI.BeginCall();
                Call(b, 3);
            }
            Resume(true);
            objects.RemoveAll(o => o.destroyed);
            objects.ForEach(o => o.components.RemoveAll(c => c.destroyed));
            coroutines.RemoveAll(c => c.done);
            Input.EndFrame();
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeSelf;

        internal static void Wake(Component c)
        {
            c.awoken = true;
            if (c is MonoBehaviour b)
            {
                Call(b, 0);
            }
        }

        internal static MethodInfo Find(Type type, string name)
        {
            const BindingFlags declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, declared, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    return m;
                }
            }
            return null;
        }

        internal static object Invoke(MonoBehaviour b, MethodInfo m) => m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);

        static object Call(MonoBehaviour b, int message)
        {
            Type type = b.GetType();
            if (!cache.TryGetValue(type, out MethodInfo[] found))
            {
                cache[type] = found = Array.ConvertAll(messages, m => Find(type, m));
            }
            return Invoke(b, found[message]);
        }

        internal static void Step(Coroutine c)
        {
            c.done |= !c.routine.MoveNext();
            c.wait = c.routine.Current;
            c.frame = frame;
            c.until = c.wait is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                c.done |= c.owner.destroyed || !c.owner.gameObject.activeSelf;
                bool ready = c.wait is WaitForEndOfFrame ? endOfFrame : !endOfFrame && c.frame < frame && Time.time >= c.until;
                if (!c.done && ready)
                {
                    Step(c);
                }
            }
        }
    }
}
