// Stand-in for the ex2D plugin (not ex2D itself): exPlane, exSpriteFont, exBitmapFont, in the global namespace
// like the plugin. An exPlane brings its MeshFilter and MeshRenderer (ex2D's RequireComponent). exSpriteFont keeps
// its text and colours and sizes its mesh from the text (lines x longest line, in the font's cell size), so that
// mesh and renderer bounds behave; the host reads `text` to show what is said.
using UnityEngine;

public class exBitmapFont : ScriptableObject
{
    // Stand-in cell size of a glyph, in world units (game pixels).
    public int lineHeight = 10;
    public int charWidth = 6;
}

public class exPlane : MonoBehaviour
{
    public enum Anchor { BotCenter = 0, TopLeft, TopCenter, TopRight, MidLeft, MidCenter, MidRight, BotLeft, BotRight }

    Anchor m_anchor = Anchor.MidCenter;
    public Anchor anchor { get => m_anchor; set { m_anchor = value; UpdateMesh(); } }

    public MeshFilter meshFilter
    {
        get
        {
            var mf = GetComponent<MeshFilter>();
            if (mf == null) { mf = gameObject.AddComponent<MeshFilter>(); mf.autoAdded = true; }
            return mf;
        }
    }

    internal override void OnAttach()
    {
        if (GetComponent<MeshFilter>() == null) gameObject.AddComponent<MeshFilter>().autoAdded = true;
        if (GetComponent<Renderer>() == null) gameObject.AddComponent<MeshRenderer>().autoAdded = true;
        UpdateMesh();
    }

    protected virtual Vector2 Size() => Vector2.zero;

    internal void UpdateMesh()
    {
        if (gameObject == null) return;
        var s = Size();
        float x0 = m_anchor switch { Anchor.TopLeft or Anchor.MidLeft or Anchor.BotLeft => 0, Anchor.TopRight or Anchor.MidRight or Anchor.BotRight => -s.x, _ => -s.x / 2 };
        float y0 = m_anchor switch { Anchor.BotCenter or Anchor.BotLeft or Anchor.BotRight => 0, Anchor.TopLeft or Anchor.TopCenter or Anchor.TopRight => -s.y, _ => -s.y / 2 };
        meshFilter.mesh.vertices = s == Vector2.zero ? new Vector3[0] : new[]
        {
            new Vector3(x0, y0, 0), new Vector3(x0 + s.x, y0, 0), new Vector3(x0 + s.x, y0 + s.y, 0), new Vector3(x0, y0 + s.y, 0)
        };
    }
}

public class exSpriteFont : exPlane
{
    string m_text = "";
    public exBitmapFont font;
    public Color topColor { get; set; } = Color.white;
    public Color botColor { get; set; } = Color.white;
    public string text { get => m_text; set { m_text = value ?? ""; UpdateMesh(); } }

    protected override Vector2 Size()
    {
        if (m_text.Length == 0) return Vector2.zero;
        var lines = m_text.Split('\n');
        int longest = 0;
        foreach (var l in lines) longest = Mathf.Max(longest, l.Length);
        return new Vector2(longest * (font != null ? font.charWidth : 6), lines.Length * (font != null ? font.lineHeight : 10));
    }
}
