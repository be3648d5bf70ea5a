// Stand-in for Unity's MonoBehaviour: its messages are found by name, whatever their access, and run by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class MonoBehaviour : Component {
        readonly List<IEnumerator> _routines = new List<IEnumerator>();
        bool _awake;
        bool _started;

        /// <summary>
        /// Returns nothing here, whereas Unity's StartCoroutine returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) {
            if (routine.MoveNext()) {
                _routines.Add(routine);
            }
        }

        public void StopCoroutine(IEnumerator routine) {
            _routines.Remove(routine);
        }

        public void Invoke(string methodName, float time) {
            StartCoroutine(CallAfter(methodName, time));
        }

        IEnumerator CallAfter(string methodName, float time) {
            yield return new WaitForSeconds(time);
            Send(methodName);
        }

        internal void Activate(bool active) {
            if (active && !_awake) {
                _awake = true;
                Send("Awake");
            }
            Send(active ? "OnEnable" : "OnDisable");
            if (!active) {
                _routines.Clear();
            }
        }

        // One phase of a frame: "Start" (once), "Coroutines" (one step each) or a message such as "Update".
        internal void Tick(string phase) {
            if (_destroyed || !gameObject.activeInHierarchy) { return; }
            if (phase == "Start") {
                if (_started) { return; }
                _started = true;
                if (Send("Start") is IEnumerator start) {
                    StartCoroutine(start);
                }
            } else if (phase == "Coroutines") {
                // Each frame here steps coroutines before Start and Update, whereas Unity resumes
                // waiting coroutines after Update.
                foreach (IEnumerator routine in _routines.ToArray()) {
                    if (!_routines.Contains(routine)) { continue; }
                    if (routine.Current is WaitForSeconds wait && (wait._seconds -= Time.deltaTime) > 0f) { continue; }
                    if (!routine.MoveNext()) {
                        _routines.Remove(routine);
                    }
                }
            } else {
                Send(phase);
            }
        }

        object Send(string message) {
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType) {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null) {
                    return method.Invoke(this, null);
                }
            }
            return null;
        }
    }
}
