// Stand-in for Unity's Random.
namespace UnityEngine {
    public static class Random {
        static readonly System.Random _random = new System.Random();

        public static int Range(int min, int max) {
            return _random.Next(min, max);
        }

        /// <summary>
        /// Never returns max, whereas Unity's float Range may return it.
        /// </summary>
        public static float Range(float min, float max) {
            return min + (float)_random.NextDouble() * (max - min);
        }
    }
}
