// Stand-in for Unity's built-in components and assets (not Unity itself): Renderer, MeshRenderer, MeshFilter,
// Mesh, Material, AudioListener, AudioSource, AudioClip, Collider, BoxCollider, Camera (orthographic,
// world units = game pixels), Physics.Raycast, RaycastHit, LayerMask. Nothing is rendered or played: state is kept.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Material() { }
        public Material(Material source)
        {
            name = source.name; color = source.color; mainTexture = source.mainTexture;
            foreach (var kv in source.floats) floats[kv.Key] = kv.Value;
        }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public void SetFloat(string propertyName, float value) => floats[propertyName] = value;
        internal override Object CloneAsset() => new Material(this);
    }

    public sealed class Mesh : Object
    {
        Vector3[] m_vertices = new Vector3[0];
        public Vector3[] vertices { get => (Vector3[])m_vertices.Clone(); set { m_vertices = (Vector3[])(value ?? new Vector3[0]).Clone(); RecalculateBounds(); } }
        public Vector2[] uv { get; set; } = new Vector2[0];
        public int[] triangles { get; set; } = new int[0];
        public Bounds bounds { get; private set; }
        void RecalculateBounds()
        {
            if (m_vertices.Length == 0) { bounds = default; return; }
            Vector3 min = m_vertices[0], max = m_vertices[0];
            foreach (var v in m_vertices)
            {
                min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
                max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
            }
            bounds = new Bounds((min + max) * 0.5f, max - min);
        }
        internal override Object CloneAsset()
        {
            var m = new Mesh { name = name, uv = (Vector2[])uv.Clone(), triangles = (int[])triangles.Clone() };
            m.vertices = m_vertices;
            return m;
        }
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_mesh;
        /// <summary>
        /// This getter hands back the same mesh as sharedMesh, unlike Unity, where mesh gives the
        /// object its own copy of a shared mesh.
        /// </summary>
        public Mesh mesh { get => m_mesh ??= new Mesh(); set => m_mesh = value; }
        public Mesh sharedMesh { get => m_mesh; set => m_mesh = value; }
    }

    public class Renderer : Component
    {
        bool m_enabled = true;
        Material m_material;
        public bool enabled { get => m_enabled; set => m_enabled = value; }
        /// <summary>
        /// This returns the one material object itself, made on first use, unlike Unity, where
        /// material gives the renderer its own copy of the shared material.
        /// </summary>
        public Material material { get => m_material ??= new Material(); set => m_material = value; }

        // World bounds: the mesh's bounds (or the main texture's size) scaled by the object's scale.
        public Bounds bounds
        {
            get
            {
                var scale = transform.lossyScale;
                var mesh = GetComponent<MeshFilter>()?.sharedMesh;
                Bounds local;
                if (mesh != null) local = mesh.bounds;
                else if (m_material?.mainTexture != null) local = new Bounds(Vector3.zero, new Vector3(m_material.mainTexture.width, m_material.mainTexture.height, 0));
                else local = default;
                var size = Vector3.Scale(local.size, scale);
                // Rotation is not applied here, unlike Unity, whose world bounds enclose the
                // rotated mesh.
                return new Bounds(transform.position + Vector3.Scale(local.center, scale), new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)));
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public sealed class AudioListener : Behaviour { }

    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        bool playing;
        float startedAt;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        /// <summary>
        /// time never moves during playback in this stub, unlike Unity, where it follows the play
        /// position.
        /// </summary>
        public float time { get; set; }
        /// <summary>Stand-in: the last clip given to PlayOneShot.</summary>
        public AudioClip lastOneShot { get; private set; }
        // A non-looping clip with a known length stops by itself when its length has passed (real time).
        public bool isPlaying => playing && (loop || clip == null || clip.length <= 0 || Time.unscaledTime - startedAt < clip.length - time);
        public void Play() { playing = true; startedAt = Time.unscaledTime; }
        public void Stop() { playing = false; time = 0; }
        public void Pause() { playing = false; }
        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        // Like Unity, a new BoxCollider fits the object's mesh.
        internal override void OnAttach()
        {
            var mesh = GetComponent<MeshFilter>()?.sharedMesh;
            if (mesh != null && mesh.bounds.size != Vector3.zero) { center = mesh.bounds.center; size = mesh.bounds.size; }
        }

        // World box: position + center and size, both scaled by the object's scale (no rotation).
        public override Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                var sz = Vector3.Scale(size, s);
                return new Bounds(transform.position + Vector3.Scale(center, s), new Vector3(Math.Abs(sz.x), Math.Abs(sz.y), Math.Abs(sz.z)));
            }
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public struct LayerMask
    {
        // Unity's built-in layers, then the project's own layers (the names the game code asks for).
        static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            ["Default"] = 0, ["TransparentFX"] = 1, ["Ignore Raycast"] = 2, ["Water"] = 4, ["UI"] = 5,
            ["adventureGuiDalretia"] = 8,
        };
        public static int NameToLayer(string layerName) => layerName != null && layers.TryGetValue(layerName, out var l) ? l : -1;
    }

    public class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = default;
            float best = float.PositiveInfinity;
            foreach (var g in Host.AllObjects(true))
            {
                if ((layerMask & (1 << g.layer)) == 0) continue;
                foreach (var c in g.comps)
                {
                    if (c is not Collider col || c.destroyed || !col.enabled) continue;
                    var b = col.bounds;
                    // 2D stand-in: the ray runs along z; it hits a box that contains its x,y.
                    var p = ray.origin;
                    if (p.x < b.min.x || p.x > b.max.x || p.y < b.min.y || p.y > b.max.y) continue;
                    float d = Math.Max(0f, b.min.z - p.z);
                    if (b.max.z < p.z || d > distance || d >= best) continue;
                    best = d;
                    hitInfo = new RaycastHit { collider = col };
                }
            }
            return hitInfo.collider != null;
        }
    }

    // Orthographic camera: it shows x in [cx - size*aspect, cx + size*aspect] and y in [cy - size, cy + size]
    // on its pixel rect (rect = normalised viewport times the screen size).
    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// A new camera starts at size 100 here, while a new Unity camera starts at 5.
        /// </summary>
        public float orthographicSize { get; set; } = 100f;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
        float aspect => pixelRect.height > 0 ? pixelRect.width / pixelRect.height : 1f;

        public static Camera main
        {
            get
            {
                foreach (var g in Host.AllObjects(true))
                    if (g.tag == "MainCamera")
                        foreach (var c in g.comps) if (c is Camera cam && !c.destroyed && cam.enabled) return cam;
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var pr = pixelRect; var c = transform.position;
            float nx = pr.width > 0 ? (position.x - pr.x) / pr.width : 0, ny = pr.height > 0 ? (position.y - pr.y) / pr.height : 0;
            return new Vector3(c.x + (nx * 2 - 1) * orthographicSize * aspect, c.y + (ny * 2 - 1) * orthographicSize, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var pr = pixelRect; var c = transform.position;
            float nx = ((position.x - c.x) / (orthographicSize * aspect) + 1) / 2, ny = ((position.y - c.y) / orthographicSize + 1) / 2;
            return new Vector3(pr.x + nx * pr.width, pr.y + ny * pr.height, position.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var w = ScreenToWorldPoint(new Vector3(position.x, position.y, 0));
            return new Ray(new Vector3(w.x, w.y, transform.position.z), new Vector3(0, 0, 1));
        }
    }
}
