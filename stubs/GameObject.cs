// Stands in for the Unity engine: game objects, their hierarchy and their active state.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static bool building;

        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string _name)
        {
            name = _name;
            // Every new object gets a RectTransform in this stub, whereas Unity gives a plain new
            // object a Transform.
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool _value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = _value;
            if (!building && wasActive != activeInHierarchy) Notify(!wasActive);
        }

        /// <summary>
        /// Sends Awake and OnEnable, or OnDisable, down the part of the hierarchy whose state changed, parents first.
        /// </summary>
        private void Notify(bool _active)
        {
            foreach (Component component in components.ToList())
            {
                if (activeInHierarchy != _active) return;

                if (_active) component.Enable();
                else component.Disable();
            }

            foreach (Transform child in transform.children.ToList())
                if (child.gameObject.activeSelf) child.gameObject.Notify(_active);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (!building && activeInHierarchy) component.Enable();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        /// <summary>
        /// This object is always searched; its inactive children only when asked.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => components.OfType<T>()
            .Concat(transform.children.Where(child => includeInactive || child.gameObject.activeSelf).SelectMany(child => child.gameObject.GetComponentsInChildren<T>(includeInactive)))
            .ToArray();

        public T GetComponentInParent<T>()
        {
            if (GetComponent<T>() is T component) return component;

            return transform.parent == null ? default : transform.parent.gameObject.GetComponentInParent<T>();
        }

        /// <summary>
        /// A message that no component receives does nothing in this stub. Unity's SendMessage
        /// reports an error by default when nothing receives it.
        /// </summary>
        public void SendMessage(string _methodName)
        {
            foreach (Component component in components.ToList()) component.Send(_methodName);
        }
    }
}
