// Stands in for the Unity engine: the base object, components and the messages the engine sends them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static T FindObjectOfType<T>(bool includeInactive = false) where T : Object => FindObjectsOfType<T>(includeInactive).FirstOrDefault();

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object =>
            GameObject.all.Where(go => includeInactive || go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToArray();

        public static void DontDestroyOnLoad(Object _target) => ((_target as Component)?.gameObject ?? (GameObject)_target).kept = true;
    }

    public class Component : Object
    {
        private static readonly Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();

        internal bool awoken, enabled, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        /// <summary>
        /// Calls a message by name, public or private, declared on the component's class or a base class.
        /// </summary>
        internal void Send(string _message)
        {
            if (!messages.TryGetValue((GetType(), _message), out MethodInfo method))
            {
                for (System.Type type = GetType(); type != null && method == null; type = type.BaseType)
                    method = type.GetMethod(_message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                messages[(GetType(), _message)] = method;
            }
            // An exception thrown by a message reaches the caller in this stub and stops whatever
            // loop sent it. Unity logs such an exception and goes on to the other components.
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (!enabled && gameObject.activeInHierarchy)
            {
                enabled = true;
                Send("OnEnable");
            }
        }

        internal void Disable()
        {
            if (!enabled) return;

            enabled = false;
            Send("OnDisable");
            Coroutine.running.RemoveAll(coroutine => coroutine.owner == this);
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs the routine to its first yield at once; the loop resumes it each frame after Update.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator _routine)
        {
            // On an inactive object this stub returns null silently, while Unity also logs an
            // error that the coroutine couldn't be started.
            if (!gameObject.activeInHierarchy) return null;

            Coroutine coroutine = new Coroutine(this, _routine);
            Coroutine.running.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine _routine) => Coroutine.running.Remove(_routine);
    }
}
