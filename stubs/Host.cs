// The host side of the Unity stand-in: what Unity itself does to run a game, in simulated time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public static class Host {
        internal static readonly List<GameObject> _objects = new List<GameObject>();
        internal static readonly List<AsyncOperation> _loads = new List<AsyncOperation>();
        internal static string _pressed;

        // Starts again from nothing: every object is destroyed, no load is pending, and the first scene is loaded.
        public static void Reset(params string[] scenes) {
            foreach (GameObject gameObject in _objects) {
                gameObject._destroyed = true;
                foreach (Component component in gameObject._components) {
                    component._destroyed = true;
                }
            }
            _objects.Clear();
            _loads.Clear();
            Application._scenes = scenes;
            Application._loadedLevel = 0;
        }

        // Runs one frame of deltaTime simulated seconds; pressed is the GUILayout button label pressed in it.
        public static void Frame(float deltaTime, string pressed = null) {
            Time.deltaTime = deltaTime;
            _pressed = pressed;
            foreach (AsyncOperation load in _loads.ToArray()) {
                load.Step();
            }
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in _objects) {
                foreach (Component component in gameObject._components) {
                    if (component is MonoBehaviour behaviour) {
                        behaviours.Add(behaviour);
                    }
                }
            }
            // Coroutines step here before Start and Update, where Unity resumes them after Update.
            foreach (string phase in new[] { "Coroutines", "Start", "Update", "OnGUI" }) {
                foreach (MonoBehaviour behaviour in behaviours) {
                    behaviour.Tick(phase);
                }
            }
            _pressed = null;
        }

        // Runs frames of deltaTime for the given simulated seconds.
        public static void Run(float seconds, float deltaTime = 0.1f) {
            for (int frame = (int)Math.Round(seconds / deltaTime); frame > 0; frame--) {
                Frame(deltaTime);
            }
        }

        // Sets a serialized field, public or private, as Unity's serializer does when it loads a scene.
        public static void SetField(object target, string field, object value) {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }
    }
}
