// Stand-in for UnityEngine's Mesh, MeshFilter, Renderer, MeshRenderer and SkinnedMeshRenderer: mesh data, bounds and per-renderer material instances, nothing drawn (headless engine stand-in).
namespace UnityEngine {
	public class Mesh : Object {
		Vector3[] verts = new Vector3[0], norms = new Vector3[0];
		Vector2[] uvs = new Vector2[0], uvs2 = new Vector2[0];
		int[] tris = new int[0];
		internal MeshFilter owner;
		public Bounds bounds;

		// Like Unity, the arrays are copied in and out.
		public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts = (Vector3[])value.Clone(); } }
		public Vector2[] uv { get { return (Vector2[])uvs.Clone(); } set { uvs = (Vector2[])value.Clone(); } }
		public Vector2[] uv2 { get { return (Vector2[])uvs2.Clone(); } set { uvs2 = (Vector2[])value.Clone(); } }
		public Vector3[] normals { get { return (Vector3[])norms.Clone(); } set { norms = (Vector3[])value.Clone(); } }
		// Assigning triangles recalculates the bounds, as in Unity.
		public int[] triangles {
			get { return (int[])tris.Clone(); }
			set {
				tris = (int[])value.Clone();
				RecalculateBounds();
			}
		}

		public void Clear() {
			verts = new Vector3[0];
			norms = new Vector3[0];
			uvs = new Vector2[0];
			uvs2 = new Vector2[0];
			tris = new int[0];
			bounds = new Bounds();
		}
		public void RecalculateBounds() {
			if (verts.Length == 0) {
				bounds = new Bounds();
				return;
			}
			Bounds b = new Bounds(verts[0], Vector3.zero);
			foreach (Vector3 v in verts) b.Encapsulate(v);
			bounds = b;
		}
		public void RecalculateNormals() {
			Vector3[] n = new Vector3[verts.Length];
			for (int i = 0; i + 2 < tris.Length; i += 3) {
				Vector3 a = verts[tris[i]], face = Vector3.Cross(verts[tris[i + 1]] - a, verts[tris[i + 2]] - a);
				for (int k = 0; k < 3; k++) n[tris[i + k]] += face;
			}
			for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
			norms = n;
		}
	}

	public class MeshFilter : Component {
		public Mesh sharedMesh;
		// The first read gives this filter its own copy of a shared mesh, as Unity does.
		public Mesh mesh {
			get {
				if (sharedMesh != null && sharedMesh.owner != this) {
					Mesh copy = Instantiate(sharedMesh);
					copy.name = sharedMesh.name + " Instance";
					copy.owner = this;
					sharedMesh = copy;
				}
				return sharedMesh;
			}
			set {
				sharedMesh = value;
				if (value != null) value.owner = this;
			}
		}
	}

	public class Renderer : Component {
		Material[] shared = new Material[0];
		public bool enabled = true;

		public Material sharedMaterial {
			get { return shared.Length > 0 ? shared[0] : null; }
			set {
				Material[] m = shared.Length > 0 ? (Material[])shared.Clone() : new Material[1];
				m[0] = value;
				shared = m;
			}
		}
		public Material[] sharedMaterials { get { return (Material[])shared.Clone(); } set { shared = (Material[])value.Clone(); } }
		// Reading material(s) gives this renderer its own copies of the shared materials, as Unity does.
		public Material material { get { return shared.Length > 0 ? Instance(0) : null; } set { sharedMaterial = value; } }
		public Material[] materials {
			get {
				for (int i = 0; i < shared.Length; i++) Instance(i);
				return (Material[])shared.Clone();
			}
			set { sharedMaterials = value; }
		}
		Material Instance(int i) {
			Material m = shared[i];
			if (m == null || m.owner == this) return m;
			Material copy = new Material(m) { name = m.name + " (Instance)", owner = this };
			Material[] all = (Material[])shared.Clone();
			all[i] = copy;
			shared = all;
			return copy;
		}

		// The world-space box around the mesh's bounds.
		public Bounds bounds {
			get {
				Mesh mesh = this is SkinnedMeshRenderer s ? s.sharedMesh : GetComponent<MeshFilter>()?.sharedMesh;
				if (mesh == null) return new Bounds(transform.position, Vector3.zero);
				Matrix4x4 m = transform.localToWorldMatrix;
				Vector3 c = mesh.bounds.center, e = mesh.bounds.extents;
				Bounds b = new Bounds(m.MultiplyPoint3x4(c), Vector3.zero);
				for (int i = 0; i < 8; i++) {
					b.Encapsulate(m.MultiplyPoint3x4(c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
				}
				return b;
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer {
		public Transform rootBone;
		public Mesh sharedMesh;
	}
}
