// Stand-in for the Unity engine: the values, components and services that the game's scripts call, holding state only.
using System.Collections.Generic;

namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;

        public Vector3 (float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color {
        public float r, g, b, a;

        public Color (float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class SpriteRenderer : Component {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class AudioSource : Component {
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play () {
            isPlaying = true;
        }

        public void Stop () {
            isPlaying = false;
        }
    }

    public class Animator : Component {
        readonly Dictionary<string, bool> values = new Dictionary<string, bool>();

        public void SetBool (string name, bool value) {
            values[name] = value;
        }

        public bool GetBool (string name) {
            return values.TryGetValue(name, out bool value) && value;
        }
    }

    public class Collider : Component {
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt (string key) {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt (string key, int value) {
            values[key] = value;
        }
    }

    public static class Application {
        /// <summary>False once Quit has ended the run.</summary>
        public static bool isPlaying { get; internal set; } = true;

        /// <summary>
        /// Unity's Quit leaves isPlaying unchanged and does nothing in the editor. This stub sets
        /// isPlaying false, which ends Host.Run's loop and the engine's stepping.
        /// </summary>
        public static void Quit () {
            isPlaying = false;
        }
    }
}
