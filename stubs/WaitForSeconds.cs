// Stand-in for Unity's WaitForSeconds: a coroutine that yields it waits that many simulated seconds.
namespace UnityEngine {
    public class WaitForSeconds {
        internal float _seconds;

        public WaitForSeconds(float seconds) {
            _seconds = seconds;
        }
    }
}
