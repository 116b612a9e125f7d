// Stand-in for the company server on this machine: small helpers it needs — the CRC-32 that the app's
// BitmapUploader sends in its "CRC" header (IEEE 802.3, the common zip/PNG checksum, as an unsigned decimal)
// and a PNG writer for the blank flat-car images and colour-coded masks the server hands out.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace MoDel.Server
{
    internal static class Crc32
    {
        private static readonly uint[] Table = BuildTable();

        private static uint[] BuildTable()
        {
            var t = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                var c = i;
                for (var k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                t[i] = c;
            }
            return t;
        }

        public static uint Compute(byte[] data, int offset = 0, int count = -1)
        {
            if (count < 0) count = data.Length - offset;
            var crc = 0xFFFFFFFFu;
            for (var i = offset; i < offset + count; i++) crc = Table[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            return crc ^ 0xFFFFFFFFu;
        }
    }

    /// <summary>A rectangle filled with one ARGB colour (for masks) or outlined (for images).</summary>
    internal readonly struct ColoredRect
    {
        public readonly int X, Y, Width, Height;
        public readonly int Argb;
        public ColoredRect(int x, int y, int w, int h, int argb) { X = x; Y = y; Width = w; Height = h; Argb = argb; }
    }

    internal static class Png
    {
        /// <summary>White picture with grey outlines of the given rectangles.</summary>
        public static byte[] Outlines(int width, int height, IEnumerable<ColoredRect> rects, uint background = 0xFFFFFFFF)
        {
            var px = new uint[width * height];
            Array.Fill(px, background);
            foreach (var r in rects)
            {
                const uint grey = 0xFF9E9E9E;
                for (var t = 0; t < 2; t++)
                {
                    for (var x = r.X; x < r.X + r.Width; x++) { Set(px, width, height, x, r.Y + t, grey); Set(px, width, height, x, r.Y + r.Height - 1 - t, grey); }
                    for (var y = r.Y; y < r.Y + r.Height; y++) { Set(px, width, height, r.X + t, y, grey); Set(px, width, height, r.X + r.Width - 1 - t, y, grey); }
                }
            }
            return Encode(width, height, px);
        }

        /// <summary>Transparent picture with each rectangle filled with its colour: the app reads the colour under a tap.</summary>
        public static byte[] Mask(int width, int height, IEnumerable<ColoredRect> rects)
        {
            var px = new uint[width * height];
            foreach (var r in rects)
            {
                for (var y = r.Y; y < r.Y + r.Height; y++)
                    for (var x = r.X; x < r.X + r.Width; x++)
                        Set(px, width, height, x, y, unchecked((uint)r.Argb));
            }
            return Encode(width, height, px);
        }

        private static void Set(uint[] px, int w, int h, int x, int y, uint argb)
        {
            if (x < 0 || y < 0 || x >= w || y >= h) return;
            px[y * w + x] = argb;
        }

        /// <summary>8-bit RGBA PNG of ARGB pixels.</summary>
        public static byte[] Encode(int width, int height, uint[] argb)
        {
            var raw = new byte[height * (1 + width * 4)];
            var o = 0;
            for (var y = 0; y < height; y++)
            {
                raw[o++] = 0; // filter: none
                for (var x = 0; x < width; x++)
                {
                    var p = argb[y * width + x];
                    raw[o++] = (byte)(p >> 16);
                    raw[o++] = (byte)(p >> 8);
                    raw[o++] = (byte)p;
                    raw[o++] = (byte)(p >> 24);
                }
            }
            byte[] idat;
            using (var ms = new MemoryStream())
            {
                using (var z = new ZLibStream(ms, CompressionLevel.Optimal, true)) z.Write(raw, 0, raw.Length);
                idat = ms.ToArray();
            }
            using var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
            var ihdr = new byte[13];
            WriteBE(ihdr, 0, (uint)width);
            WriteBE(ihdr, 4, (uint)height);
            ihdr[8] = 8; ihdr[9] = 6; ihdr[10] = 0; ihdr[11] = 0; ihdr[12] = 0;
            Chunk(png, "IHDR", ihdr);
            Chunk(png, "IDAT", idat);
            Chunk(png, "IEND", Array.Empty<byte>());
            return png.ToArray();
        }

        private static void Chunk(Stream s, string type, byte[] data)
        {
            var len = new byte[4];
            WriteBE(len, 0, (uint)data.Length);
            s.Write(len);
            var td = new byte[4 + data.Length];
            Encoding.ASCII.GetBytes(type, 0, 4, td, 0);
            Buffer.BlockCopy(data, 0, td, 4, data.Length);
            s.Write(td);
            var crc = new byte[4];
            WriteBE(crc, 0, Crc32.Compute(td));
            s.Write(crc);
        }

        private static void WriteBE(byte[] b, int o, uint v)
        {
            b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v;
        }
    }
}
