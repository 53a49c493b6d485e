// Stand-in for the Unity engine: its clock, triggers and scene loading, which the host drives in place of the player.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public static class Engine {
        internal class Call {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> calls = new List<Call>();
        internal static string scene;

        /// <summary>Seconds on the engine's clock since Begin.</summary>
        public static double time { get; private set; }

        /// <summary>A new run: no objects, no PlayerPrefs, the clock at 0 and the named scene active.</summary>
        public static void Begin (string firstScene) {
            PlayerPrefs.values.Clear();
            Application.isPlaying = true;
            time = 0;
            Load(firstScene);
        }

        /// <summary>Ends the current scene's objects and their pending calls; the host builds the new one.</summary>
        internal static void Load (string sceneName) {
            objects.Clear();
            calls.Clear();
            scene = sceneName;
        }

        /// <summary>
        /// One frame: the calls that fall due are made at their own times, then Start once on each active
        /// behaviour that has not started, Update on each active behaviour, and the calls that these made due.
        /// </summary>
        public static void Step (float deltaTime) {
            Fire(time + deltaTime);
            foreach (MonoBehaviour behaviour in Behaviours()) {
                if (!behaviour.started && Live(behaviour.gameObject)) {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours()) {
                if (behaviour.started && Live(behaviour.gameObject)) { behaviour.Call("Update"); }
            }
            Fire(time);
        }

        /// <summary>Two objects' colliders meet: OnTriggerEnter on the scripts of both, each with the other's Collider.</summary>
        public static void Meet (GameObject a, GameObject b) {
            Trigger("OnTriggerEnter", a, b);
        }

        /// <summary>Two objects' colliders part: OnTriggerExit on the scripts of both.</summary>
        public static void Part (GameObject a, GameObject b) {
            Trigger("OnTriggerExit", a, b);
        }

        static void Trigger (string message, GameObject a, GameObject b) {
            if (!Live(a) || !Live(b)) { return; }
            foreach (MonoBehaviour behaviour in a.components.OfType<MonoBehaviour>().ToList()) { behaviour.Call(message, b.GetComponent<Collider>()); }
            foreach (MonoBehaviour behaviour in b.components.OfType<MonoBehaviour>().ToList()) { behaviour.Call(message, a.GetComponent<Collider>()); }
        }

        static bool Live (GameObject go) {
            return Application.isPlaying && objects.Contains(go) && go.activeInHierarchy;
        }

        static List<MonoBehaviour> Behaviours () {
            return objects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
        }

        static void Fire (double until) {
            for (Call call; Application.isPlaying && (call = calls.Where(c => c.due <= until).OrderBy(c => c.due).FirstOrDefault()) != null; ) {
                time = call.due;
                call.target.Call(call.method);
                if (call.rate <= 0) { calls.Remove(call); }
                else { call.due += call.rate; }
            }
            time = until;
        }
    }
}
