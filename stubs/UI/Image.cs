// Stand-in for Unity UI's Image: only how full it is drawn.
namespace UnityEngine.UI {
    public class Image : MonoBehaviour {
        public float fillAmount;
    }
}
