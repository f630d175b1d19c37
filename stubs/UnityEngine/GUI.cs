// A stand-in for the engine's immediate-mode GUI (UnityEngine): each call made in OnGUI is recorded for
// the frame, and the buttons answer the one pointer. Only the members that the game's scripts call.
namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft,
        MiddleCenter
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public string name = string.Empty;
        public int fontSize;
        public Font font;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
    }

    // Drawn by the engine while it is enabled and its GameObject active.
    public class GUIText : Behaviour
    {
        public string text = string.Empty;
        public int fontSize;
    }

    public static class GUI
    {
        // True in the frame of a release when the press and the release both fall inside.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Player.Draw("Button", position, text, style);
            return Player.released && position.Contains(Player.pressPoint) && position.Contains(Player.point);
        }

        public static bool Button(Rect position, string text)
        {
            return Button(position, text, null);
        }

        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            return Button(position, image?.name, style);
        }

        // True in each frame that the pointer is down with the press and the current point inside.
        public static bool RepeatButton(Rect position, string text, GUIStyle style)
        {
            Player.Draw("RepeatButton", position, text, style);
            return Player.down && position.Contains(Player.pressPoint) && position.Contains(Player.point);
        }

        public static void Box(Rect position, string text, GUIStyle style)
        {
            Player.Draw("Box", position, text, style);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Player.Draw("Label", position, text, style);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Player.Draw("DrawTexture", position, image?.name, null);
        }
    }
}
