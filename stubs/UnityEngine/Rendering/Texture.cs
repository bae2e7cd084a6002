// Stand-in for UnityEngine's Texture, Texture2D and RenderTexture: pixel stores in memory, PNG through BigGustave (headless engine stand-in).
using System;
using System.IO;
using BigGustave;

namespace UnityEngine {
	public enum TextureFormat { RGB24, RGBA32, ARGB32 }
	public enum RenderTextureFormat { ARGB32, Default }

	public class Texture : Object {
		internal int w, h;
		public int width { get { return w; } }
		public int height { get { return h; } }

		// What the GPU sees: Texture2D's uploaded copy, RenderTexture's contents (row 0 at the bottom).
		internal virtual Color32[] Gpu { get { return null; } }

		// Nearest texel at (u, v), clamped to the edges.
		internal Color Sample(float u, float v) {
			return Gpu[Mathf.Clamp((int)Math.Floor(u * w), 0, w - 1) + Mathf.Clamp((int)Math.Floor(v * h), 0, h - 1) * w];
		}
	}

	public class Texture2D : Texture {
		Color32[] data, gpu;
		public TextureFormat format;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		/// <summary>
		/// mipmap is ignored, and so is updateMipmaps in Apply: no mip levels are kept, unlike
		/// Unity, which builds a mip chain when asked.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) {
			this.format = format;
			Allocate(width, height);
		}
		void Allocate(int width, int height) {
			w = width;
			h = height;
			data = new Color32[w * h];
			gpu = new Color32[w * h];
		}
		internal override Color32[] Gpu { get { return gpu; } }

		void Put(int i, Color32 c) {
			if (format == TextureFormat.RGB24) c.a = 255;
			data[i] = c;
		}
		public Color GetPixel(int x, int y) { return data[Mathf.Clamp(x, 0, w - 1) + Mathf.Clamp(y, 0, h - 1) * w]; }
		public void SetPixel(int x, int y, Color color) {
			if (x >= 0 && y >= 0 && x < w && y < h) Put(x + y * w, color);
		}
		public Color[] GetPixels() { return GetPixels(0, 0, w, h); }
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight) {
			Color[] result = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++) {
				for (int i = 0; i < blockWidth; i++) result[i + j * blockWidth] = data[x + i + (y + j) * w];
			}
			return result;
		}
		public void SetPixels(Color[] colors) { SetPixels(0, 0, w, h, colors); }
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors) {
			for (int j = 0; j < blockHeight; j++) {
				for (int i = 0; i < blockWidth; i++) Put(x + i + (y + j) * w, colors[i + j * blockWidth]);
			}
		}
		public Color32[] GetPixels32() { return (Color32[])data.Clone(); }
		public void SetPixels32(Color32[] colors) {
			for (int i = 0; i < data.Length; i++) Put(i, colors[i]);
		}
		public void Apply() { Apply(true, false); }
		public void Apply(bool updateMipmaps) { Apply(updateMipmaps, false); }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) {
			Array.Copy(data, gpu, data.Length);
			if (makeNoLongerReadable) data = null;
		}

		// Copies a rectangle of the active render target (bottom-left origin) into this texture's pixels at (destX, destY).
		public void ReadPixels(Rect source, int destX, int destY) {
			RenderTexture rt = RenderTexture.active;
			for (int j = 0; j < (int)source.height; j++) {
				for (int i = 0; i < (int)source.width; i++) {
					int sx = (int)source.x + i, sy = (int)source.y + j, dx = destX + i, dy = destY + j;
					if (dx < 0 || dy < 0 || dx >= w || dy >= h) continue;
					// When no render texture is active, Unity reads from the screen's back buffer.
					// This stub has no screen, so it writes opaque black there. It also writes
					// opaque black for source pixels outside the target.
					bool inside = rt != null && sx >= 0 && sy >= 0 && sx < rt.w && sy < rt.h;
					Put(dx + dy * w, inside ? rt.Gpu[sx + sy * rt.w] : new Color32(0, 0, 0, 255));
				}
			}
		}

		public byte[] EncodeToPNG() {
			PngBuilder png = PngBuilder.Create(w, h, format != TextureFormat.RGB24);
			for (int y = 0; y < h; y++) {
				for (int x = 0; x < w; x++) {
					Color32 c = data[x + y * w];
					png.SetPixel(new Pixel(c.r, c.g, c.b, c.a, false), x, h - 1 - y);
				}
			}
			using (MemoryStream stream = new MemoryStream()) {
				png.Save(stream);
				return stream.ToArray();
			}
		}

		// Decodes a PNG, resizes the texture to it and uploads it, as Unity does; false when the bytes are not an image.
		public bool LoadImage(byte[] bytes) {
			Png png;
			try {
				png = Png.Open(new MemoryStream(bytes));
			} catch (Exception) {
				return false;
			}
			if (format == TextureFormat.RGB24 && png.HasAlphaChannel) format = TextureFormat.ARGB32;
			Allocate(png.Width, png.Height);
			for (int y = 0; y < h; y++) {
				for (int x = 0; x < w; x++) {
					Pixel p = png.GetPixel(x, h - 1 - y);
					Put(x + y * w, new Color32(p.R, p.G, p.B, png.HasAlphaChannel ? p.A : (byte)255));
				}
			}
			Apply();
			return true;
		}

		protected internal override Object CloneObject() {
			Texture2D copy = (Texture2D)base.CloneObject();
			copy.data = (Color32[])data?.Clone();
			copy.gpu = (Color32[])gpu.Clone();
			return copy;
		}
	}

	public class RenderTexture : Texture {
		Color32[] pixels;
		public int depth;
		public RenderTextureFormat format;

		public static RenderTexture active { get; set; }

		public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) {
			w = width;
			h = height;
			this.depth = depth;
			this.format = format;
		}
		// Created on first use, as Unity does when a released texture is drawn to or read.
		internal override Color32[] Gpu { get { if (pixels == null) Create(); return pixels; } }

		public bool Create() {
			if (pixels == null) pixels = new Color32[w * h];
			return true;
		}
		public void Release() { pixels = null; }
		public void DiscardContents() {
			if (pixels != null) Array.Clear(pixels, 0, pixels.Length);
		}
		internal void Fill(Color color) { Array.Fill(Gpu, (Color32)color); }
	}
}
