// Stand-in for the engine's Texture and Texture2D: a pixel grid (row 0 at the bottom) that can be read, written and encoded as a real PNG.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public class Texture : Object
	{
		/// <summary>
		/// A plain Texture reports zero width and height in this stub. In Unity, these give the
		/// real size of any texture.
		/// </summary>
		public virtual int width { get { return 0; } }
		public virtual int height { get { return 0; } }
	}

	public sealed class Texture2D : Texture
	{
		private readonly int w;
		private readonly int h;
		private Color[] pixels;

		/// <summary>Starts transparent black.</summary>
		public Texture2D(int width, int height)
		{
			this.w = Math.Max(0, width);
			this.h = Math.Max(0, height);
			this.pixels = new Color[this.w * this.h];
		}

		public override int width { get { return this.w; } }
		public override int height { get { return this.h; } }

		/// <summary>Coordinates outside the texture are clamped to its edge.</summary>
		public Color GetPixel(int x, int y)
		{
			if (this.pixels.Length == 0) return default(Color);
			// This stub always clamps, whatever the wrap mode. Unity clamps or repeats
			// out-of-range coordinates according to the texture's wrapMode.
			x = Math.Min(Math.Max(x, 0), this.w - 1);
			y = Math.Min(Math.Max(y, 0), this.h - 1);
			return this.pixels[y * this.w + x];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < this.w && y < this.h) this.pixels[y * this.w + x] = color;
		}

		/// <summary>Row by row from the bottom.</summary>
		public Color[] GetPixels() { return (Color[])this.pixels.Clone(); }

		public void SetPixels(Color[] colors)
		{
			if (colors == null || colors.Length != this.pixels.Length) throw new ArgumentException("SetPixels needs " + this.pixels.Length + " colors");
			this.pixels = (Color[])colors.Clone();
		}

		/// <summary>Would upload to the graphics card; the pixels are already current here.</summary>
		public void Apply() { }

		internal override Object Copy()
		{
			Texture2D copy = (Texture2D)base.Copy();
			copy.pixels = (Color[])this.pixels.Clone();
			return copy;
		}

		/// <summary>An 8-bit RGBA PNG of the pixels (top row first, as PNG stores them).</summary>
		public byte[] EncodeToPNG()
		{
			byte[] raw = new byte[this.h * (1 + this.w * 4)];
			int i = 0;
			for (int row = 0; row < this.h; row++) {
				raw[i++] = 0;
				int y = this.h - 1 - row;
				for (int x = 0; x < this.w; x++) {
					Color c = this.pixels[y * this.w + x];
					raw[i++] = ToByte(c.r);
					raw[i++] = ToByte(c.g);
					raw[i++] = ToByte(c.b);
					raw[i++] = ToByte(c.a);
				}
			}
			MemoryStream packed = new MemoryStream();
			using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Optimal, true)) z.Write(raw, 0, raw.Length);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, (uint)this.w);
			BigEndian(header, 4, (uint)this.h);
			header[8] = 8;  // bits per channel
			header[9] = 6;  // RGBA
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", packed.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		private static byte ToByte(float f) { return (byte)Math.Round(Math.Min(Math.Max(f, 0f), 1f) * 255f); }

		private static void BigEndian(byte[] b, int at, uint v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		private static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			BigEndian(head, 0, (uint)data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = Crc(Crc(0xFFFFFFFFu, head, 4, 4), data, 0, data.Length) ^ 0xFFFFFFFFu;
			byte[] tail = new byte[4];
			BigEndian(tail, 0, crc);
			s.Write(tail, 0, 4);
		}

		private static uint[] crcTable;

		private static uint Crc(uint crc, byte[] data, int start, int count)
		{
			if (crcTable == null) {
				uint[] table = new uint[256];
				for (uint n = 0; n < 256; n++) {
					uint c = n;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					table[n] = c;
				}
				crcTable = table;
			}
			for (int i = start; i < start + count; i++) crc = crcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
			return crc;
		}
	}
}
