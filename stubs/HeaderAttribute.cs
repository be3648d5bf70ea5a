// Stand-in for Unity's Header: a title over a field in the inspector.
namespace UnityEngine {
    public class HeaderAttribute : System.Attribute {
        public HeaderAttribute(string header) {
        }
    }
}
