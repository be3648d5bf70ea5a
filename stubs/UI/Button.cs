// Stand-in for Unity UI's Button: the host clicks it by invoking onClick.
using UnityEngine.Events;

namespace UnityEngine.UI {
    public class Button : MonoBehaviour {
        public UnityEvent onClick = new UnityEvent();
    }
}
