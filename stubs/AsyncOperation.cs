// Stand-in for Unity's AsyncOperation: a scene load whose progress climbs from 0 to 1 over LoadSeconds of simulated time.
namespace UnityEngine {
    public class AsyncOperation {
        const float LoadSeconds = 1f;
        readonly int _index;
        readonly bool _additive;

        internal AsyncOperation(int index, bool additive) {
            _index = index;
            _additive = additive;
        }

        public float progress { get; private set; }

        public bool isDone { get; private set; }

        internal void Step() {
            // Progress grows linearly with simulated frame time here, whereas Unity reports the
            // actual loading work.
            progress = System.Math.Min(1f, progress + Time.deltaTime / LoadSeconds);
            if (progress >= 1f) {
                Finish();
            }
        }

        internal void Finish() {
            progress = 1f;
            isDone = true;
            Host._loads.Remove(this);
            if (!_additive) {
                Application._loadedLevel = _index;
            }
            Debug.Log("Loaded scene " + Application._scenes[_index] + " (" + (_additive ? "Additive" : "Single") + ")");
        }
    }
}
