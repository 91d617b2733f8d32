// Stand-in for Unity's components and value types: the 2D transform, sprites, sound, animation, physics and UI.
// Nothing is drawn or heard: each keeps the state that the player's `show` prints.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        // Turns (x, y) by the angle in degrees, then scales it.
        internal Vector3 Turn(float angle, Vector3 s) {
            double r = angle * Math.PI / 180, c = Math.Cos(r), n = Math.Sin(r);
            return new Vector3((float)(c * x - n * y) * s.x, (float)(n * x + c * y) * s.y, z * s.z);
        }
    }

    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 right { get { return new Vector2(1, 0); } }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
    }

    // A 2D transform: a position, a turn about z and a scale, each relative to the parent.
    public class Transform : Component {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        float angle;

        static float Wrap(float a) { return (a % 360 + 360) % 360; }
        float WorldAngle() { return angle + (parent == null ? 0 : parent.WorldAngle()); }
        Vector3 ToWorld(Vector3 p) {
            p = localPosition + new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z).Turn(angle, new Vector3(1, 1, 1));
            return parent == null ? p : parent.ToWorld(p);
        }
        Vector3 ToLocal(Vector3 p) {
            p = (parent == null ? p : parent.ToLocal(p)) - localPosition;
            return p.Turn(-angle, new Vector3(1 / localScale.x, 1 / localScale.y, 1 / localScale.z));
        }

        public Vector3 position {
            get { return parent == null ? localPosition : parent.ToWorld(localPosition); }
            set { localPosition = parent == null ? value : parent.ToLocal(value); }
        }
        public Vector3 localEulerAngles {
            get { return new Vector3(0, 0, Wrap(angle)); }
            set { angle = value.z; }
        }
        public Vector3 eulerAngles {
            get { return new Vector3(0, 0, Wrap(WorldAngle())); }
            set { angle = value.z - (parent == null ? 0 : parent.WorldAngle()); }
        }
        public Vector3 up {
            set { eulerAngles = new Vector3(0, 0, (float)(Math.Atan2(-value.x, value.y) * 180 / Math.PI)); }
        }
    }

    public static class Mathf {
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public static class Random {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class PlayerPrefs {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        /// <summary>
        /// Values live only in memory for this run, where Unity's PlayerPrefs keep them on disk
        /// between runs.
        /// </summary>
        public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Component {
        public Sprite sprite;
    }

    public class Camera : Behaviour {
        /// <summary>
        /// Returns the first Camera on an active object, with no check of the MainCamera tag or of
        /// enabled, both of which Unity's Camera.main requires.
        /// </summary>
        public static Camera main { get { return Engine.Find<Camera>(); } }
    }

    public class AudioSource : Behaviour {
        public bool isPlaying = true; // plays on awake
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("Sound: " + clip.name); }
    }

    public class Animator : Behaviour {
        public string state;
        public SortedDictionary<string, int> ints = new SortedDictionary<string, int>();
        public void Play(string stateName) { state = stateName; }
        public void SetInteger(string name, int value) { ints[name] = value; }
    }

    public class Rigidbody2D : Component {
        public Vector2 position { get { return new Vector2(transform.position.x, transform.position.y); } }
        /// <summary>
        /// Moves the transform at once, where Unity moves the body during the next physics step.
        /// </summary>
        public void MovePosition(Vector2 p) { transform.position = new Vector3(p.x, p.y, transform.position.z); }
    }
}

namespace UnityEngine.UI {
    public class Image : Behaviour {
        public Sprite sprite;
        float fill = 1;
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0, 1); } }
    }

    public class Text : Behaviour {
        public string text;
    }
}
