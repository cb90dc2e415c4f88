// Stand-in for Unity's immediate-mode GUI (not Unity itself): GUI, GUILayout, GUISkin, Graphics.DrawTexture,
// Event. Nothing is rendered: each draw call is recorded in Host.Draws for the host to show.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>One recorded draw call (stand-in only; not a Unity type).</summary>
    public sealed class DrawRecord
    {
        public string Kind;      // "Label", "Box", "DrawTexture", "Graphics.DrawTexture"
        public Rect Rect;        // as passed by the game
        public Rect ScreenRect;  // after GUILayout areas and GUI.matrix (translation and scale)
        public string Text;
        public string Texture;   // texture name, or null
        public Color Color;
        public override string ToString() =>
            Kind + " " + ScreenRect + (Text != null ? " \"" + Text + "\"" : "") + (Texture != null ? " tex=" + Texture : "");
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
        static Matrix4x4 m_matrix = Matrix4x4.identity;
        internal static readonly Stack<Vector2> areas = new Stack<Vector2>();
        public static GUISkin skin { get; set; }
        public static Color color { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static int depth { get; set; }
        public static Matrix4x4 matrix { get => m_matrix; set => m_matrix = value; }

        internal static void ResetState()
        {
            m_matrix = Matrix4x4.identity;
            color = contentColor = backgroundColor = Color.white;
            areas.Clear();
        }

        internal static void Record(string kind, Rect r, string text, Texture tex, Color c, bool gui = true)
        {
            var s = r;
            if (gui)
            {
                foreach (var a in areas) { s.x += a.x; s.y += a.y; }
                var p0 = m_matrix.MultiplyPoint3x4(new Vector3(s.x, s.y, 0));
                var p1 = m_matrix.MultiplyPoint3x4(new Vector3(s.x + s.width, s.y + s.height, 0));
                s = new Rect(p0.x, p0.y, p1.x - p0.x, p1.y - p0.y);
            }
            Host.Draws.Add(new DrawRecord { Kind = kind, Rect = r, ScreenRect = s, Text = text, Texture = tex?.name, Color = c });
        }

        public static void Box(Rect position, string text) => Record("Box", position, text, null, color);
        public static void Label(Rect position, string text) => Record("Label", position, text, null, color);
        public static void DrawTexture(Rect position, Texture image) => Record("DrawTexture", position, null, image, color);
    }

    public class GUILayout
    {
        public static void BeginArea(Rect screenRect) => GUI.areas.Push(new Vector2(screenRect.x, screenRect.y));
        public static void EndArea() { if (GUI.areas.Count > 0) GUI.areas.Pop(); }
    }

    public class Graphics
    {
        public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder,
            int topBorder, int bottomBorder, Material mat = null) =>
            GUI.Record("Graphics.DrawTexture", screenRect, null, texture, Color.white, Event.current.type == EventType.Repaint);

        public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder,
            int topBorder, int bottomBorder, Color color, Material mat = null) =>
            GUI.Record("Graphics.DrawTexture", screenRect, null, texture, color, Event.current.type == EventType.Repaint);
    }
}
