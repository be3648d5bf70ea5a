// Stand-in for Unity's SerializeField: marks a private field that the scene sets.
namespace UnityEngine {
    public class SerializeField : System.Attribute {
    }
}
