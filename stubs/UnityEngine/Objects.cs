// Stand-in for the Unity engine: the scene's objects and components, only as far as the game's scripts and the host use them.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class GameObject {
        public string name, tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject (string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>Inactive when this object or any of its parents is.</summary>
        public bool activeInHierarchy {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool active {
            get { return activeInHierarchy; }
        }

        public void SetActive (bool value) {
            activeSelf = value;
        }

        public T AddComponent<T> () where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T> () where T : Component {
            foreach (Component component in components) {
                if (component is T found) { return found; }
            }
            return null;
        }

        public static GameObject Find (string name) {
            return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
        }
    }

    public class Component {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T> () where T : Component {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component {
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;
    }

    /// <summary>
    /// The engine calls a script's methods by name, private ones too, as Unity does; an exception a script
    /// throws goes to the host.
    /// </summary>
    public class MonoBehaviour : Component {
        internal bool started;

        internal void Call (string method, params object[] args) {
            MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            info?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        public void Invoke (string methodName, float time) {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating (string methodName, float time, float repeatRate) {
            Engine.calls.Add(new Engine.Call { target = this, method = methodName, due = Engine.time + time, rate = repeatRate });
        }

        /// <summary>Cancels every pending call of this behaviour.</summary>
        public void CancelInvoke () {
            Engine.calls.RemoveAll(call => call.target == this);
        }

        /// <summary>Cancels this behaviour's pending calls of that method.</summary>
        public void CancelInvoke (string methodName) {
            Engine.calls.RemoveAll(call => call.target == this && call.method == methodName);
        }
    }
}
