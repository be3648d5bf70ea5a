// Stand-in for Unity's UnityEngine.Object: a destroyed object gets no more calls and compares equal to null.
namespace UnityEngine {
    public class Object {
        internal bool _destroyed;

        /// <summary>
        /// Destroys at once, where Unity waits until the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) {
            obj._destroyed = true;
            if (obj is Component component) {
                component.gameObject._components.Remove(component);
            }
        }

        // The stand-in unloads no scene, so there is nothing to keep.
        public static void DontDestroyOnLoad(Object target) {
        }

        public static bool operator ==(Object a, Object b) {
            bool aliveA = !ReferenceEquals(a, null) && !a._destroyed;
            bool aliveB = !ReferenceEquals(b, null) && !b._destroyed;
            return aliveA || aliveB ? ReferenceEquals(a, b) : true;
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public override bool Equals(object other) {
            return base.Equals(other);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
