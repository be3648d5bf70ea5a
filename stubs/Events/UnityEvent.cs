// Stand-in for Unity's UnityEvent: the listeners it calls.
namespace UnityEngine.Events {
    public class UnityEvent {
        UnityAction _listeners;

        public void AddListener(UnityAction call) {
            _listeners += call;
        }

        public void RemoveListener(UnityAction call) {
            _listeners -= call;
        }

        /// <summary>
        /// Calls runtime listeners only; Unity also calls those set in the inspector.
        /// </summary>
        public void Invoke() {
            if (_listeners != null) {
                _listeners();
            }
        }
    }
}
