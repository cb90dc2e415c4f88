// Stand-in for Unity's immediate-mode GUI (not Unity itself): GUI, GUILayout, GUISkin, Graphics.DrawTexture,
// Event. Nothing is rendered: each draw call is recorded in Host.Draws for the host to show.

namespace UnityEngine
{
    /// <summary>One recorded draw call (stand-in only; not a Unity type).</summary>
    public sealed class DrawRecord
    {
        public string Kind;      // "Label", "Box", "DrawTexture", "Graphics.DrawTexture"
        public Rect Rect;        // as passed by the game
        public string Text;
        public string Texture;   // texture name, or null
    }

    public enum EventType { MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8 }

    public sealed class Event
    {
        public static Event current { get; } = new Event();
        public EventType type { get; set; } = EventType.Layout;
    }

    public sealed class GUISkin : ScriptableObject { }

    public class GUI
    {
        public static GUISkin skin { get; set; }
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; }

        internal static void ResetState() => color = Color.white;

        internal static void Record(string kind, Rect r, string text, Texture tex) =>
            Host.Draws.Add(new DrawRecord { Kind = kind, Rect = r, Text = text, Texture = tex?.name });

        public static void Box(Rect position, string text) => Record("Box", position, text, null);
        public static void Label(Rect position, string text) => Record("Label", position, text, null);
        public static void DrawTexture(Rect position, Texture image) => Record("DrawTexture", position, null, image);
    }

    // Areas only move what is drawn on the screen; the records keep the rects as the game passes them.
    public class GUILayout
    {
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
    }

    public class Graphics
    {
        public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder,
            int topBorder, int bottomBorder, Material mat = null) =>
            GUI.Record("Graphics.DrawTexture", screenRect, null, texture);

        public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder,
            int topBorder, int bottomBorder, Color color, Material mat = null) =>
            GUI.Record("Graphics.DrawTexture", screenRect, null, texture);
    }
}
