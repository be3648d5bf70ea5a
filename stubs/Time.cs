// Stand-in for Unity's Time: the simulated seconds of the frame that Host runs.
namespace UnityEngine {
    public static class Time {
        public static float deltaTime { get; internal set; }
    }
}
