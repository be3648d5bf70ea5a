// Stand-in for Unity's GameObject: active in the hierarchy while it and every parent are active.
using System.Collections.Generic;

namespace UnityEngine {
    public class GameObject : Object {
        internal readonly List<Component> _components = new List<Component>();
        readonly GameObject _parent;
        bool _activeSelf = true;
        bool _wasActive;

        public string name;

        /// <summary>
        /// The second argument here is the parent, whereas Unity's constructor takes component
        /// types there and sets a parent through the transform.
        /// </summary>
        public GameObject(string name, GameObject parent = null) {
            this.name = name;
            _parent = parent;
            _wasActive = activeInHierarchy;
            Host._objects.Add(this);
        }

        public bool activeSelf {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy {
            get { return _activeSelf && (_parent == null || _parent.activeInHierarchy); }
        }

        public void SetActive(bool value) {
            if (_activeSelf == value) { return; }
            _activeSelf = value;
            foreach (GameObject gameObject in Host._objects.ToArray()) {
                gameObject.Refresh();
            }
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            _components.Add(component);
            if (_wasActive && component is MonoBehaviour behaviour) {
                behaviour.Activate(true);
            }
            return component;
        }

        public T GetComponent<T>() {
            foreach (Component component in _components) {
                if (component is T found) { return found; }
            }
            return default(T);
        }

        // Sends Awake, OnEnable or OnDisable when the object's state in the hierarchy has changed.
        void Refresh() {
            bool active = activeInHierarchy;
            if (active == _wasActive) { return; }
            _wasActive = active;
            foreach (Component component in _components.ToArray()) {
                (component as MonoBehaviour)?.Activate(active);
            }
        }
    }
}
