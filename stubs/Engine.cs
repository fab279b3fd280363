// A plain stand-in of the Unity engine (UnityEngine), not Unity itself: objects of the current
// scene, their components, the frame loop and coroutines, with only the members that the scripts
// in src/ and the example call. Host is the stand-in's own door for the program that plays it.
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

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, original.transform.rotation);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The clone is created active even when the original is inactive, unlike Unity, where
            // a clone of an inactive object stays inactive; the component copies here are also
            // shallow.
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.components.Clear();
            foreach (var c in original.components)
            {
                var copy = (Component)c.MemberwiseClone();
                copy.gameObject = clone;
                copy.awoken = copy.started = false;
                clone.components.Add(copy);
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.Wake(clone.components);
            return clone;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (t > 0f)
                Host.later.Add((Host.clock + t, obj));
            else if (obj is GameObject go)
            {
                // Removal happens at once in this stub, while Unity destroys an object at the end
                // of the current frame.
                go.destroyed = true;
                Host.objects.Remove(go);
            }
            else if (obj is Component c)
                c.gameObject.components.Remove(c);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Wake(new[] { c });
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            bool woke = value && !activeSelf;
            activeSelf = value;
            if (woke) Wake(components);
        }

        // Unity's messages reach private methods by name; like Unity, a message that no script
        // takes is reported.
        public void SendMessage(string methodName, object value = null)
        {
            bool taken = false;
            foreach (var c in GetComponents<MonoBehaviour>())
                taken |= Host.Send(c, methodName, value);
            if (!taken) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        // Awake once, then OnEnable, for active objects outside a scene's building.
        internal void Wake(IEnumerable<Component> list)
        {
            if (!activeSelf || Host.loading) return;
            var woken = list.ToList();
            foreach (var c in woken.Where(c => !c.awoken))
            {
                c.awoken = true;
                Host.Send(c, "Awake");
            }
            foreach (var b in woken.OfType<Behaviour>().Where(b => b.enabled))
                Host.Send(b, "OnEnable");
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        // The stand-in has no hierarchy of objects: the object itself is all there is to search.
        public T GetComponentInChildren<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 forward => rotation * Vector3.forward;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeSelf && !gameObject.destroyed;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// The first step of the routine runs at once; this stub returns nothing, unlike Unity,
        /// which returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Resume(this, routine);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
    }

    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(double at, Object obj)> later = new List<(double, Object)>();
        static readonly List<(double at, MonoBehaviour owner, IEnumerator routine)> routines = new List<(double, MonoBehaviour, IEnumerator)>();
        internal static bool loading;
        internal static double clock;

        public static void AddScene(string name, Action build) => SceneManager.scenes.Add((name, build));

        // A left click at a screen point, seen by Input for the next frame.
        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.click = true;
        }

        // One frame of 1/60 s, scaled by Time.timeScale.
        public static void Frame()
        {
            float dt = Time.deltaTime = Time.timeScale / 60f;
            clock += dt;
            foreach (var b in Live<MonoBehaviour>().Where(b => b.awoken && !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            if (dt > 0f)
            {
                // FixedUpdate runs once per frame here whenever time runs, unlike Unity, which
                // runs it zero or more times per frame on its own fixed step.
                Each("FixedUpdate");
                foreach (var body in Live<Rigidbody>()) body.Step(dt);
            }
            Each("Update");
            foreach (var r in routines.Where(r => r.at <= clock + 1e-6).ToList())
                if (routines.Remove(r)) Resume(r.owner, r.routine);
            foreach (var d in later.Where(d => d.at <= clock + 1e-6).ToList())
                if (later.Remove(d)) Object.Destroy(d.obj);
            Input.click = false;
        }

        internal static void Load(Action build)
        {
            foreach (var go in objects) go.destroyed = true;
            objects.Clear();
            routines.Clear();
            later.Clear();
            loading = true;
            build();
            loading = false;
            foreach (var go in objects.ToList()) go.Wake(go.components);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner.gameObject.destroyed || !routine.MoveNext()) return;
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
            routines.Add((clock + wait, owner, routine));
        }

        // The enabled components of active objects.
        internal static List<T> Live<T>() where T : Component
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>())
                .Where(c => !(c is Behaviour b) || b.enabled).ToList();
        }

        static void Each(string message)
        {
            foreach (var b in Live<MonoBehaviour>())
                if (b.isActiveAndEnabled) Send(b, message);
        }

        // Calls a script's method by name, as the engine does; like Unity, an error in a script
        // is logged and the frame goes on.
        internal static bool Send(Component c, string method, object arg = null)
        {
            var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
            return true;
        }
    }
}
