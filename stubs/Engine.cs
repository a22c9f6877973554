// A plain stand-in for Unity's frame loop, Time, Input, Debug, Application, coroutines and
// SceneManager: what the scripts call, plus the host's frame step, input feed and scene builders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // The loaded scene's live objects; prefabs are not among them.
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator body, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

        // Takes a built object and its children out of the scene, to serve as a prefab.
        public static void Prefab(GameObject root)
        {
            objects.Remove(root);
            foreach (Transform child in root.transform.children) Prefab(child.gameObject);
        }

        // One frame of 1/60 s with one physics step, unless the time scale is 0.
        public static void Frame()
        {
            Time.frameCount++;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started).ToList())
            {
                b.started = true;
                Send(b, "Start");
            }
            List<MonoBehaviour> started = Behaviours().Where(b => b.started).ToList();
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour b in started) Send(b, "FixedUpdate");
                Physics2D.Move();
                Time.steps++;
                Physics2D.Touch();
            }
            foreach (MonoBehaviour b in started) Send(b, "Update");
            foreach (var routine in routines.ToList())
                if (Gone(routine.owner) || Time.fixedTime >= routine.wake)
                {
                    routines.Remove(routine);
                    if (!Gone(routine.owner)) Resume(routine.owner, routine.body);
                }
            foreach (GameObject g in objects.ToList())
            {
                if (g.destroyed)
                {
                    objects.Remove(g);
                    g.transform.parent?.children.Remove(g.transform);
                }
                g.components.RemoveAll(c => c.destroyed);
            }
            Input.last = new HashSet<string>(Input.held);
            if (SceneManager.next != null)
            {
                objects.Clear();
                routines.Clear();
                Physics2D.touching.Clear();
                SceneManager.Open();
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator body)
        {
            if (body.MoveNext())
                routines.Add((owner, body, Time.fixedTime + (body.Current is WaitForSeconds wait ? wait.seconds : 0)));
        }

        internal static bool Gone(Component c) => c.destroyed || c.gameObject.destroyed;

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.SelectMany(g => g.components.OfType<MonoBehaviour>());

        // Messages are the scripts' own methods, found by name; a destroyed one gets none.
        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            if (!Gone(b))
                b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static int frameCount;
        internal static long steps;
        public static float fixedTime => steps / 60f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum KeyCode { W, S, UpArrow, DownArrow, Return, Space, Escape }

    public static class Input
    {
        // The host's feed: the key and button names held this frame, and the axis values.
        public static HashSet<string> held = new HashSet<string>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<string> last = new HashSet<string>();

        public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());

        public static bool GetKeyUp(KeyCode key) => GetButtonUp(key.ToString());

        public static bool GetButtonDown(string name) => held.Contains(name) && !last.Contains(name);

        public static bool GetButtonUp(string name) => !held.Contains(name) && last.Contains(name);

        public static float GetAxisRaw(string name) => axes.TryGetValue(name, out float value) ? value : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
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
        // The host's builder for each scene, by name.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Scene active;
        internal static string next;

        public static Scene GetActiveScene() => active;

        // The scene replaces the current one at the end of the frame.
        public static void LoadScene(string sceneName) => next = sceneName;

        internal static void Open()
        {
            active.name = next;
            next = null;
            scenes[active.name]();
        }
    }
}
