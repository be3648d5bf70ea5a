// Stand-in for Unity's immediate-mode GUI: a button is pressed in the frame in which Host presses its label.
namespace UnityEngine {
    public static class GUILayout {
        public static bool Button(string text) {
            return text == Host._pressed;
        }
    }
}
