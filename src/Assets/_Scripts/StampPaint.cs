/*
 * Shows a stamp decal that follows the finger and, over a body part, bends a grid mesh onto the
 * surface by raycasting each grid point; when a drop lands, it paints the stamp into that body
 * part's "_Current" render texture with GL calls in pixel space. While the renderer is on, Update
 * calls CreateMesh each frame. CreateMesh either fills the shared arrays vertices, normals, uv and
 * stampPaintTexCoords through FirstPass, SecondPass, ThirdPass and CalculateUVCoordinates, or
 * falls back to a flat quad on the z = 0 plane. EndGesture reuses the texture coordinates that
 * CreateMesh gathered, turns them into pixel positions in CalculateVerticesForStamp and draws them
 * in ApplyDecal. It draws twice, on a denser grid, when the stamp crosses the texture's u seam.
 * Pinch and Twist change decalScale and decalRotation and store them per game state and stamp name
 * in UserInteraction; a drop that misses plays a short HOTween move and hides the stamp.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class StampPaint : StampPaintBase {
	
	private Transform myTrans;
	/// <summary>
	/// Tint copied into decalMaterial when painting; read from the renderer material in Start and
	/// changed by SetStampColor.
	/// </summary>
	private Color color;
	
	/// <summary>
	/// Private copy made in Start, so the per-stamp texture, colour and rotation set in ApplyDecal
	/// do not touch the loaded resource.
	/// </summary>
	private Material decalMaterial;
	
	/// <summary>
	/// All grid arrays hold (quadsWide + 1) squared entries, indexed as column + row * (quadsWide +
	/// 1), with row 0 at the top edge.
	/// </summary>
	private Mesh mesh;
	private Vector3[] vertices;
	private Vector3[] normals;
	private Vector2[] uv;
	private int[] triangles;
	
	/// <summary>
	/// Grid resolution; quadsWideHalf must stay exactly half of it because it locates the centre
	/// row and column, and SetupMesh must run after either changes so the arrays match.
	/// </summary>
	private int quadsWide = 20;
	private int quadsWideHalf = 10;
	/// <summary>
	/// Equals 1 / quadsWide, recomputed by SetupMesh; scales a grid index to a fraction of the
	/// stamp edge.
	/// </summary>
	private float quadsWideReci;
	
	/// <summary>
	/// Surface hit from the latest CreateMesh; a miss restores the previous hit, so ApplyDecal
	/// still has the last collider to paint on.
	/// </summary>
	private RaycastHit lastHit;
	/// <summary>
	/// Point 0.5 units above the hit along its normal; the grid rays start from here.
	/// </summary>
	private Vector3 raycastOrigin;
	/// <summary>
	/// World position of the grid's upper-left corner; right and up are the tangent axes and w is
	/// the edge length in world units.
	/// </summary>
	private Vector3 ul;
	private Vector3 right;
	private Vector3 up;
	private float w;
	
	/// <summary>
	/// Pixel positions in the target render texture, written by CalculateVerticesForStamp and drawn
	/// by ApplyDecal.
	/// </summary>
	private Vector3[] stampVertices;
	/// <summary>
	/// Body texture coordinate under each grid point, taken from the raycast that placed the point.
	/// </summary>
	private Vector2[] stampPaintTexCoords;
	
	private int currentStamp = 1;
	private int numberOfStamps = 48;
	
	/// <summary>
	/// Lifts each conforming vertex along the surface normal so the stamp mesh lies just above the
	/// body surface rather than in it.
	/// </summary>
	private float meshOffset = 0.001f;
	
	private UserInteraction userInteraction;
	private string currentStampName;
	
	private Shader stampShader;
	private Shader draggingStampShader;
	private Shader stampShaderZTestAlways;
	
	/// <summary>
	/// Marker for grid points whose ray missed or hit another collider; SecondPass replaces these
	/// from valid neighbours.
	/// </summary>
	private Vector3 invalidVertex = new Vector3(-1000, -1000, -1000);
	/// <summary>
	/// Shared out target for every grid raycast in CalculateVertexAtPos.
	/// </summary>
	private RaycastHit reusableRaycastHit = new RaycastHit();
	/// <summary>
	/// Name of the body part last painted; while set and the stamp is still parented to a bone,
	/// picking the stamp up again restores the texture saved before that painting.
	/// </summary>
	private string previousBodyPart;
	
	/// <summary>
	/// True during the drop-miss move, which keeps the renderer on until AnimationFinished clears
	/// it.
	/// </summary>
	public bool isAnimating = false;
		
	void Awake()
	{
		// Caches the transform, the stamp shaders found by name, the main camera and the
		// UserInteraction on the object named "UI"; a missing "UI" object makes GetComponent throw
		// here.
		myTrans = transform;
		
		stampShader = Shader.Find("Custom/StampShader");
		stampShaderZTestAlways = Shader.Find("Custom/StampShaderZTestAlways");
		draggingStampShader = Shader.Find("Custom/DraggingStampShader");
		
		selectedCamera = Camera.mainCamera;
		
		userInteraction = GameObject.Find("UI").GetComponent<UserInteraction>();
	}
	
	void Start ()
	{
		lastHit = new RaycastHit();
		
		// Zero until DragStarted loads a scale for the chosen stamp.
		decalScale = 0;
		charAnim = GameObject.Find("Character").GetComponent<CharacterAnimation>();
		
		// Instantiate gives a copy of the loaded material.
		decalMaterial = Instantiate(Resources.Load("Materials/StampPaintMaterial")) as Material;
		color = gameObject.renderer.material.GetColor("_Color");
		
		SetupMesh();
	}
	
	/// <summary>
	/// Physics layer bits per zoomed state; the legs state covers two layers.
	/// </summary>
	private Dictionary<GameState, int> layerMaskForState = new Dictionary<GameState, int>() {
		{GameState.ZoomedInHead, (1 << 11)},
		{GameState.ZoomedInBody, (1 << 10)},
		{GameState.ZoomedInLeftArm, (1 << 08)},
		{GameState.ZoomedInRightArm, (1 << 09)},
		{GameState.ZoomedInLegs, (1 << 12) | (1 << 13)}
	};
	
	private Dictionary<GameState, string> bodyPartForState = new Dictionary<GameState, string>() {
		{GameState.ZoomedInHead, "Head"},
		{GameState.ZoomedInBody, "Chest"},
		{GameState.ZoomedInLeftArm, "LeftArm"},
		{GameState.ZoomedInRightArm, "RightArm"},
		{GameState.ZoomedInLegs, "Legs"}
	};
	
	/// <summary>
	/// Upper limit in the body's second UV channel for the lower edge of the stamp; CheckRange
	/// drops the surface when the stamp would reach past it.
	/// </summary>
	public Dictionary<GameState, float> maxYValueForState = new Dictionary<GameState, float>() {
		{GameState.ZoomedInHead, (0.95f)},
		{GameState.ZoomedInBody, (0.99f)},
		{GameState.ZoomedInLeftArm, (0.85f)},
		{GameState.ZoomedInRightArm, (0.85f)},
		{GameState.ZoomedInLegs, (0.94f)}
	};
	
	/// <summary>
	/// Lower limit for the upper edge of the stamp in the same channel, used by CheckRange.
	/// </summary>
	public Dictionary<GameState, float> minYValueForState = new Dictionary<GameState, float>() {
		{GameState.ZoomedInHead, (-0.08f)},
		{GameState.ZoomedInBody, (-0.015f)},
		{GameState.ZoomedInLeftArm, (0.12f)},
		{GameState.ZoomedInRightArm, (0.12f)},
		{GameState.ZoomedInLegs, (0.09f)}
	};
		
	/// <summary>
	/// Allocates every grid array for the current quadsWide and builds two triangles per quad. For
	/// quadsWide 20, the quad at x 0, y 0 gets triangles 0, 1, 21 and 1, 22, 21, where 21 is the
	/// vertex one row down. The method does not touch the Mesh object, so the next CreateMesh must
	/// run before the new arrays are shown.
	/// </summary>
	private void SetupMesh()
	{
		quadsWideReci = 1 / (float)quadsWide;
		
		mesh = new Mesh();
		vertices = new Vector3[(quadsWide + 1) * (quadsWide + 1)];
		normals = new Vector3[(quadsWide + 1) * (quadsWide + 1)];
		uv = new Vector2[(quadsWide + 1) * (quadsWide + 1)];
		stampVertices = new Vector3[(quadsWide + 1) * (quadsWide + 1)];
		stampPaintTexCoords = new Vector2[(quadsWide + 1) * (quadsWide + 1)];
		triangles = new int[quadsWide * quadsWide * 2 * 3];
		
		for (int y = 0; y < quadsWide; y++)
		{
			for (int x = 0; x < quadsWide; x++)
			{
				// Six indices per quad, in row-major quad order; ApplyDecal walks the same layout.
				int i = (x + y * (quadsWide)) * 6;
				
				triangles[(i) + 0] = x + y * (quadsWide + 1);
				triangles[(i) + 1] = triangles[i] + 1;
				triangles[(i) + 2] = triangles[i + 1] + quadsWide;
				
				triangles[(i) + 3] = triangles[i + 1];
				triangles[(i) + 4] = triangles[i + 2] + 1;
				triangles[(i) + 5] = triangles[i + 2];
			}
		}
	}
	
	void Update ()
	{
		// Forces the stamp visible while a gesture or the drop move runs.
		if (isDragging || isScaling || isRotating || isAnimating)
		{
			renderer.enabled = true;
		}
		
		// Only a visible stamp is rebuilt, so a hidden one makes no grid raycasts.
		if (renderer.enabled)
		{
			CreateMesh();
		}
		
		UpdateRotation();
	}
	
	/// <summary>
	/// LateUpdate runs after every Update of the frame, so a renderer turned off during Update is
	/// turned back on before rendering while a gesture or move is active.
	/// </summary>
	void LateUpdate()
	{
	    if (isDragging || isScaling || isRotating || isAnimating)
		{
			renderer.enabled = true;
		}
	}
	
	private void UpdateMesh()
	{
		CreateMesh();
		UpdateRotation();
	}
	
	/// <summary>
	/// Builds a texture-space matrix that moves the centre (0.5, 0.5) to the origin, rotates about
	/// Z by decalRotation and moves it back, then hands it to the material as _Rotation. Example at
	/// 90 degrees: uv (1, 0.5) becomes (0.5, 0), then (0, 0.5), then (0.5, 1). flipX negates the
	/// angle to match the mirrored u.
	/// </summary>
	private void UpdateRotation()
	{
		float flipMultiplier = (flipX ? -1 : 1);
		
		Vector2 texCenter = new Vector2(0.5f, 0.5f);
		Matrix4x4 centerMatrix = Matrix4x4.TRS(-texCenter, Quaternion.identity, Vector3.one);
		
		Quaternion rotationQuaternion = Quaternion.Euler(0, 0, decalRotation * flipMultiplier);
		Matrix4x4 rotationMatrix = Matrix4x4.TRS(Vector3.zero, rotationQuaternion, Vector3.one);
		Matrix4x4 reverseCenterMatrix = Matrix4x4.TRS(texCenter, Quaternion.identity, Vector3.one);
		
		gameObject.renderer.material.SetMatrix("_Rotation", reverseCenterMatrix * rotationMatrix * centerMatrix);
	}
	
	public void SetStampColor(Color newColor)
	{
		color = newColor;
		gameObject.renderer.material.SetColor("_Color", color);
	}
	
	/// <summary>
	/// Rebuilds the visible stamp. A hit on currentLayer gives a conforming grid parented to the
	/// body's root bone. Otherwise a flat quad of size w is drawn on the z = 0 plane with the
	/// dragging shader. A currentLayer of 0, set by CheckRange, skips the raycast and forces the
	/// flat quad.
	/// </summary>
	private void CreateMesh()
	{
		Ray ray = selectedCamera.ScreenPointToRay(fingerPosition);
		// The previous hit is kept so that the miss branch can put it back into lastHit.
		RaycastHit hit = lastHit;
		lastHit = new RaycastHit();
		int layerMask = 1 << currentLayer;
		
		if (currentLayer != 0 && Physics.Raycast(ray.origin, ray.direction, out lastHit, 10.0f, layerMask))
		{
			gameObject.layer = 19;
			Debug.DrawRay(ray.origin, ray.direction * 10, Color.blue);
			
			myTrans.position = lastHit.point;
			
			if (currentCollider != null)
			{
				// Parenting to the skinned mesh's root bone makes the stamp follow the body's
				// pose; the collider's object must carry a SkinnedMeshRenderer.
				myTrans.parent = currentCollider.gameObject.GetComponent<SkinnedMeshRenderer>().rootBone;
			}
						
			raycastOrigin = lastHit.point + Vector3.Normalize(lastHit.normal) * 0.5f;
			Debug.DrawRay(raycastOrigin, Vector3.Normalize(lastHit.normal) * -0.5f, Color.cyan);
			
			// Tangent frame on the surface: right is normal cross world up, and up is the negated
			// normal cross right, so both lie in the surface plane.
			right = Vector3.Normalize(Vector3.Cross(lastHit.normal, Vector3.up));
			up = -Vector3.Normalize(Vector3.Cross(lastHit.normal, right));
						
			transform.forward = lastHit.normal;
			
			float decalSize = decalScale;
			
			BoxCollider boxCollider = (BoxCollider) gameObject.GetComponent(typeof(BoxCollider));
			// The legs state gets a collider 1.5 times wider and thinner than the other states.
			boxCollider.size = new Vector3(decalSize, decalSize, 0.05f);
			if (Game.gameState == GameState.ZoomedInLegs) {
				boxCollider.size = new Vector3(decalSize * 1.5f, decalSize * 1.5f, 0.03f);
			}
			
			w = decalScale;
			
			Vector3 hitpoint = lastHit.point;
			// ul is the hit point moved half an edge left and half an edge up; grid point (i, j)
			// is ul plus right * w * i / quadsWide minus up * w * j / quadsWide, so j grows
			// downward.
			ul = hitpoint - right * (w * 0.5f);
			ul = ul + up * (w * 0.5f);
			
			// Order matters: FirstPass raycasts every point. SecondPass and ThirdPass each fill
			// misses from the nearest valid neighbour; the second round reaches points whose row
			// and column had no hit until the first round filled them. UVs come last because they
			// are measured along the final vertex positions.
			FirstPass();
			SecondPass();
			ThirdPass();
			CalculateUVCoordinates();

			// Clearing first lets the vertex count change between the 4-vertex flat quad and the
			// full grid without the old triangle list pointing past the new vertices.
			mesh.Clear();
			mesh.vertices = vertices;
			mesh.uv = uv;
			mesh.triangles = triangles;
			mesh.normals = normals;
			
			gameObject.GetComponent<MeshFilter>().mesh = mesh;
			
			// The body and legs states use the depth-tested stamp shader; every other state uses
			// the ZTestAlways variant.
			if (Game.gameState == GameState.ZoomedInBody || Game.gameState == GameState.ZoomedInLegs) {
				gameObject.renderer.material.shader = stampShader;
			} else {
				gameObject.renderer.material.shader = stampShaderZTestAlways;
			}
			
		}
		else
		{
			gameObject.layer = 18;
			// Dropping the collider means a later drop must find its surface again through
			// EndGesture's own raycast.
			currentCollider = null;
			
			w = decalScale;
			lastHit = hit;
			
			// Flat quad corners centred on the local origin, ordered top-left, top-right,
			// bottom-left, bottom-right to match the uv and triangle lists.
			Vector3 hitpoint = new Vector3(0, 0, 0);
			Vector3 tl = hitpoint - Vector3.right * (w * 0.5f);
			tl = tl + Vector3.up * (w * 0.5f);
			Vector3 tr = hitpoint + Vector3.right * (w * 0.5f);
			tr = tr + Vector3.up * (w * 0.5f);
			
			Vector3 bl = hitpoint - Vector3.right * (w * 0.5f);
			bl = bl - Vector3.up * (w * 0.5f);
			Vector3 br = hitpoint + Vector3.right * (w * 0.5f);
			br = br - Vector3.up * (w * 0.5f);
			
			mesh.Clear();
			mesh.vertices = new Vector3[] {tl, tr, bl, br};
			
			if (!flipX) {
				mesh.uv = new Vector2[] {new Vector2(0, 1), new Vector2(1, 1), new Vector2(0, 0), new Vector2(1, 0)};
			} else {
				// Mirrored u for flipX: the left corners take u 1 and the right corners u 0.
				mesh.uv = new Vector2[] {new Vector2(1, 1), new Vector2(0, 1), new Vector2(1, 0), new Vector2(0, 0)};
			}
			
			mesh.triangles = new int[] {0, 1, 2, 1, 3, 2};
			mesh.normals = new Vector3[] {-Vector3.forward, -Vector3.forward, -Vector3.forward, -Vector3.forward};
			
			gameObject.GetComponent<MeshFilter>().mesh = mesh;
			
			// Detaches the stamp from the bone and clears any surface rotation, so the flat quad
			// faces the camera axis.
			myTrans.parent = null;
			myTrans.rotation = Quaternion.identity;
						
			// Plane(Vector3.back, 0) is the z = 0 plane; if the ray runs parallel to it, Raycast
			// returns false and the position stays where it was.
			Plane xy = new Plane(Vector3.back, 0.0f);
			float distance = 0;
			
			if (xy.Raycast(ray, out distance))
			{
				Vector3 raycastPosition = ray.origin + ray.direction * distance;
				myTrans.position = raycastPosition;
			}
			
			gameObject.renderer.material.shader = draggingStampShader;
			Debug.DrawRay(myTrans.position, Vector3.forward * -10, Color.red);	
		}
	}
	
	/// <summary>
	/// Assigns UVs by distance measured along the surface instead of by grid spacing, so a curved
	/// surface does not stretch the stamp. Each walk starts at 0.5 on the centre line and adds or
	/// subtracts the length of each step divided by decalScale. Example: decalScale 0.2 on a flat
	/// surface with 20 quads gives 0.01 per step, so the right edge reaches u = (0.1 + 10 * 0.01) /
	/// 0.2 = 1. A decalScale of 0 makes invDecalSize infinite.
	/// </summary>
	private void CalculateUVCoordinates() {
		float decalSize = decalScale;
		float invDecalSize = 1 / decalSize;
		// Index of the vertex at the middle column of the middle row, for example 10 + 10 * 21 =
		// 220 with 20 quads.
		int centerIndex = quadsWideHalf + (quadsWideHalf * (quadsWide + 1));
		
		// Center
		uv[centerIndex] = new Vector2(0.5F, 0.5F);
		Vector3 previousVertex = vertices[centerIndex];
		float totalDistance = decalSize * 0.5F;
		
		// Connect with right neighbors
		for (int i = quadsWideHalf + 1; i <= quadsWide; i++) {
			int indexHere = i + (quadsWideHalf * (quadsWide + 1));
			Vector3 thisVertex = vertices[indexHere];
			Vector3 vector = thisVertex - previousVertex;
			totalDistance += vector.magnitude;
			
			previousVertex = vertices[indexHere];
			uv[indexHere] = new Vector2(totalDistance * invDecalSize, 0.5F);
		}
		
		// Connect with left neigbors
		totalDistance = decalSize * 0.5F;
		previousVertex = vertices[centerIndex];
		for (int i = quadsWideHalf - 1; i >= 0; i--) {
			int indexHere = i + (quadsWideHalf * (quadsWide + 1));
			Vector3 thisVertex = vertices[indexHere];
			Vector3 vector = thisVertex - previousVertex;
			totalDistance -= vector.magnitude;
			
			previousVertex = vertices[indexHere];
			uv[indexHere] = new Vector2(totalDistance * invDecalSize, 0.5F);
		}
		
		// Connect with lower neighbors
		totalDistance = decalSize * 0.5F;
		previousVertex = vertices[centerIndex];
		for (int i = quadsWideHalf + 1; i <= quadsWide; i++) {
			int indexHere = quadsWideHalf + (i * (quadsWide + 1));
			Vector3 thisVertex = vertices[indexHere];
			Vector3 vector = thisVertex - previousVertex;
			totalDistance -= vector.magnitude;
			
			previousVertex = vertices[indexHere];
			uv[indexHere] = new Vector2(0.5F, totalDistance * invDecalSize);
		}
		
		// Connect with upper neighbors
		totalDistance = decalSize * 0.5F;
		previousVertex = vertices[centerIndex];
		for (int i = quadsWideHalf - 1; i >= 0; i--) {
			int indexHere = quadsWideHalf + (i * (quadsWide + 1));
			Vector3 thisVertex = vertices[indexHere];
			Vector3 vector = thisVertex - previousVertex;
			totalDistance += vector.magnitude;
			
			previousVertex = vertices[indexHere];
			uv[indexHere] = new Vector2(0.5F, totalDistance * invDecalSize);
		}
		
		
		// FILL BARS
		// Exclude the line that already has its coordinates (x == quadsWideHalf)
		for (int x = 0; x <= quadsWide; x++) {
			if (x == quadsWideHalf) continue; // Skip because there is already a line here
			
			// Connect with right neighbors
			totalDistance = decalSize * 0.5F;
			previousVertex = vertices[quadsWideHalf + (x * (quadsWide + 1))];
			for (int i = quadsWideHalf + 1; i <= quadsWide; i++) {
				int indexHere = i + (x * (quadsWide + 1));
				Vector3 thisVertex = vertices[indexHere];
				Vector3 vector = thisVertex - previousVertex;
				totalDistance += vector.magnitude;
				
				previousVertex = vertices[indexHere];
				uv[indexHere] = new Vector2(totalDistance * invDecalSize, -100.0F);
			}
		}
		for (int x = 0; x <= quadsWide; x++) {
			if (x == quadsWideHalf) continue; // Skip because there is already a line here
			
			// Connect with left neighbors
			totalDistance = decalSize * 0.5F;
			previousVertex = vertices[quadsWideHalf + (x * (quadsWide + 1))];
			for (int i = quadsWideHalf - 1; i >= 0; i--) {
				int indexHere = i + (x * (quadsWide + 1));
				Vector3 thisVertex = vertices[indexHere];
				Vector3 vector = thisVertex - previousVertex;
				totalDistance -= vector.magnitude;
				
				previousVertex = vertices[indexHere];
				uv[indexHere] = new Vector2(totalDistance * invDecalSize, -100.0F);
			}
		}
		for (int x = 0; x <= quadsWide; x++) {
			if (x == quadsWideHalf) continue; // Skip because there is already a line here
			
			// Connect with lower neighbors
			totalDistance = decalSize * 0.5F;
			previousVertex = vertices[x + (quadsWideHalf * (quadsWide + 1))];
			for (int i = quadsWideHalf + 1; i <= quadsWide; i++) {
				int indexHere = x + (i * (quadsWide + 1));
				Vector3 thisVertex = vertices[indexHere];
				Vector3 vector = thisVertex - previousVertex;
				totalDistance -= vector.magnitude;
				
				previousVertex = vertices[indexHere];
				uv[indexHere] = new Vector2(uv[indexHere].x, totalDistance * invDecalSize);
			}
		}
		for (int x = 0; x <= quadsWide; x++) {
			if (x == quadsWideHalf) continue; // Skip because there is already a line here
			
			// Connect with upper neighbors
			totalDistance = decalSize * 0.5F;
			previousVertex = vertices[x + (quadsWideHalf * (quadsWide + 1))];
			for (int i = quadsWideHalf - 1; i >= 0; i--) {
				int indexHere = x + (i * (quadsWide + 1));
				Vector3 thisVertex = vertices[indexHere];
				Vector3 vector = thisVertex - previousVertex;
				totalDistance += vector.magnitude;
				
				previousVertex = vertices[indexHere];
				uv[indexHere] = new Vector2(uv[indexHere].x, totalDistance * invDecalSize);
			}
		}
		
		// Have to flip x coordinates here!!
		if (flipX) {
			for (int i = 0; i <= quadsWide; i++) {
				for (int j = 0; j <= quadsWide; j++) {
					int indexHere = i + (j * (quadsWide + 1));
					float distance = uv[indexHere].x - uv[centerIndex].x;
					
					uv[indexHere] = new Vector2(uv[centerIndex].x - distance, uv[indexHere].y);
				}
			}
		}
	}
	
	/// <summary>
	/// Places grid point (i, j) by casting a ray of length 1 on currentLayer. The target is the
	/// point's spot on the tangent plane; the origin starts at raycastOrigin and moves three times
	/// as far per grid step. A miss, or a hit on a collider other than currentCollider, stores
	/// invalidVertex and a zero texture coordinate and returns false. A hit stores the lifted point
	/// in the stamp's local space, the world-space normal and the body texture coordinate.
	/// </summary>
	private bool CalculateVertexAtPos(int i, int j)
	{
		int vertexIndex = i + j * (quadsWide + 1);

		Vector3 xOffset = right * (w * quadsWideReci * i);
		Vector3 yOffset = up * (w * quadsWideReci * j);		
		Vector3 newPoint = ul + xOffset ;
		newPoint -= yOffset;

		float originSpread = 3;
		Vector3 newOrigin = raycastOrigin + right * (w * quadsWideReci * i) * originSpread;
		newOrigin -= up * (w * quadsWideReci * j) * originSpread;

		int layerMask = (1 << currentLayer);
		
		if (!Physics.Raycast(newOrigin, Vector3.Normalize(newPoint - newOrigin), out reusableRaycastHit, 1, layerMask))
		{
			vertices[vertexIndex] = invalidVertex;
			normals[vertexIndex] = invalidVertex;
			stampPaintTexCoords[vertexIndex] = Vector2.zero;
			
			return false;
		}
		
		if (reusableRaycastHit.collider != currentCollider)
		{
			vertices[vertexIndex] = invalidVertex;
			normals[vertexIndex] = invalidVertex;
			stampPaintTexCoords[vertexIndex] = Vector2.zero;

			return false;
		}
		
		vertices[vertexIndex] = myTrans.InverseTransformPoint(reusableRaycastHit.point + reusableRaycastHit.normal * meshOffset);
		normals[vertexIndex] = reusableRaycastHit.normal;
		stampPaintTexCoords[vertexIndex] = reusableRaycastHit.textureCoord;
		
		return true;
	}
	
	/// <summary>
	/// Raycasts every grid point row by row; individual misses are left for SecondPass to repair,
	/// and the method always returns true.
	/// </summary>
	private bool FirstPass()
	{
		for (int j = 0; j <= quadsWide; j++)
		{
			for (int i = 0; i <= quadsWide; i++)
			{
				CalculateVertexAtPos(i, j);
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// For each invalid point, looks right, left, down and up along its row and column, stopping at
	/// the first valid point in each direction, and takes the nearest one. On a tie the earlier
	/// direction wins, because the test uses a strict less-than. Example: valid points at columns 3
	/// and 8 of a row and an invalid one at 5 give distances 2 and 3, so column 3 is copied.
	/// Positions go to tempVerts and are copied only at the end, so points filled in this pass do
	/// not feed other fills in the same pass. A point with no valid neighbour keeps invalidVertex.
	/// </summary>
	private void SecondPass()
	{
		Vector3[] tempVerts = new Vector3[(quadsWide + 1) * (quadsWide + 1)];
		
		for (int j = 0; j <= quadsWide; j++)
		{
			for (int i = 0; i <= quadsWide; i++)
			{
				int iIndex = i + j * (quadsWide + 1);
				
				tempVerts[iIndex] = invalidVertex;
				
				if (vertices[iIndex] == invalidVertex)
				{
					// Larger than any distance within the grid, so the first valid neighbour found
					// always replaces it.
					int minDist = quadsWide + 1; // = INFINITY
				
					Vector3 newVertex = vertices[iIndex];
					Vector3 tempNormal = normals[iIndex];
					Vector2 tempTexCoord = stampPaintTexCoords[iIndex];
					
					// to the right
					for (int n = i; n <= quadsWide; n++)
					{
						int nIndex = n + j * (quadsWide + 1);
						
						if (vertices[nIndex] != invalidVertex && n - i < minDist)
						{
							minDist = n - i;
							newVertex = vertices[nIndex];
							tempNormal = normals[nIndex];
							tempTexCoord = stampPaintTexCoords[nIndex];
							break;
						}
					}
					
					// to the left
					for (int n = i; n >= 0; n--)
					{
						int nIndex = n + j * (quadsWide + 1);
						
						if (vertices[nIndex] != invalidVertex && i - n < minDist)
						{
							minDist = i - n;
							newVertex = vertices[nIndex];
							tempNormal = normals[nIndex];
							tempTexCoord = stampPaintTexCoords[nIndex];
							break;	
						}
					}

					// to the bottom
					for (int n = j; n <= quadsWide; n++)
					{
						int nIndex = i + n * (quadsWide + 1);

						if (vertices[nIndex] != invalidVertex && n - j < minDist)
						{
							minDist = n - j;
							newVertex = vertices[nIndex];
							tempNormal = normals[nIndex];
							tempTexCoord = stampPaintTexCoords[nIndex];
							break;
						}
					}

					// to the top
					for (int n = j; n >= 0; n--)
					{
						int nIndex = i + n * (quadsWide + 1);

						if (vertices[nIndex] != invalidVertex && j - n < minDist)
						{
							minDist = j - n;
							newVertex = vertices[nIndex];
							tempNormal = normals[nIndex];
							tempTexCoord = stampPaintTexCoords[nIndex];
							break;
						}
					}
					
					tempVerts[iIndex] = newVertex;
					normals[iIndex] = tempNormal;
					stampPaintTexCoords[iIndex] = tempTexCoord;
				}
			}
		}
		
		for (int j = 0; j <= quadsWide; j++)
		{
			for (int i = 0; i <= quadsWide; i++)
			{			
				int iIndex = i + j * (quadsWide + 1);
				
				if (tempVerts[iIndex] != invalidVertex)
					vertices[iIndex] = tempVerts[iIndex];
			}
		}
	}
	
	/// <summary>
	/// A second round of the same fill, taking up points that only had filled neighbours after the
	/// first round.
	/// </summary>
	private void ThirdPass()
	{
		SecondPass();
	}
	
	/// <summary>
	/// Bounding rectangle of stampVertices; -1 marks a bound as not yet set.
	/// </summary>
	private Rect FindStampRect()
	{
		float minx = -1;
		float maxx = -1;
		float miny = -1;
		float maxy = -1;
		
		for (int i = 0; i < stampVertices.Length; i++)
		{
			if (minx < 0 || stampVertices[i].x < minx) minx = stampVertices[i].x;
			if (maxx < 0 || stampVertices[i].x > maxx) maxx = stampVertices[i].x;
			if (miny < 0 || stampVertices[i].y < miny) miny = stampVertices[i].y;
			if (maxy < 0 || stampVertices[i].y > maxy) maxy = stampVertices[i].y;
		}
		
		Rect stampRect = new Rect(minx, miny, maxx - minx, maxy - miny);
		return stampRect;
	}
	
	/// <summary>
	/// Paints the stamp into the hit collider's "_Current" render texture. It binds the stamp
	/// texture, colour and a rotation in radians, whose sign is the reverse of UpdateRotation's, to
	/// decalMaterial. A pixel matrix maps vertex coordinates straight to pixels from the
	/// bottom-left. It then draws every grid triangle with pixel positions from stampVertices and
	/// UVs from CalculateUVCoordinates, and records which body part was edited.
	/// </summary>
	private void ApplyDecal (TBDirection dir) {
		if (!CalculateVerticesForStamp(dir)) {
			Debug.Log("Couldn't calculate vertices");
			return;
		}

		if (!decalMaterial)
		{
			Debug.LogError("No material");
			return;
		}

		decalMaterial.SetTexture("_MainTex", gameObject.renderer.material.mainTexture);
		decalMaterial.SetColor("_Color", color);
		
		float flipMultiplier = (flipX ? -1 : 1);
		decalMaterial.SetFloat("_RotationValue", -decalRotation * flipMultiplier * Mathf.Deg2Rad);
		
		// Binding the render texture as active makes the GL calls below draw into it instead of
		// the screen.
		RenderTexture renderTexture2d = lastHit.collider.renderer.material.GetTexture("_Current") as RenderTexture;
		RenderTexture.active = renderTexture2d;

		GL.PushMatrix();
				
		if (!decalMaterial.SetPass(0))
		{
			Debug.Log("Set pass failed");
			return;
		}
		
		GL.LoadPixelMatrix(0, renderTexture2d.width, 0, renderTexture2d.height);
		GL.Begin(GL.TRIANGLES);
			
		for (int n = 0; n < quadsWide; n++)
		{
			for (int m = 0; m < quadsWide; m++)
			{
				// The same six-index layout as in SetupMesh, so each quad is drawn as its two
				// triangles.
				int i = (m + n * (quadsWide)) * 6;

				Vector3 vertex = stampVertices[triangles[(i) + 0]];
				GL.TexCoord2(uv[triangles[(i) + 0]].x, uv[triangles[(i) + 0]].y);
				GL.Vertex3(vertex.x, vertex.y, vertex.z);
	
				vertex = stampVertices[triangles[(i) + 1]];
				GL.TexCoord2(uv[triangles[(i) + 1]].x, uv[triangles[(i) + 1]].y);
				GL.Vertex3(vertex.x, vertex.y, vertex.z);

				vertex = stampVertices[triangles[(i) + 2]];
				GL.TexCoord2(uv[triangles[(i) + 2]].x, uv[triangles[(i) + 2]].y);
				GL.Vertex3(vertex.x, vertex.y, vertex.z);

				vertex = stampVertices[triangles[(i) + 3]];
				GL.TexCoord2(uv[triangles[(i) + 3]].x, uv[triangles[(i) + 3]].y);
				GL.Vertex3(vertex.x, vertex.y, vertex.z);

				vertex = stampVertices[triangles[(i) + 4]];
				GL.TexCoord2(uv[triangles[(i) + 4]].x, uv[triangles[(i) + 4]].y);
				GL.Vertex3(vertex.x, vertex.y, vertex.z);
	
				vertex = stampVertices[triangles[(i) + 5]];
				GL.TexCoord2(uv[triangles[(i) + 5]].x, uv[triangles[(i) + 5]].y);
				GL.Vertex3(vertex.x, vertex.y, vertex.z);
			}
		}
		
		GL.End();
		GL.PopMatrix();

		// Unbinds the render texture so later rendering goes to the screen again.
		RenderTexture.active = null;
		Game.editedBodyPart = lastHit.collider.name;
	}
	
	/// <summary>
	/// The stamp crosses the u seam when the left corner has a larger u than the right corner on
	/// the top or bottom edge, for example tl.x 0.97 and tr.x 0.03.
	/// </summary>
	private bool StampIsOnSeam() {
		Vector2 tl = TexCoordAtVertex(0, 0);
		Vector2 tr = TexCoordAtVertex(quadsWide, 0);
		Vector2 bl = TexCoordAtVertex(0, quadsWide);
		Vector2 br = TexCoordAtVertex(quadsWide, quadsWide);
		
		return (tl.x > tr.x || bl.x > br.x);
	}
	
	private Vector2 TexCoordAtVertex(int i, int j) {
		int iIndex = i + j * (quadsWide + 1);
		return stampPaintTexCoords[iIndex];
	}
	
	/// <summary>
	/// Chooses the corner from which CalculateVerticesForStamp walks the grid. Left to right starts
	/// at the top-left if its u is at least the bottom-left's, otherwise at the bottom-left; right
	/// to left starts at the top-right if its u is at most the bottom-right's, otherwise at the
	/// bottom-right. Any other direction keeps TopLeft.
	/// </summary>
	private TBStartingPoint StartingPointForVertexCalculation(TBDirection dir) {
		TBStartingPoint startingPoint = TBStartingPoint.TopLeft;
		
		Vector2 tl = Vector2.zero;
		Vector2 tr = Vector2.zero;
		Vector2 bl = Vector2.zero;
		Vector2 br = Vector2.zero;
		
		if (dir == TBDirection.LeftToRight) {
			tl = TexCoordAtVertex(0, 0);
			bl = TexCoordAtVertex(0, quadsWide);

			if (tl.x >= bl.x) {
				startingPoint = TBStartingPoint.TopLeft;
			} else {
				startingPoint = TBStartingPoint.BottomLeft;
			}
		} else if (dir == TBDirection.RightToLeft) {
			tr = TexCoordAtVertex(quadsWide, 0);
			br = TexCoordAtVertex(quadsWide, quadsWide);

			if (tr.x <= br.x) {
				startingPoint = TBStartingPoint.TopRight;
			} else {
				startingPoint = TBStartingPoint.BottomRight;
			}
		}
		
		return startingPoint;
	}
	
	/// <summary>
	/// Turns each grid point's body texture coordinate into a pixel position, (u * width, v *
	/// height, 0), so u 0.25 and v 0.5 on a 512 texture give (128, 256). It returns false when the
	/// last hit has no collider, renderer, material or "_Current" texture. On a seam, points past
	/// the wrap are pushed onto one texture edge so each of the two passes paints only its own
	/// side.
	/// </summary>
	private bool CalculateVerticesForStamp(TBDirection dir) {
		bool stampIsOnSeam = StampIsOnSeam();
		
		if (lastHit.collider == null || lastHit.collider.renderer == null || lastHit.collider.renderer.material == null || lastHit.collider.renderer.material.GetTexture("_Current") == null) {
			return false;
		}
		
		RenderTexture renderTexture2d = lastHit.collider.renderer.material.GetTexture("_Current") as RenderTexture;
		TBStartingPoint startingPoint = StartingPointForVertexCalculation(dir);
		
		int loopStartIndex = 0;
		int loopEndIndex = 0;
		
		int innerLoopStartIndex = 0;
		int innerLoopEndIndex = 0;
		
		int loopIncrementor = 0;
		int innerLoopIncrementor = 0;
		
		// Each starting corner sets the row order (outer loop) and column order (inner loop); the
		// end index is one step beyond the last row or column in that direction.
		if (startingPoint == TBStartingPoint.TopLeft) {
			loopStartIndex = 0;
			loopEndIndex = quadsWide + 1;
			
			innerLoopStartIndex = 0;
			innerLoopEndIndex = quadsWide + 1;
			
			loopIncrementor = 1;
			innerLoopIncrementor = 1;
		} else if (startingPoint == TBStartingPoint.BottomLeft) {
			loopStartIndex = quadsWide;
			loopEndIndex = -1;
			
			innerLoopStartIndex = 0;
			innerLoopEndIndex = quadsWide + 1;
			
			loopIncrementor = -1;
			innerLoopIncrementor = 1;
		} else if (startingPoint == TBStartingPoint.TopRight) {
			loopStartIndex = 0;
			loopEndIndex = quadsWide + 1;
			
			innerLoopStartIndex = quadsWide;
			innerLoopEndIndex = -1;
			
			loopIncrementor = 1;
			innerLoopIncrementor = -1;
		} else if (startingPoint == TBStartingPoint.BottomRight) {
			loopStartIndex = quadsWide;
			loopEndIndex = -1;

			innerLoopStartIndex = quadsWide;
			innerLoopEndIndex = -1;
			
			loopIncrementor = -1;
			innerLoopIncrementor = -1;
		}
				
		Vector3[] newVertices = new Vector3[(quadsWide + 1) * (quadsWide + 1)];
		
		// Carried across rows, but the first point of each row skips the checks that read it.
		Vector2 previousTexCoord = TexCoordAtVertex(innerLoopStartIndex, loopStartIndex);
		bool seamJumpOccurred = false;
		
		for (int j = loopStartIndex; j != loopEndIndex; j += loopIncrementor)
		{
			bool firstJumpOccurred = false;
			
			for (int i = innerLoopStartIndex; i != innerLoopEndIndex; i += innerLoopIncrementor)
			{
				int iIndex = i + j * (quadsWide + 1);
				
				Vector2 newTexCoord = TexCoordAtVertex(i, j);
				Vector3 newVertex = Vector3.zero;
				
				// Left to right: once u falls below the previous point's u within a row, this and
				// every later point of that row sit at x = width, with y copied from the previous
				// point in the walk.
				if (stampIsOnSeam && i != innerLoopStartIndex && dir == TBDirection.LeftToRight) {
					if (firstJumpOccurred || newTexCoord.x < previousTexCoord.x) {
						float yValue = newTexCoord.y * renderTexture2d.height;
						
						yValue = newVertices[(i - 1 * innerLoopIncrementor) + (j * (quadsWide + 1))].y;
						firstJumpOccurred = true;
						
						newVertex = new Vector3(renderTexture2d.width, yValue, 0);
						
						newVertices[iIndex] = newVertex;
						previousTexCoord = newTexCoord;
						
						continue;
					}
				}
				
				// Right to left: once u rises while walking leftward, the rest of the row goes to
				// x = 0. y is taken from the rightmost column of the same row in stampVertices as
				// left by the previous call, which is the left-to-right pass in EndGesture.
				if (stampIsOnSeam && i != innerLoopStartIndex && dir == TBDirection.RightToLeft) {
					if (firstJumpOccurred || newTexCoord.x > previousTexCoord.x) {
						firstJumpOccurred = true;
						
						newVertex = new Vector3 (0, stampVertices[quadsWide + (j * (quadsWide + 1))].y, 0);

						newVertices[iIndex] = newVertex;
						previousTexCoord = newTexCoord;
						
						continue;
					}
				}
				
				if (stampIsOnSeam) {
					// A row whose first point's u differs by more than 0.4 from the point above it
					// in the walk marks a seam jump; from then on every later point in the walk is
					// pushed to the edge as well.
					if (seamJumpOccurred || (i == innerLoopStartIndex && j != loopStartIndex && Mathf.Abs(newTexCoord.x - TexCoordAtVertex(i, j - loopIncrementor).x) > 0.4f)) {
						float yValue = newTexCoord.y * renderTexture2d.height;
						
						if (seamJumpOccurred && firstJumpOccurred && i != innerLoopStartIndex) {
							yValue = newVertices[(i - 1 * innerLoopIncrementor) + (j * (quadsWide + 1))].y;							
						}
						
						firstJumpOccurred = true;
						seamJumpOccurred = true;
						
						if (dir == TBDirection.LeftToRight) {
							newVertex = new Vector3(renderTexture2d.width, yValue, 0);
						} else if (dir == TBDirection.RightToLeft) {
							newVertex = new Vector3 (0, stampVertices[quadsWide + (j * (quadsWide + 1))].y, 0);
						}
						
						newVertices[iIndex] = newVertex;
						
						previousTexCoord = newTexCoord;
						
						continue;
					}
				}
				
				newVertex = new Vector3(newTexCoord.x * renderTexture2d.width, newTexCoord.y * renderTexture2d.height, 0);

				newVertices[iIndex] = newVertex;
				previousTexCoord = newTexCoord;
			}
		}
		
		// Replaces the whole array, so a false return earlier leaves the previous positions in
		// place.
		stampVertices = newVertices;
		return true;
	}
	
	public void LongPress(TFLongPressEvent touchEvent) { 
		base.LongPress(touchEvent);
	}
	
	/// <summary>
	/// Starts dragging a stamp chosen by name. The previous stamp texture is unloaded only when the
	/// name changes, before the new one is loaded from Textures/Stamps. The scale and rotation
	/// saved for this state and stamp are restored, otherwise the state's original scale and 0
	/// degrees. UserInteraction must already hold an inner dictionary for the current game state,
	/// or the lookup throws.
	/// </summary>
	public void DragStarted(string stampName, Vector2 position) {
		gameObject.renderer.enabled = false;
		
		if (currentStampName != stampName) {
			Resources.UnloadAsset(gameObject.renderer.material.GetTexture("_MainTex"));
		}
		
		currentStampName = stampName;
		
		if (userInteraction.previousScaleForGameStateAndStamp[Game.gameState].ContainsKey(currentStampName)) {
			decalScale = userInteraction.previousScaleForGameStateAndStamp[Game.gameState][currentStampName];
		} else {
			decalScale = originalScaleForState[Game.gameState];
		}
		
		if (userInteraction.previousRotationForGameStateAndStamp[Game.gameState].ContainsKey(currentStampName)) {
			decalRotation = userInteraction.previousRotationForGameStateAndStamp[Game.gameState][currentStampName];
		} else {
			decalRotation = 0;
		}
		
		gameObject.renderer.material.SetTexture("_MainTex", Resources.Load("Textures/Stamps/" + stampName, typeof(Texture2D)) as Texture2D);
		Camera.main.audio.PlayOneShot(userInteraction.stampTakeClip);
		DragStarted(position);
	}
	
	/// <summary>
	/// While scaling or rotating the drag is ignored. base.Drag decides whether a drag is under
	/// way.
	/// </summary>
	public void Drag(TFDragEvent touchEvent) {
		if (isScaling || isRotating) return;
		
		base.Drag(touchEvent);
		if (!isDragging) return;

		// Picking up a placed stamp: restoring previousCollider lets UpdateMesh bend the grid onto
		// that body part at once. While the stamp is still parented to a bone after a painting,
		// the texture saved before that painting is handed back through UserInteraction.
		if (touchEvent.gesture.Phase == ContinuousGesturePhase.Started) {
			Camera.main.audio.PlayOneShot(userInteraction.facepartTake2Clip);
			currentCollider = previousCollider;
			UpdateMesh();
			gameObject.renderer.enabled = true;
			
			if (myTrans.parent != null && previousBodyPart != null) {
				userInteraction.RestorePreviousStampTexture(previousBodyPart);
			}
		}
		
		if (touchEvent.gesture.Phase == ContinuousGesturePhase.Updated) {
			gameObject.renderer.enabled = true;
		}
	}
	
	/// <summary>
	/// OnComplete target of the drop-miss move; hides the stamp once it has moved.
	/// </summary>
	private void AnimationFinished() {
		isAnimating = false;
		gameObject.renderer.enabled = false;
	}
	
	/// <summary>
	/// Called through Invoke by its name, so renaming it breaks the delayed clip.
	/// </summary>
	private void PlayAwayClipDelayed() {
		Camera.main.audio.PlayOneShot(userInteraction.facepartAwayClip);
	}
	
	/// <summary>
	/// Drops the stamp; any active gesture flag returns early, which is why GestureEnded clears
	/// them first.
	/// </summary>
	public override void EndGesture() {
		if (isDragging || isRotating || isScaling) {
			return;
		}
		
		base.EndGesture();
		
		Ray ray = selectedCamera.ScreenPointToRay(fingerPosition);
		RaycastHit hit = new RaycastHit();
		int layerMask = (1 << currentLayer);
		
		// The drop raycast sets currentCollider so CreateMesh conforms only to this body part and
		// fills stampPaintTexCoords for painting.
		if (currentLayer != 0 && Physics.Raycast(ray.origin, ray.direction, out hit, 10.0f, layerMask)) {
			currentCollider = hit.collider;
			Game.editedBodyPart = hit.collider.name;
			
			CreateMesh();
			
			previousBodyPart = currentCollider.gameObject.name;
			// The body part's texture is saved before painting so a later pick-up can restore it.
			userInteraction.SavePreviousStampTexture(previousBodyPart);
			
			gameObject.layer = 19;

			bool stampIsOnSeam = StampIsOnSeam();
			// On a seam the grid is rebuilt at 40 quads for finer edge handling. SetupMesh must
			// run before CreateMesh because the arrays are sized by quadsWide, and CreateMesh is
			// rerun so stampPaintTexCoords match the new grid.
			if (stampIsOnSeam) {
				quadsWide = 40;
				quadsWideHalf = 20;
				SetupMesh();
				
				CreateMesh();
			}
			
			// The left-to-right pass must come first: the right-to-left pass reads row heights
			// from the stampVertices it leaves.
			ApplyDecal(TBDirection.LeftToRight);
			
			if (stampIsOnSeam) {
				ApplyDecal(TBDirection.RightToLeft);
			}
			
			// previousCollider lets Drag, Pinch and Twist reattach to this body part; the
			// transform stays parented to the bone, which those methods check.
			previousCollider = currentCollider;
			currentCollider = null;
			
			if (stampIsOnSeam) {
				quadsWide = 20;
				quadsWideHalf = 10;
				SetupMesh();
			}
			
			gameObject.renderer.enabled = false;
			mesh.Clear();
		}
		else
		{
			if (userInteraction) {
				Invoke("PlayAwayClipDelayed", 0.2f);	
			}
			
			// Missed drop: the stamp moves up 0.01 over 0.15 s, then down 0.3 over 0.4 s, and is
			// hidden on completion; false in Prop means absolute target positions.
			isAnimating = true;
			Sequence seq = new Sequence(new SequenceParms());
			Vector3 stampPosition = myTrans.position;
			
			seq.Append(
				HOTween.To(myTrans, 0.15f, new TweenParms().Prop("position", new Vector3(stampPosition.x, stampPosition.y + 0.01f,stampPosition.z), false).Ease(EaseType.EaseInOutSine)));
			seq.Append(
				HOTween.To(myTrans, 0.4f, new TweenParms().Prop("position", new Vector3(stampPosition.x, stampPosition.y - 0.3f,stampPosition.z), false).Ease(EaseType.EaseInSine).OnComplete(AnimationFinished)));
			seq.Play();
		}
	}
	
	/// <summary>
	/// Ended clears isScaling. Started picks a hidden, placed stamp back up, as Drag does. Each
	/// other phase adds Delta / 3000 to decalScale, so a Delta of 300 adds 0.1. The result is
	/// clamped between the state's original scale times its min and max factors, then stored for
	/// this state and stamp.
	/// </summary>
	public void Pinch(TFPinchEvent touchEvent) {
		base.Pinch(touchEvent);
		
		if (touchEvent.gesture.Phase == ContinuousGesturePhase.Ended) {
			isScaling = false;
			return;
		} else if (touchEvent.gesture.Phase == ContinuousGesturePhase.Started) {
			BeginGesture();
			isScaling = true;
			
			if (!gameObject.renderer.enabled) {
				if (myTrans.parent != null && previousBodyPart != null) {
					currentCollider = previousCollider;
					UpdateMesh();
					gameObject.renderer.enabled = true;
					Camera.main.audio.PlayOneShot(userInteraction.facepartTake2Clip);
					userInteraction.RestorePreviousStampTexture(previousBodyPart);
				}
			}
			
			gameObject.renderer.enabled = true;
		} else {
			gameObject.renderer.enabled = true;
			isScaling = true;
			float maxValue = originalScaleForState[Game.gameState] * maxScaleForState[Game.gameState];
			float minValue = originalScaleForState[Game.gameState] * minScaleForState[Game.gameState];
			
			float newScale = decalScale + touchEvent.gesture.Delta / 3000F;
			
			if (newScale < minValue) {	
				newScale = minValue;
			}
			
			if (newScale > maxValue) {
				newScale = maxValue;
			}
			
			decalScale = newScale;
			
			if (!userInteraction.previousScaleForGameStateAndStamp[Game.gameState].ContainsKey(currentStampName)) {
				userInteraction.previousScaleForGameStateAndStamp[Game.gameState].Add(currentStampName, decalScale);
			} else {
				userInteraction.previousScaleForGameStateAndStamp[Game.gameState][currentStampName] = decalScale;
			}
		}
	}
	
	/// <summary>
	/// Subtracts 0.85 times the twist delta from decalRotation and wraps the result into 0 to 360
	/// with a single add or subtract. Example: 350 with a delta of -20 gives 367, then 7. The wrap
	/// holds only while one step changes the angle by less than 360. The result is saved per state
	/// and stamp like the scale.
	/// </summary>
	public void Twist(TFTwistEvent touchEvent) {
		base.Twist(touchEvent);
				
		if (touchEvent.gesture.Phase == ContinuousGesturePhase.Ended) {
			isRotating = false;
			return;
		} else if (touchEvent.gesture.Phase == ContinuousGesturePhase.Started) {
			BeginGesture();
			isRotating = true;
			
			if (!gameObject.renderer.enabled) {
				if (myTrans.parent != null && previousBodyPart != null) {
					currentCollider = previousCollider;
					UpdateMesh();
					gameObject.renderer.enabled = true;
					Camera.main.audio.PlayOneShot(userInteraction.facepartTake2Clip);
					userInteraction.RestorePreviousStampTexture(previousBodyPart);
				}
			}
			
			gameObject.renderer.enabled = true;
		}
		else {
			gameObject.renderer.enabled = true;
			isRotating = true;
			
			decalRotation -= touchEvent.gesture.DeltaRotation * 0.85f;
			
			if (decalRotation >= 360) {
				decalRotation -= 360;	
			}
			
			if (decalRotation < 0) {
				decalRotation = 360 + decalRotation;
			}
			
			if (!userInteraction.previousRotationForGameStateAndStamp[Game.gameState].ContainsKey(currentStampName)) {
				userInteraction.previousRotationForGameStateAndStamp[Game.gameState].Add(currentStampName, decalRotation);
			} else {
				userInteraction.previousRotationForGameStateAndStamp[Game.gameState][currentStampName] = decalRotation;
			}
		}
	}
	
	/// <summary>
	/// Clears every gesture flag first so EndGesture does not return early.
	/// </summary>
	public void GestureEnded() {
		isDragging = false;
		isRotating = false;
		isScaling = false;

		EndGesture();
	}
	
	/// <summary>
	/// Hides the stamp and forgets the painted body part, so later gestures restore no saved
	/// texture.
	/// </summary>
	public void Disable() {
		gameObject.renderer.enabled = false;
		gameObject.layer = 18;
		
		previousBodyPart = null;
		
		mesh.Clear();
	}
	
	/// <summary>
	/// Checks whether a stamp centred at newPos would stay inside the current state's vertical band
	/// in the body's second UV channel. Its half height is the stamp texture height / 2048 * 0.5 *
	/// (decalScale / original scale) * a factor (16, or 2 for arms and legs) * (_MainTex height /
	/// _Current height). Example on an arm: height 256, ratios of 1 and a hit at v 0.5 give 0.125,
	/// so the edges are 0.375 and 0.625, inside 0.12 to 0.85.
	/// </summary>
	public override void CheckRange(Vector2 newPos) {
		Ray ray = selectedCamera.ScreenPointToRay(newPos);
		RaycastHit hit = new RaycastHit();
	
		if (Physics.Raycast(ray.origin, ray.direction, out hit, 10.0f, currentLayerMask)) {
			if (hit.collider == currentCollider) {
				float h = gameObject.renderer.material.mainTexture.height;
				float bodyTextureHeight = hit.collider.renderer.material.GetTexture("_Current").height;
				float originalBodyTextureHeight = hit.collider.renderer.material.GetTexture("_MainTex").height;
				
				float topY = hit.textureCoord2.y;
				float bottomY = hit.textureCoord2.y;
				
				float origMultHalf = 16;
				if (Game.gameState == GameState.ZoomedInLeftArm ||
					Game.gameState == GameState.ZoomedInRightArm ||
					Game.gameState == GameState.ZoomedInLegs) {
					origMultHalf = 2;
				}
				
				float originalSize = 2048;
				
				topY -= h / originalSize * 0.5f * (decalScale / originalScaleForState[Game.gameState]) * origMultHalf * (originalBodyTextureHeight / bodyTextureHeight);
				bottomY += h / originalSize * 0.5f * (decalScale / originalScaleForState[Game.gameState]) * origMultHalf * (originalBodyTextureHeight / bodyTextureHeight);
				
				// Out of range clears the collider and sets currentLayer to 0, so CreateMesh skips
				// its raycast and shows the flat dragging quad.
				if (	topY < minYValueForState[Game.gameState] ||
						bottomY > maxYValueForState[Game.gameState]
								) {
					currentCollider = null;
					currentLayer = 0;
				}
			}
		}
	}
}
