// Stand-in for Unity's Application scene loading: the build's scene list is set by Host.Reset.
using System;

namespace UnityEngine {
    public static class Application {
        internal static string[] _scenes = new string[0];
        internal static int _loadedLevel;

        public static string loadedLevelName {
            get { return _scenes[_loadedLevel]; }
        }

        public static int loadedLevel {
            get { return _loadedLevel; }
        }

        public static int levelCount {
            get { return _scenes.Length; }
        }

        public static void LoadLevel(string name) { Load(name, false, false); }

        public static void LoadLevel(int index) { Load(index, false, false); }

        public static void LoadLevelAdditive(string name) { Load(name, true, false); }

        public static void LoadLevelAdditive(int index) { Load(index, true, false); }

        public static AsyncOperation LoadLevelAsync(string name) { return Load(name, false, true); }

        public static AsyncOperation LoadLevelAsync(int index) { return Load(index, false, true); }

        public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Load(name, true, true); }

        public static AsyncOperation LoadLevelAdditiveAsync(int index) { return Load(index, true, true); }

        // scene is a name or a build index; one that is not in the list loads nothing, and no operation is returned.
        static AsyncOperation Load(object scene, bool additive, bool async) {
            int index = scene is int number ? (number >= 0 && number < _scenes.Length ? number : -1) : Array.IndexOf(_scenes, scene);
            if (index < 0) {
                Debug.Log("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            AsyncOperation operation = new AsyncOperation(index, additive);
            if (async) {
                Host._loads.Add(operation);
            } else {
                // A synchronous load takes effect at once here, whereas Unity's LoadLevel
                // completes it in the next frame.
                operation.Finish();
            }
            return operation;
        }
    }
}
