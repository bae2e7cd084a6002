// Placeholder art and prefabs registered for Resources.Load: face part prefabs, blank textures, materials, UIAtlas prefabs, silent clips, animation clips with a length and no curves.
using System.Collections.Generic;
using UnityEngine;

namespace Player {
	public static class Assets {
		static bool registered;
		static Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();
		/// The expressions a face part's sprite plays ("<Name>_<Expr>_1" and "<Name>_<Expr>Reverse_1"), as AnimControl names them.
		public static readonly string[] Expressions = { "Blink", "Disappointed", "Happy", "Surprised", "Proud", "Pleased" };
		public static readonly string[] Atlases = {
			"Textures/GUI/EmptyAtlas", "Textures/GUI/GUI_StartMenu", "Textures/GUI/GUI_Panel", "Textures/GUI/GUI_Panel_Small", "Textures/GUI/GUI_Panel_NoAlpha",
			"Textures/GUI/GUI_Panel_NoAlpha_Small", "Textures/Stamps/StampAtlas1", "Textures/Stamps/StampAtlas2", "Textures/Stamps_Small/StampAtlas1_Small",
			"Textures/Stamps_Small/StampAtlas2_Small", "Textures/GUI/FacePartsAtlas", "Textures/GUI/FacePartsAtlas_Small"
		};
		public static readonly int[] CharacterIds = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 101, 102, 103, 104, 105, 106 };

		public static void Register() {
			if (registered) return;
			registered = true;
			Engine.CreateAsset(() => {
				foreach (string kind in new[] { "Eye", "Eyebrow", "Mouth", "Nose" }) {
					for (int i = 1; i <= (kind == "Nose" ? 11 : 12); i++) Add("Prefabs/" + kind + "_" + i, FacePart(kind, i));
				}
				foreach (string path in Atlases) Add(path, Atlas(path));
				return 0;
			});
			// The start characters' paint (a colour per figure) and stamps (clear), one texture each as in Unity; small (128 head and body, 64 limbs) as the menu only shows them.
			foreach (int id in CharacterIds) {
				foreach (string part in Figure.Parts) {
					int size = part == "Head" || part == "Body" ? 128 : 64;
					Add("Textures/Characters/Char" + id + "_" + part + "_paint", Tex(size, size, Color.Lerp(Hue(id / 37f), Color.white, 0.5f)));
					Add("Textures/Characters/Char" + id + "_" + part + "_stamps", Tex(size, size, Color.clear));
				}
			}
			for (int i = 0; i <= 20; i++) Add("Textures/BoxPatterns/Pattern_" + i, Tex(128, 128, Hue(i / 21f)));
			for (int i = 1; i <= 48; i++) Add("Textures/Stamps/Stamp" + i, Tex(64, 64, Color.white));
			Texture2D logo = Tex(128, 32, Color.clear);
			for (int y = 8; y < 24; y++) for (int x = 8; x < 120; x++) logo.SetPixel(x, y, Color.white);
			logo.Apply();
			Add("Textures/ScreenshotLogotype", logo);
			Add("Textures/ToolTab_FaceParts", Tex(256, 256, Color.white));
			Add("Textures/ToolTab_FaceParts_Small", Tex(128, 128, Color.white));
			Add("Materials/FacePartSheets", new Material(Shader.Find("Unlit/Transparent")));
			Material stamp = new Material(Shader.Find("Custom/StampPaintShader"));
			stamp.SetColor("_Color", Color.white);
			Add("Materials/StampPaintMaterial", stamp);
		}

		static void Add(string path, Object asset) {
			if (string.IsNullOrEmpty(asset.name)) asset.name = path.Substring(path.LastIndexOf('/') + 1);
			Resources.Register(path, asset);
		}

		/// A face part prefab: tagged by kind, with its sprite (one neutral frame and one per expression on the face sheet) and clips, a quad mesh, a material, a collider and a rigidbody.
		static GameObject FacePart(string kind, int index) {
			string name = kind + "_" + index;
			GameObject go = new GameObject(name) { tag = kind, layer = 15 };
			// Pixel size on the 1024 face sheet: eyes ~120, eyebrows wide and flat, mouths wide, noses small.
			// Each part has a 128 px cell per frame (neutral, then the expressions) in its kind's rows.
			Vector2 px = kind == "Eye" ? new Vector2(110, 110) : kind == "Eyebrow" ? new Vector2(140, 60) : kind == "Mouth" ? new Vector2(180, 100) : new Vector2(80, 80);
			px += new Vector2(index % 4, index % 3) * 8f;
			int row = kind == "Eye" ? 0 : kind == "Eyebrow" ? 1 : kind == "Mouth" ? 2 : 3;
			go.AddComponent<MeshFilter>().sharedMesh = Quad();
			MeshRenderer r = go.AddComponent<MeshRenderer>();
			Material m = new Material(Shader.Find("Custom/FacePartShader")) { name = "FaceParts", renderQueue = 3000 };
			m.SetTexture("_MainTex", FaceSheet);
			r.sharedMaterial = m;
			tk2dAnimatedSprite sprite = go.AddComponent<tk2dAnimatedSprite>();
			sprite.textureSize = new Vector2(1024, 1024);
			tk2dSpriteDefinition[] defs = new tk2dSpriteDefinition[Expressions.Length + 1];
			for (int f = 0; f < defs.Length; f++) {
				float u = f * 128f / 1024f, v = (row * 2 + (index - 1) / 6 % 2) * 128f / 1024f;
				Vector2 uvSize = new Vector2(px.x / 1024f, px.y / 1024f);
				Vector3 size = new Vector3(px.x / 100f, px.y / 100f, 0f);
				defs[f] = new tk2dSpriteDefinition {
					name = f == 0 ? name : name + "_" + Expressions[f - 1],
					uvs = new[] { new Vector2(u, v), new Vector2(u + uvSize.x, v), new Vector2(u, v + uvSize.y), new Vector2(u + uvSize.x, v + uvSize.y) },
					bounds = new Bounds(Vector3.zero, size),
					untrimmedBounds = new Bounds(Vector3.zero, size + new Vector3(0.1f, 0.1f, 0f))
				};
			}
			sprite.spriteDefinitions = defs;
			List<tk2dSpriteAnimationClip> list = new List<tk2dSpriteAnimationClip>();
			for (int e = 0; e < Expressions.Length; e++) {
				list.Add(new tk2dSpriteAnimationClip { name = name + "_" + Expressions[e] + "_1", frames = new[] { 0, e + 1, e + 1 }, fps = 12f });
				list.Add(new tk2dSpriteAnimationClip { name = name + "_" + Expressions[e] + "Reverse_1", frames = new[] { e + 1, 0 }, fps = 12f });
			}
			sprite.clips = list.ToArray();
			// The collider covers the sprite as FaceStampPaint scales it (sprite width / 6000 units).
			float scale = (px.x + 10f) / 6000f;
			go.AddComponent<BoxCollider>().size = new Vector3(scale, scale * px.y / px.x, 0.02f);
			go.AddComponent<Rigidbody>();
			go.AddComponent<FaceStampPaint>();
			return go;
		}

		static Texture2D faceSheet;
		static Texture2D FaceSheet { get { return faceSheet ?? (faceSheet = Tex(64, 64, Color.white)); } }

		/// A UIAtlas prefab named as Unity names a loaded asset (the file name), with its sprite material and texture.
		static GameObject Atlas(string path) {
			GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
			Material m = new Material(Shader.Find("Unlit/Transparent Colored")) { name = go.name };
			m.SetTexture("_MainTex", Tex(64, 64, Color.white));
			go.AddComponent<UIAtlas>().spriteMaterial = m;
			return go;
		}

		/// A silent clip of the name (half a second; music 30 s), the same object for the same name.
		public static AudioClip Clip(string name) {
			AudioClip c;
			int samples = name.ToLower().Contains("music") ? 44100 * 30 : 22050;
			if (!clips.TryGetValue(name, out c)) clips[name] = c = AudioClip.Create(name, samples, 1, 44100, false, false);
			return c;
		}

		// The last timed face expression or sound of each Animation3D entry (its exprTime and soundDelay): a clip outlasts its cues by half a second.
		const string Cues = "CharacterIdle10Singing1:2.3 CharacterIdle11Dangle1:3.35 CharacterIdle12Looking2:2.3 CharacterIdle13Looking3:2 CharacterIdle14Tiger:2 " +
			"CharacterIdle15Boxing:2.5 CharacterIdle1Looking:6.6 CharacterIdle2Scratch:3.1 CharacterIdle3Breathing1:2.3 CharacterIdle4LegScratch:2.5 CharacterIdle5Giggle:2.3 " +
			"CharacterIdle6WaveRHand:3.4 CharacterIdle7Laugh1:2.2 CharacterIdle8Breathing2:5 CharacterIdle9Sneeze1:1.6 Ending_DoubleHandWave:3.5 Ending_GrumpyHand:4 Ending_Hand:2 " +
			"Ending_HandWave:3 Ending_SadWave:4 Ending_Salute:3 Intro4_Falling:0.9 Intro5_Falling:2.05 Intro_Pointing1:2.3 Intro_Pointing2:2.3 Intro_Pointing3:2.6 " +
			"PoseChestReaction:3.7 PoseChestReaction2:2.2 PoseHeadReaction:3.3 PoseHeadReaction2:2.6 PoseLeftArmReaction:1.9 PoseLeftArmReaction2:2.3 PoseLegsReaction:5.85 " +
			"PoseReactionApplause:2.5 PoseRightArmReaction:3.2 PoseRightArmReaction2:3.8 PoseRightLegReaction:3 RotateReactionBig1:2.4 RotateReactionBig2:1.9 " +
			"RotateReactionSmall1:1.85 RotateReactionSmall2:3.1 RotateReactionSmall3:2.8";
		static Dictionary<string, float> cues;

		/// An animation clip with a length (and wrap mode) fitting its name; "Box_<name>" has the length of the figure's "<name>" so box and figure end together.
		/// Loops (Loop) and the paint poses (Freeze, ClampForever) keep playing; the rest play once.
		public static AnimationClip AnimClip(string name) {
			if (cues == null) {
				cues = new Dictionary<string, float>();
				foreach (string c in Cues.Split(' ')) cues[c.Split(':')[0]] = float.Parse(c.Split(':')[1], System.Globalization.CultureInfo.InvariantCulture);
			}
			string n = name.StartsWith("Box_") ? name.Substring(4) : name;
			float length = 2f, cue;
			WrapMode mode = WrapMode.Once;
			if (n.StartsWith("Intro_Pointing")) length = 3f;
			else if (n.StartsWith("Intro")) length = 5f;
			else if (n.StartsWith("Ending")) length = 4f;
			else if (n.StartsWith("CharacterIdle")) length = n.Contains("Breathing") ? 2.5f : 3.5f;
			else if (n.EndsWith("Start") || n.EndsWith("Stop")) length = n.StartsWith("Rotate") ? 0.5f : 0.8f;
			else if (n.EndsWith("Freeze")) {
				length = 0.5f;
				mode = WrapMode.ClampForever;
			} else if (n.Contains("Loop")) {
				length = n.StartsWith("Rotate") ? 1f : 2f;
				mode = WrapMode.Loop;
			} else if (n.Contains("Reaction")) length = 2.5f;
			else if (n == "Standby") length = 3f;
			if (cues.TryGetValue(n, out cue)) length = Mathf.Max(length, Mathf.Round((cue + 0.5f) * 10f) / 10f);
			return new AnimationClip { name = name, length = length, wrapMode = mode };
		}

		static Color Hue(float h) {
			return new Color(0.5f + 0.4f * Mathf.Cos(6.2832f * h), 0.5f + 0.4f * Mathf.Cos(6.2832f * (h - 0.333f)), 0.5f + 0.4f * Mathf.Cos(6.2832f * (h - 0.667f)), 1f);
		}

		/// A one-colour texture.
		public static Texture2D Tex(int w, int h, Color color) {
			Texture2D t = new Texture2D(w, h, TextureFormat.ARGB32, false);
			Color32[] px = new Color32[w * h];
			Color32 c = color;
			for (int i = 0; i < px.Length; i++) px[i] = c;
			t.SetPixels32(px);
			t.Apply();
			return t;
		}

		/// A unit quad in the xy plane facing -z, uv 0..1.
		public static Mesh Quad() {
			Mesh m = new Mesh { name = "Quad" };
			m.vertices = new[] { new Vector3(-0.5f, -0.5f, 0f), new Vector3(0.5f, -0.5f, 0f), new Vector3(-0.5f, 0.5f, 0f), new Vector3(0.5f, 0.5f, 0f) };
			m.uv = new[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
			m.triangles = new[] { 0, 2, 1, 2, 3, 1 };
			m.RecalculateNormals();
			return m;
		}

		/// A box of 24 vertices: the four sides side by side across the texture (u in quarters: front +z, right, back, left; v 0.1..0.9 bottom to top),
		/// the top above them (v 0.9..1) and the bottom below (v 0..0.1), so a painted height runs round the part; uv2 the same.
		public static Mesh BoxMesh(Vector3 centre, Vector3 size) {
			Vector3 e = size * 0.5f;
			// Each face: its normal, its right and its up (outside view).
			Vector3[,] faces = {
				{ Vector3.forward, Vector3.left, Vector3.up }, { Vector3.left, Vector3.back, Vector3.up }, { Vector3.back, Vector3.right, Vector3.up },
				{ Vector3.right, Vector3.forward, Vector3.up }, { Vector3.up, Vector3.left, Vector3.back }, { Vector3.down, Vector3.left, Vector3.forward }
			};
			Rect[] uvRects = {
				new Rect(0f, 0.1f, 0.25f, 0.8f), new Rect(0.25f, 0.1f, 0.25f, 0.8f), new Rect(0.5f, 0.1f, 0.25f, 0.8f), new Rect(0.75f, 0.1f, 0.25f, 0.8f),
				new Rect(0f, 0.9f, 1f, 0.1f), new Rect(0f, 0f, 1f, 0.1f)
			};
			Vector3[] v = new Vector3[24];
			Vector2[] uv = new Vector2[24];
			int[] tris = new int[36];
			for (int f = 0; f < 6; f++) {
				Vector3 n = faces[f, 0], r = faces[f, 1], u = faces[f, 2];
				for (int k = 0; k < 4; k++) {
					float sx = (k & 1) == 0 ? -1f : 1f, sy = (k & 2) == 0 ? -1f : 1f;
					v[f * 4 + k] = centre + Vector3.Scale(n + r * sx + u * sy, e);
					Rect q = uvRects[f];
					uv[f * 4 + k] = new Vector2(q.x + q.width * (sx + 1f) / 2f, q.y + q.height * (sy + 1f) / 2f);
				}
				int b = f * 4;
				new[] { b, b + 2, b + 1, b + 2, b + 3, b + 1 }.CopyTo(tris, f * 6);
			}
			Mesh m = new Mesh { name = "Box" };
			m.vertices = v;
			m.uv = uv;
			m.uv2 = uv;
			m.triangles = tris;
			m.RecalculateNormals();
			return m;
		}
	}
}
