// Stand-in for Unity's textures (not Unity itself): Texture, Texture2D with real RGBA32 pixels
// (Unity's convention: (0,0) is the bottom-left pixel), EncodeToPNG, and the PNG reader that Resources.Load uses.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }

    public class Texture : Object
    {
        public virtual int width => 0;
        public virtual int height => 0;
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;
    }

    public sealed class Texture2D : Texture
    {
        readonly int w, h;
        Color32[] pixels;

        // Pixels are kept as RGBA bytes whatever the format asked for.
        public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, false, false) { }
        /// <summary>
        /// The mipmap and linear arguments are ignored, so this stub has no mip levels and no
        /// colour-space flag, whereas Unity allocates a mip chain when mipmap is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear)
        {
            w = Math.Max(1, width); h = Math.Max(1, height);
            pixels = new Color32[w * h];
        }
        public override int width => w;
        public override int height => h;

        /// <summary>
        /// Out-of-range coordinates are always clamped to the edge pixel, and wrapMode is never
        /// read; Unity's GetPixel repeats such coordinates when wrapMode is Repeat, which is the
        /// default.
        /// </summary>
        int Index(int x, int y) => Math.Clamp(y, 0, h - 1) * w + Math.Clamp(x, 0, w - 1);
        public Color GetPixel(int x, int y) => pixels[Index(x, y)];
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = color; }
        /// <summary>
        /// Both overloads are empty, so SetPixel changes are seen at once by GetPixel and
        /// EncodeToPNG; in Unity, Apply also uploads the pixels to the GPU, and rendering sees the
        /// changes only after it.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        internal override Object CloneAsset()
        {
            var t = (Texture2D)base.CloneAsset();
            t.pixels = (Color32[])pixels.Clone();
            return t;
        }

        public byte[] EncodeToPNG() => Png.Encode(w, h, pixels);

        /// <summary>Stand-in helper (not Unity): a texture from PNG bytes, or null if they can't be read.</summary>
        public static Texture2D FromPng(byte[] data, string name)
        {
            var px = Png.Decode(data, out int width, out int height);
            if (px == null) return null;
            var t = new Texture2D(width, height) { name = name };
            t.pixels = px;
            return t;
        }
    }

    // PNG: writes 8-bit RGBA; reads 8-bit (and 1/2/4-bit grey/palette, 16-bit) non-interlaced images with all five filters.
    static class Png
    {
        static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
        static readonly uint[] crcTable = MakeCrcTable();

        static uint[] MakeCrcTable()
        {
            var t = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                t[n] = c;
            }
            return t;
        }

        static uint Crc(byte[] data, int off, int len, uint crc = 0xFFFFFFFFu)
        {
            for (int i = off; i < off + len; i++) crc = crcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            return crc;
        }

        static void WriteChunk(Stream s, string type, byte[] data)
        {
            var buf = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++) buf[i] = (byte)type[i];
            Array.Copy(data, 0, buf, 4, data.Length);
            WriteBE(s, (uint)data.Length);
            s.Write(buf, 0, buf.Length);
            WriteBE(s, Crc(buf, 0, buf.Length) ^ 0xFFFFFFFFu);
        }

        static void WriteBE(Stream s, uint v) { s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }
        static uint ReadBE(byte[] b, int o) => (uint)(b[o] << 24 | b[o + 1] << 16 | b[o + 2] << 8 | b[o + 3]);

        internal static byte[] Encode(int w, int h, Color32[] px)
        {
            var raw = new byte[h * (1 + 4 * w)];
            int o = 0;
            for (int row = 0; row < h; row++)
            {
                raw[o++] = 0;
                int y = h - 1 - row; // PNG rows run top to bottom
                for (int x = 0; x < w; x++)
                {
                    var c = px[y * w + x];
                    raw[o++] = c.r; raw[o++] = c.g; raw[o++] = c.b; raw[o++] = c.a;
                }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);
            var ihdr = new byte[13];
            ihdr[0] = (byte)(w >> 24); ihdr[1] = (byte)(w >> 16); ihdr[2] = (byte)(w >> 8); ihdr[3] = (byte)w;
            ihdr[4] = (byte)(h >> 24); ihdr[5] = (byte)(h >> 16); ihdr[6] = (byte)(h >> 8); ihdr[7] = (byte)h;
            ihdr[8] = 8; ihdr[9] = 6; // 8-bit RGBA
            var s = new MemoryStream();
            s.Write(Signature, 0, 8);
            WriteChunk(s, "IHDR", ihdr);
            WriteChunk(s, "IDAT", z.ToArray());
            WriteChunk(s, "IEND", new byte[0]);
            return s.ToArray();
        }

        internal static Color32[] Decode(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d == null || d.Length < 8) return null;
            for (int i = 0; i < 8; i++) if (d[i] != Signature[i]) return null;
            int depth = 0, ctype = 0, interlace = 0;
            byte[] palette = null, trns = null;
            var idat = new MemoryStream();
            for (int p = 8; p + 8 <= d.Length;)
            {
                int len = (int)ReadBE(d, p);
                string type = System.Text.Encoding.ASCII.GetString(d, p + 4, 4);
                int data = p + 8;
                if (data + len > d.Length) break;
                if (type == "IHDR")
                {
                    w = (int)ReadBE(d, data); h = (int)ReadBE(d, data + 4);
                    depth = d[data + 8]; ctype = d[data + 9]; interlace = d[data + 12];
                }
                else if (type == "PLTE") palette = d.AsSpan(data, len).ToArray();
                else if (type == "tRNS") trns = d.AsSpan(data, len).ToArray();
                else if (type == "IDAT") idat.Write(d, data, len);
                else if (type == "IEND") break;
                p = data + len + 4;
            }
            if (w <= 0 || h <= 0 || interlace != 0) return null;
            int channels = ctype switch { 0 => 1, 2 => 3, 3 => 1, 4 => 2, 6 => 4, _ => 0 };
            if (channels == 0) return null;
            int bitsPerPixel = channels * depth;
            int stride = (w * bitsPerPixel + 7) / 8, bpp = Math.Max(1, bitsPerPixel / 8);
            var raw = new byte[h * (stride + 1)];
            idat.Position = 0;
            using (var zs = new ZLibStream(idat, CompressionMode.Decompress))
            {
                int got = 0, n;
                while (got < raw.Length && (n = zs.Read(raw, got, raw.Length - got)) > 0) got += n;
            }
            var cur = new byte[stride]; var prev = new byte[stride];
            var px = new Color32[w * h];
            for (int row = 0; row < h; row++)
            {
                int f = raw[row * (stride + 1)];
                Array.Copy(raw, row * (stride + 1) + 1, cur, 0, stride);
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= bpp ? cur[i - bpp] : 0, b = prev[i], c = i >= bpp ? prev[i - bpp] : 0;
                    cur[i] = (byte)(cur[i] + f switch { 1 => a, 2 => b, 3 => (a + b) / 2, 4 => Paeth(a, b, c), _ => 0 });
                }
                int y = h - 1 - row;
                for (int x = 0; x < w; x++) px[y * w + x] = Pixel(cur, x, depth, ctype, palette, trns);
                (cur, prev) = (prev, cur);
            }
            return px;
        }

        static int Paeth(int a, int b, int c)
        {
            int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
            return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
        }

        // Sample `i` (0-based, in channel units) of a row, scaled to 0..255.
        static int Sample(byte[] row, int i, int depth)
        {
            switch (depth)
            {
                case 8: return row[i];
                case 16: return row[i * 2];
                default:
                    int bit = i * depth, v = (row[bit / 8] >> (8 - depth - bit % 8)) & ((1 << depth) - 1);
                    return v;
            }
        }

        static Color32 Pixel(byte[] row, int x, int depth, int ctype, byte[] pal, byte[] trns)
        {
            int Scale(int v) => depth >= 8 ? v : v * 255 / ((1 << depth) - 1);
            switch (ctype)
            {
                case 0:
                {
                    int raw = Sample(row, x, depth), g = (byte)Scale(raw);
                    byte a = trns != null && trns.Length >= 2 && depth <= 8 && ((trns[0] << 8) | trns[1]) == raw ? (byte)0 : (byte)255;
                    return new Color32((byte)g, (byte)g, (byte)g, a);
                }
                case 2:
                    return new Color32((byte)Sample(row, x * 3, depth), (byte)Sample(row, x * 3 + 1, depth), (byte)Sample(row, x * 3 + 2, depth), 255);
                case 3:
                {
                    int i = Sample(row, x, depth);
                    if (pal == null || i * 3 + 2 >= pal.Length) return new Color32(0, 0, 0, 255);
                    byte a = trns != null && i < trns.Length ? trns[i] : (byte)255;
                    return new Color32(pal[i * 3], pal[i * 3 + 1], pal[i * 3 + 2], a);
                }
                case 4:
                {
                    byte g = (byte)Sample(row, x * 2, depth);
                    return new Color32(g, g, g, (byte)Sample(row, x * 2 + 1, depth));
                }
                default:
                    return new Color32((byte)Sample(row, x * 4, depth), (byte)Sample(row, x * 4 + 1, depth),
                        (byte)Sample(row, x * 4 + 2, depth), (byte)Sample(row, x * 4 + 3, depth));
            }
        }
    }
}
