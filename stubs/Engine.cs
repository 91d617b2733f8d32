// Stand-in for Unity's engine core: objects, components, scripts' messages, coroutines, scenes and the frame loop.
// Only what the scripts call, and what the player (player/) needs to build a scene and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b) {
            return ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object b && this == b; }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class GameObject : Object {
        public List<Component> components = new List<Component>();
        public bool activeSelf = true;

        public GameObject(string name) {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<Transform>();
        }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Only sets the flag; Unity also sends OnEnable or OnDisable to the object's scripts.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new() {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            // Awake runs at once even on an inactive object, where Unity holds it back until the
            // object is first active.
            Engine.Call(c, "Awake");
            return c;
        }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) {
            if (Engine.Safe(() => routine.MoveNext()) is true)
                Engine.Later(this, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine(routine));
        }
        public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Call(this, methodName)); }
        public void Invoke(string methodName, float time) { Engine.Later(this, time, () => Engine.Call(this, methodName)); }
    }

    public class WaitForSeconds {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // The player loop: the scene's objects, what waits for a later frame, and one frame of the game.
    public static class Engine {
        public static List<GameObject> objects = new List<GameObject>();
        public static Action<string> buildScene;
        internal static string sceneToLoad;
        public static bool quit;
        static List<(Object owner, int frame, float time, Action run)> waiting = new List<(Object, int, float, Action)>();

        internal static void Later(Object owner, float delay, Action run) { waiting.Add((owner, Time.frameCount, Time.time + delay, run)); }

        internal static object Safe(Func<object> run) {
            try { return run(); }
            catch (Exception e) {
                e = (e as TargetInvocationException)?.InnerException ?? e;
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
                return null;
            }
        }

        // A message by name, private ones too, as Unity finds it.
        public static MethodInfo Method(object target, string method) {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        // Calls a message; nothing when the script has none.
        public static object Call(object target, string method, params object[] args) {
            MethodInfo m = Method(target, method);
            return m == null ? null : Safe(() => m.Invoke(target, args));
        }

        internal static T Find<T>() { return objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null); }

        public static void Frame() {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            var scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (MonoBehaviour b in scripts.Where(b => !b.started)) {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in scripts) if (!b.destroyed) Call(b, "Update");
            foreach (var w in waiting.ToList()) {
                if (w.owner is { destroyed: true }) waiting.Remove(w);
                else if (w.frame < Time.frameCount && Time.time >= w.time - 0.001f) {
                    waiting.Remove(w);
                    Safe(() => { w.run(); return null; });
                }
            }
            Input.down.Clear();
            if (LoadScene()) Frame(); // the new scene's first frame
        }

        // At the end of the frame the scene is replaced by the one the player builds under that name.
        static bool LoadScene() {
            if (sceneToLoad == null) return false;
            foreach (GameObject o in objects) {
                o.destroyed = true;
                foreach (Component c in o.components) c.destroyed = true;
            }
            objects = new List<GameObject>();
            string scene = sceneToLoad;
            sceneToLoad = null;
            buildScene(scene);
            return true;
        }
    }

    public static class Time {
        /// <summary>
        /// A fixed 1/60 s per frame, where Unity measures each frame's real time.
        /// </summary>
        public static float deltaTime = 1f / 60;
        public static float time;
        public static int frameCount;
    }

    public static class Application {
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
        public static void Quit() {
            Console.WriteLine("Quit");
            Engine.quit = true;
        }
    }

    public enum KeyCode { Escape, LeftArrow, RightArrow }

    public static class Input {
        public static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        /// <summary>
        /// Ignores the axis name and jumps to -1, 0 or 1 at once, where Unity's axes are named in
        /// the input settings and smooth their value over time.
        /// </summary>
        public static float GetAxis(string axisName) { return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0); }
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }
    }
}
