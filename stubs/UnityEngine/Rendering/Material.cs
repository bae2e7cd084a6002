// Stand-in for UnityEngine's Material and Shader: named properties kept in memory; SetPass picks the material GL draws with (headless engine stand-in).
using System.Collections.Generic;

namespace UnityEngine {
	public class Shader : Object {
		static Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		Shader() { }

		/// <summary>
		/// Any name gives a shader here, created on first request and cached; Unity returns null
		/// for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) {
			if (!shaders.TryGetValue(name, out Shader s)) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object {
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Matrix4x4> matrices = new Dictionary<string, Matrix4x4>();
		internal Renderer owner;
		public Shader shader;
		public int renderQueue = 2000;

		public Material(Shader shader) {
			this.shader = shader;
		}
		public Material(Material source) {
			name = source.name;
			CopyFrom(source);
		}
		void CopyFrom(Material source) {
			shader = source.shader;
			renderQueue = source.renderQueue;
			textures = new Dictionary<string, Texture>(source.textures);
			colors = new Dictionary<string, Color>(source.colors);
			floats = new Dictionary<string, float>(source.floats);
			matrices = new Dictionary<string, Matrix4x4>(source.matrices);
		}
		protected internal override Object CloneObject() {
			Material copy = (Material)base.CloneObject();
			copy.CopyFrom(this);
			copy.owner = null;
			return copy;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		public Texture GetTexture(string propertyName) { return textures.TryGetValue(propertyName, out Texture t) ? t : null; }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : default(Color); }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public float GetFloat(string propertyName) { return floats.TryGetValue(propertyName, out float f) ? f : 0f; }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public void SetMatrix(string propertyName, Matrix4x4 matrix) { matrices[propertyName] = matrix; }

		// The draw colour: _Color when set, white otherwise (the shader default).
		internal Color Tint { get { return colors.TryGetValue("_Color", out Color c) ? c : Color.white; } }

		/// <summary>
		/// The pass number is ignored and the result is always true.
		/// </summary>
		public bool SetPass(int pass) {
			GL.material = this;
			return true;
		}
	}
}
