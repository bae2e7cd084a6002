/*
 * Turns a tk2d sprite into a face decal that the player drags onto a character mesh. While a touch
 * gesture is active, LateUpdate calls CreateMesh each frame. When a ray from the finger hits the
 * current layer within the allowed height band, the sprite is rebuilt as a grid that hugs the
 * surface: rays fill in the vertices, two gap-fill passes patch the misses, and the UVs come from
 * distance measured along the surface. Otherwise the sprite is shown as a flat quad on the z = 0
 * plane. The shared list FaceStamps.faceStamps sets draw order. When the gesture ends,
 * CheckIfDecalIsLoose either keeps the stamp or tweens it away, and LateUpdate destroys stamps
 * that are no longer held.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class FaceStampPaint : StampPaintBase
{
	Transform myTrans;

	Mesh mesh;
	/// <summary>
	/// Grid arrays of (quadsWide + 1) * (quadsHigh + 1) entries, indexed i + j * (quadsWide + 1),
	/// where i counts columns to the right and j counts rows downward from ul. Vertices that were
	/// not hit hold (-1000, -1000, -1000).
	/// </summary>
	Vector3[] vertices, normals;
	/// <summary>
	/// uv holds the clamped coordinates written to the mesh. actualUV keeps the unclamped values,
	/// and UpdateUVCoordinates later shifts those.
	/// </summary>
	Vector2[] uv, actualUV;
	int[] triangles;

	/// <summary>
	/// These defaults are replaced in Setup. Both counts are rounded up to even numbers, so
	/// quadsWide / 2 and quadsHigh / 2 give an exact centre vertex.
	/// </summary>
	int quadsWide = 20, quadsHigh = 20;

	/// <summary>
	/// Upper and lower limits on the number of grid quads that Setup derives from the sprite's
	/// pixel area.
	/// </summary>
	public float maxMaxQuads = 380;
	public float minMaxQuads = 200;

	RaycastHit lastHit;

	Vector3 raycastOrigin;
	/// <summary>
	/// Frame for the vertex grid: ul is the upper-left corner on the tangent plane at the hit
	/// point, and right and up are unit axes lying in that plane.
	/// </summary>
	Vector3 ul, right, up;
	float width, height;

	/// <summary>
	/// Distance each vertex is pushed out along the surface normal, in world units.
	/// </summary>
	public float meshOffset = 0.0005f;

	/// <summary>
	/// Ten texels expressed in UV units. The UV clamps allow coordinates this far beyond the sprite
	/// rectangle.
	/// </summary>
	float spriteOffsetX, spriteOffsetY;

	/// <summary>
	/// While false, and the stamp is neither dragging nor animating, LateUpdate destroys the stamp.
	/// </summary>
	bool hasLooseDecal = true;
	bool draggingOldFaceStamp = false;
	tk2dSprite spriteComp;
	UserInteraction userInteraction;

	Shader facePartShader;
	Shader draggingFaceStampShader;

	Bounds trimmedBounds;

	int frameCounter = -1;

	bool isAnimating = false;
	bool isWithinRange = true;

	float faceStampColliderHeight;

	/// <summary>
	/// Allowed world-Y band for a placed stamp, keyed by game state. Only ZoomedInHead has an
	/// entry, and the dictionary indexer throws KeyNotFoundException in WithinRange for any other
	/// state.
	/// </summary>
	public Dictionary<GameState, float> maxYValueForState = new Dictionary<GameState, float>()
	{
		{GameState.ZoomedInHead, 0.46f}
	};

	public Dictionary<GameState, float> minYValueForState = new Dictionary<GameState, float>()
	{
		{GameState.ZoomedInHead, 0.31f}
	};

	void Awake()
	{
		facePartShader = Shader.Find("Custom/FacePartShader");
		draggingFaceStampShader = Shader.Find("Custom/DraggingFaceStampShader");

		myTrans = transform;
	}

	/// <summary>
	/// Must run before the first CreateMesh. It sizes the grid from the sprite's pixel area and
	/// aspect, builds the fixed triangle list, sets decalScale and dragOffset, and then builds the
	/// first mesh.
	/// </summary>
	public void Setup()
	{
		base.Setup();

		myTrans = transform;

		if (gameObject.collider != null)
		{
			faceStampColliderHeight = gameObject.collider.bounds.size.y;
		}

		if (GameObject.Find("UI"))
		{
			userInteraction = GameObject.Find("UI").GetComponent<UserInteraction>();
		}

		fingerPosition = new Vector2(-100, -100);

		spriteComp = GetComponent<tk2dSprite>();
		Vector2[] uvs = spriteComp.GetSpriteUVs();
		trimmedBounds = spriteComp.GetBounds();
		Bounds untrimmedBounds = spriteComp.GetUntrimmedBounds();
		Bounds maxTrimmedBounds = spriteComp.GetMaxTrimmedBounds();
		Vector2 textureSize = spriteComp.GetTextureSize();
		// UV extents of the trimmed sprite frame, taken from corners 0 (bottom-left), 1
		// (bottom-right) and 2 (top-left).
		float uvWidth = uvs[1].x - uvs[0].x;
		float uvHeight = uvs[2].y - uvs[0].y;

		float faceStampWidth = uvWidth * textureSize.x;
		float faceStampHeight = uvHeight * textureSize.y;

		float maxQuads = maxMaxQuads;

		// Scales the quad budget by pixel area, then clamps it to the limits. Example: a 100 x 66
		// px frame gives 380 * 6600 / 13200 = 190, which is raised to minMaxQuads = 200.
		maxQuads *= faceStampWidth * faceStampHeight / 13200;

		if (maxQuads > maxMaxQuads)
		{
			maxQuads = maxMaxQuads;
		}

		if (maxQuads < minMaxQuads)
		{
			maxQuads = minMaxQuads;
		}

		// Widens the UV width to the untrimmed frame, so spriteWidth below is the untrimmed pixel
		// width.
		uvWidth *= untrimmedBounds.size.x / trimmedBounds.size.x;

		float ratio = maxTrimmedBounds.size.y / maxTrimmedBounds.size.x;

		// Splits the budget by aspect. With ratio 1 and budget 380, sqrt(380) = 19.49 gives 19,
		// which is rounded up to 20, and quadsHigh also goes from 19 to 20. With ratio 0.5 and
		// budget 200 the grid is 20 x 10.
		quadsWide = (int)Mathf.Sqrt(maxQuads / ratio);
		quadsHigh = (int)(quadsWide * ratio);

		if (quadsWide % 2 != 0)
		{
			quadsWide++;
		}

		if (quadsHigh % 2 != 0)
		{
			quadsHigh++;
		}

		float spriteWidth = textureSize.x * uvWidth;

		// Example: an untrimmed width of 360 px gives decalScale = 0.06 world units. This value
		// sets both the surface decal size and the flat quad size.
		decalScale = spriteWidth / 6000;

		spriteOffsetX = 10 / textureSize.x;
		spriteOffsetY = 10 / textureSize.y;

		// dragOffset is the screen-space half height of the decal, measured at the world origin,
		// plus 44 px on screens of 260 dpi or more and 22 px otherwise.
		Vector2 v1 = selectedCamera.WorldToScreenPoint(new Vector3(0, 0, 0) + Vector3.up * (decalScale * (trimmedBounds.size.y / untrimmedBounds.size.y)) / 2);
		Vector2 v2 = selectedCamera.WorldToScreenPoint(new Vector3(0, 0, 0));

		dragOffset = v1.y - v2.y;

		if (Screen.dpi >= 260)
		{
			dragOffset += 44;
		}
		else
		{
			dragOffset += 22;
		}

		mesh = new Mesh();
		vertices = new Vector3[(quadsWide + 1) * (quadsHigh + 1)];
		normals = new Vector3[(quadsWide + 1) * (quadsHigh + 1)];

		uv = new Vector2[(quadsWide + 1) * (quadsHigh + 1)];
		actualUV = new Vector2[(quadsWide + 1) * (quadsHigh + 1)];
		// Two triangles per quad. For quadsWide = 2, each row has 3 vertices and quad (0,0)
		// becomes (0,1,3) and (1,4,3).
		triangles = new int[quadsWide * quadsHigh * 2 * 3];
		for (int j = 0; j < quadsHigh; j++)
		{
			for (int i = 0; i < quadsWide; i++)
			{
				int index = (i + j * quadsWide) * 6;
				triangles[index] = i + j * (quadsWide + 1);
				triangles[index + 1] = triangles[index] + 1;
				triangles[index + 2] = triangles[index + 1] + quadsWide;
				triangles[index + 3] = triangles[index + 1];
				triangles[index + 4] = triangles[index + 2] + 1;
				triangles[index + 5] = triangles[index + 2];
			}
		}

		// From here on, the trimmedBounds field holds the max trimmed bounds. The surface branch
		// of CreateMesh sizes width and height from this field.
		trimmedBounds = spriteComp.GetMaxTrimmedBounds();

		CreateMesh();
	}

	/// <summary>
	/// Takes the stamp out of the ordering list, clears its mesh and destroys the object
	/// immediately. Callers must return right after calling it.
	/// </summary>
	void RemoveFaceStamp()
	{
		int removeIndex = FaceStamps.faceStamps.IndexOf(gameObject);

		if (removeIndex != -1)
		{
			FaceStamps.faceStamps.RemoveAt(removeIndex);
		}

		tag = "Untagged";

		if (userInteraction)
		{
			userInteraction.CheckMaxFaceparts(gameObject.name);
		}

		if (mesh != null)
		{
			mesh.Clear();
		}

		DestroyImmediate(gameObject);

		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Each frame does one of three things. It destroys a stamp that is no longer held, loose or
	/// animating. For a stamp at rest it only refreshes the UVs to follow the sprite's current
	/// frame. During any drag, pinch or twist it rebuilds the mesh.
	/// </summary>
	void LateUpdate()
	{
		if (!isDragging && !hasLooseDecal && !isAnimating)
		{
			RemoveFaceStamp();

			return;
		}

		if (!isDragging && !isScaling && !isRotating)
		{
			if (spriteComp != null && !isAnimating)
			{
				UpdateUVCoordinates();
			}

			return;
		}

		CreateMesh();

		Vector2 pivot2 = new Vector2(0.5f, 0.5f);
		// Builds translate(-0.5) * rotate(decalRotation around Z) * translate(+0.5), so the shader
		// rotates the UVs about the centre (0.5, 0.5) rather than the corner.
		Matrix4x4 m1 = Matrix4x4.TRS(-pivot2, Quaternion.identity, Vector3.one);
		Quaternion q = Quaternion.Euler(0, 0, decalRotation);
		Matrix4x4 m2 = Matrix4x4.TRS(Vector3.zero, q, Vector3.one);
		Matrix4x4 m3 = Matrix4x4.TRS(pivot2, Quaternion.identity, Vector3.one);

		Matrix4x4 m4 = Matrix4x4.TRS(Vector2.zero, Quaternion.identity, new Vector2(-1, 1));

		renderer.material.SetMatrix("_Rotation", m3 * m2 * m1);
	}

	/// <summary>
	/// Re-aligns the stored UV grid to the sprite's current frame without raycasting. It computes
	/// where the centre vertex should sample and shifts every actualUV by that difference. Each
	/// result is then clamped into the frame rectangle, padded by spriteOffset and kept within [0,
	/// 1], before it is written to uv.
	/// </summary>
	void UpdateUVCoordinates()
	{
		Bounds trimmedBounds = spriteComp.GetBounds();

		int index = quadsWide / 2 + (quadsHigh / 2) * (quadsWide + 1);

		Vector2[] uvs = spriteComp.GetSpriteUVs();
		Vector2 vBottomLeft = uvs[0];

		float uvWidth = (uvs[1].x - vBottomLeft.x);
		float uvHeight = (uvs[2].y - vBottomLeft.y);

		// The centre UV lies at the frame middle, corrected by how far the trimmed bounds centre
		// sits from the pivot, as a fraction of the trimmed size.
		float xPos = vBottomLeft.x + uvWidth / 2 - uvWidth * (trimmedBounds.center.x / trimmedBounds.size.x);
		float yPos = vBottomLeft.y + uvHeight / 2 - uvHeight * (trimmedBounds.center.y / trimmedBounds.size.y);

		Vector2 fingerUVPos = new Vector2(xPos, yPos);

		Vector2 centerVector = actualUV[index];

		Vector2 UVOffset = fingerUVPos - centerVector;

		float lastMinUVX = vBottomLeft.x;
		float lastMaxUVX = vBottomLeft.x + uvWidth;

		float lastMinUVY = vBottomLeft.y;
		float lastMaxUVY = vBottomLeft.y + uvHeight;

		for (int j = 0; j <= quadsHigh; j++)
		{
			for (int i = 0; i <= quadsWide; i++)
			{
				int index2 = i + j * (quadsWide + 1);

				float newUVX = actualUV[index2].x;
				float newUVY = actualUV[index2].y;

				// Skips any vertex that still carries the -100 placeholder written during
				// CalculateUVCoordinates.
				if (newUVX == -100 || newUVY == -100)
				{
					continue;
				}

				newUVX += UVOffset.x;
				newUVY += UVOffset.y;

				if (newUVX < lastMinUVX - spriteOffsetX)
				{
					newUVX = Mathf.Clamp(lastMinUVX - spriteOffsetX, 0, lastMinUVX);
				}
				else if (newUVX > lastMaxUVX + spriteOffsetX)
				{
					newUVX = Mathf.Clamp(lastMaxUVX + spriteOffsetX, lastMaxUVX, 1);
				}

				if (newUVY < lastMinUVY - spriteOffsetY)
				{
					newUVY = Mathf.Clamp(lastMinUVY - spriteOffsetY, 0, lastMinUVY);
				}
				else if (newUVY > lastMaxUVY + spriteOffsetY)
				{
					newUVY = Mathf.Clamp(lastMaxUVY + spriteOffsetY, lastMaxUVY, 1);
				}

				uv[index2] = new Vector2(newUVX, newUVY);
			}
		}

		// Guards against the mesh still holding the four-vertex flat quad from the off-surface
		// branch, whose vertex count cannot match the uv grid. In that case the stamp is removed.
		if (uv.Length != mesh.vertices.Length)
		{
			Debug.LogError("ERROR in UpdateUVCoordinates");

			isDragging = false;
			isScaling = false;
			isRotating = false;
			hasLooseDecal = false;
			isAnimating = false;

			RemoveFaceStamp();

			return;
		}

		mesh.uv = uv;
	}

	/// <summary>
	/// Places and shapes the stamp for the current fingerPosition. It raycasts along the finger
	/// ray, or when fingerPosition holds the (-100, -100) sentinel, from 0.2 behind the stamp along
	/// +Z. A hit on currentLayer that is inside the Y band builds the surface grid. Anything else
	/// shows a flat quad.
	/// </summary>
	public void CreateMesh()
	{
		Ray ray = selectedCamera.ScreenPointToRay(fingerPosition);
		// The previous hit is saved so that the off-surface branch can restore it. This is needed
		// because Physics.Raycast overwrites lastHit even on a miss.
		RaycastHit localLastHit = lastHit;
		lastHit = new RaycastHit();
		int mask = 1 << currentLayer;

		Vector3 rayOrigin = Vector3.zero;
		Vector3 rayDirection = Vector3.zero;

		if (fingerPosition.x != -100 && fingerPosition.y != -100)
		{
			rayOrigin = ray.origin;
			rayDirection = ray.direction;
		}
		else
		{
			rayOrigin = myTrans.position - Vector3.forward * 0.2f;
			rayDirection = Vector3.forward;
		}

		if (currentLayer != 0 && Physics.Raycast(rayOrigin, rayDirection, out lastHit, 10, mask) &&
			WithinRange(lastHit.point))
		{
			gameObject.layer = 15;

			Debug.DrawRay(rayOrigin, rayDirection * 10, Color.blue);

			// Position and forward must be set before FirstPass, because CalculateVertexAtPos
			// stores vertices in this transform's local space.
			myTrans.position = lastHit.point;

			if (currentCollider != null)
			{
				// Parents the stamp to the root bone of the skinned mesh it lands on. This assumes
				// the collider's GameObject carries a SkinnedMeshRenderer.
				myTrans.parent = currentCollider.gameObject.GetComponent<SkinnedMeshRenderer>().rootBone;
			}

			// All grid rays start 10 units out along the hit normal, so they reach the surface
			// almost along the normal.
			raycastOrigin = lastHit.point + Vector3.Normalize(lastHit.normal) * 10;
			Debug.DrawRay(raycastOrigin, Vector3.Normalize(lastHit.normal) * -10, Color.green);

			// Tangent frame: right is perpendicular to both the normal and world up, and up
			// completes the frame in the tangent plane.
			right = Vector3.Normalize(Vector3.Cross(lastHit.normal, Vector3.up));
			up = -Vector3.Normalize(Vector3.Cross(lastHit.normal, right));

			gameObject.transform.forward = lastHit.normal;

			Bounds untrimmedBounds = spriteComp.GetUntrimmedBounds();

			height = decalScale * (trimmedBounds.size.y / untrimmedBounds.size.y);
			width = decalScale * (trimmedBounds.size.x / untrimmedBounds.size.x);

			Vector3 hitPoint = lastHit.point;
			// Moves half the width left and half the height up from the hit point, so the hit
			// point ends up at the grid centre.
			ul = hitPoint - right * width / 2;
			ul = ul + up * height / 2;

			// FirstPass raycasts every grid point, and SecondPass and ThirdPass fill the misses.
			// CalculateUVCoordinates must follow, because it reads the final vertex positions.
			FirstPass();
			SecondPass();
			ThirdPass();

			if (spriteComp != null)
			{
				CalculateUVCoordinates();
			}

			if (vertices.Length != uv.Length)
			{
				Debug.LogError("ERROR!!!!!");

				RemoveFaceStamp();

				return;
			}

			mesh.Clear();

			mesh.vertices = vertices;
			mesh.uv = uv;
			mesh.triangles = triangles;
			mesh.normals = normals;

			GetComponent<MeshFilter>().mesh = mesh;
		
			gameObject.renderer.material.shader = facePartShader;
		}
		else
		{
			gameObject.layer = 18;

			Bounds untrimmedBounds = spriteComp.GetUntrimmedBounds();
			Bounds trimmedBounds = spriteComp.GetBounds();

			float width = decalScale * (trimmedBounds.size.x / untrimmedBounds.size.x);
			float height = decalScale * (trimmedBounds.size.y / untrimmedBounds.size.y);

			// Keeps the last surface hit instead of the failed raycast result.
			lastHit = localLastHit;

			// A flat quad centred on the local origin, sized like the surface decal and facing -Z.
			Vector3 center = new Vector3(0, 0, 0);
			Vector3 A = center - Vector3.right * width / 2;
			A += Vector3.up * height / 2;

			Vector3 B = center + Vector3.right * width / 2;
			B += Vector3.up * height / 2;

			Vector3 C = center - Vector3.right * width / 2;
			C -= Vector3.up * height / 2;

			Vector3 D = center + Vector3.right * width / 2;
			D -= Vector3.up * height / 2;

			Vector3[] newVert = new Vector3[] {A, B, C, D};

			Vector2[] newUV;

			Vector2[] oldUV = spriteComp.GetSpriteUVs();

			if (flipX)
			{
				// Maps the sprite's UV corners onto A (top-left), B (top-right), C (bottom-left)
				// and D (bottom-right). flipX swaps left and right.
				newUV = new Vector2[] {oldUV[3], oldUV[2], oldUV[1], oldUV[0]};
			}
			else
			{
				newUV = new Vector2[] {oldUV[2], oldUV[3], oldUV[0], oldUV[1]};
			}

			if (newUV.Length != newVert.Length)
			{
				Debug.LogError("ERROR!!!!!");

				RemoveFaceStamp();

				return;
			}

			mesh.Clear();

			mesh.vertices = newVert;
			mesh.uv = newUV;

			mesh.triangles = new int[] {0, 1, 2, 1, 3, 2};

			mesh.normals = new Vector3[] {-Vector3.forward, -Vector3.forward, -Vector3.forward, -Vector3.forward};

			GetComponent<MeshFilter>().mesh = mesh;

			// A plane with normal -Z through the origin, which is the z = 0 plane. The loose stamp
			// follows the finger on that plane.
			Plane playerPlane = new Plane(Vector3.back, 0);
			float hitDist = 0.0f;

			if (playerPlane.Raycast(ray, out hitDist))
			{
				Vector3 targetPoint = ray.origin + ray.direction * hitDist;
				myTrans.position = targetPoint;
			}

			myTrans.parent = null;
			myTrans.localRotation = Quaternion.identity;

			gameObject.renderer.material.shader = draggingFaceStampShader;

			Debug.DrawRay(transform.transform.position, Vector3.forward * -10, Color.red);
		}
	}

	/// <summary>
	/// Returns min + distance clamped to [min - spriteOffset, max + spriteOffset]. Example: with
	/// min 0.2, max 0.4, offset 0.01 and distance 0.25, the result 0.45 is clamped to 0.41.
	/// </summary>
	float UVCoord(float min, float max, float distance, float spriteOffset)
	{
		float value = min + distance;

		if (value > max + spriteOffset)
		{
			value = max + spriteOffset;
		}
		else if (value < min - spriteOffset)
		{
			value = min - spriteOffset;
		}

		return value;
	}

	/// <summary>
	/// Assigns UVs by distance travelled along the surface rather than by flat projection, so the
	/// texture is not stretched on curved areas. It first fills the centre row and centre column
	/// outward from the centre vertex, then each other row by x and each other column by y. The
	/// unclamped results go into actualUV.
	/// </summary>
	void CalculateUVCoordinates()
	{
		float width = decalScale;
		float height = decalScale;

		Bounds trimmedBounds = spriteComp.GetBounds();
		Bounds untrimmedBounds = spriteComp.GetUntrimmedBounds();

		width = width * (trimmedBounds.size.x / untrimmedBounds.size.x);
		height = height * (trimmedBounds.size.y / untrimmedBounds.size.y);

		int index = quadsWide / 2 + (quadsHigh / 2) * (quadsWide + 1);

		Vector2[] uvs = spriteComp.GetSpriteUVs();
		Vector2 vBottomLeft = uvs[0];

		float uvWidth = (uvs[1].x - vBottomLeft.x);
		float uvHeight = (uvs[2].y - vBottomLeft.y);

		// Centre-vertex UV, the same formula as in UpdateUVCoordinates. dist_x and dist_y below
		// express the same pivot offset in world units.
		float xPos = vBottomLeft.x + uvWidth / 2 - uvWidth * (trimmedBounds.center.x / trimmedBounds.size.x);
		float yPos = vBottomLeft.y + uvHeight / 2 - uvHeight * (trimmedBounds.center.y / trimmedBounds.size.y);

		uv[index] = new Vector2(xPos, yPos);
		actualUV[index] = uv[index];

		float lastMaxUVX = uvs[1].x;
		float lastMaxUVY = uvs[2].y;

		Vector3 lastVertexPosition = vertices[index];

		float dist_x = width / 2 - width * (trimmedBounds.center.x / trimmedBounds.size.x);
		float dist_y = height / 2 - height * (trimmedBounds.center.y / trimmedBounds.size.y);

		float updated_dist_x = dist_x;
		float updated_dist_y = dist_y;

		bool hasAlreadyClamped = false;

		// Walks right from the centre, adding each step's 3D length to the running distance and
		// converting distance to UV by uvWidth / width.
		for (int x = quadsWide / 2 + 1; x <= quadsWide; x++)
		{
			int index2 = x + (quadsHigh / 2) * (quadsWide + 1);

			Vector3 dist = vertices[index2] - lastVertexPosition;
			updated_dist_x += dist.magnitude;

			lastVertexPosition = vertices[index2];

			float temp = (updated_dist_x / width) * uvWidth;

			float newUVX = UVCoord(vBottomLeft.x, lastMaxUVX, temp, spriteOffsetX);

			// The first time a walk gets clamped, the unclamped value is kept if it is still
			// within two spriteOffsets of the edge. This lets one more vertex reach past the frame
			// before later vertices are clamped.
			if (!hasAlreadyClamped && newUVX != vBottomLeft.x + temp)
			{
				hasAlreadyClamped = true;

				if (vBottomLeft.x + temp < lastMaxUVX + spriteOffsetX * 2)
				{
					newUVX = vBottomLeft.x + temp;
				}
			}

			uv[index2] = new Vector2(newUVX, uv[index].y);
			actualUV[index2] = new Vector2(vBottomLeft.x + temp, actualUV[index].y);
		}

		hasAlreadyClamped = false;

		updated_dist_x = dist_x;
		updated_dist_y = dist_y;
		lastVertexPosition = vertices[index];

		for (int x = quadsWide / 2 - 1; x >= 0; x--)
		{
			int index2 = x + (quadsHigh / 2) * (quadsWide + 1);

			Vector3 dist = vertices[index2] - lastVertexPosition;
			updated_dist_x -= dist.magnitude;

			lastVertexPosition = vertices[index2];

			float temp = (updated_dist_x / width) * uvWidth;

			float newUVX = UVCoord(vBottomLeft.x, lastMaxUVX, temp, spriteOffsetX);

			if (!hasAlreadyClamped && newUVX != vBottomLeft.x + temp)
			{
				hasAlreadyClamped = true;

				if (vBottomLeft.x + temp > vBottomLeft.x - spriteOffsetX * 2)
				{
					newUVX = vBottomLeft.x + temp;
				}
			}

			uv[index2] = new Vector2(newUVX, uv[index].y);
			actualUV[index2] = new Vector2(vBottomLeft.x + temp, actualUV[index].y);
		}

		hasAlreadyClamped = false;

		updated_dist_x = dist_x;
		updated_dist_y = dist_y;
		lastVertexPosition = vertices[index];

		for (int y = quadsHigh / 2 + 1; y <= quadsHigh; y++)
		{
			int index2 = quadsWide / 2 + y * (quadsWide + 1);

			Vector3 dist = vertices[index2] - lastVertexPosition;
			// Rows with larger y lie further down the surface, because raycastDest subtracts up *
			// j, so the distance decreases here. The upward walk further down increases it.
			updated_dist_y -= dist.magnitude;

			lastVertexPosition = vertices[index2];

			float temp = (updated_dist_y / height) * uvHeight;

			float newUVY = UVCoord(vBottomLeft.y, lastMaxUVY, temp, spriteOffsetY);

			if (!hasAlreadyClamped && newUVY != vBottomLeft.y + temp)
			{
				hasAlreadyClamped = true;

				if (vBottomLeft.y + temp > vBottomLeft.y - spriteOffsetY * 2)
				{
					newUVY = vBottomLeft.y + temp;
				}
			}

			uv[index2] = new Vector2(uv[index].x, newUVY);
			actualUV[index2] = new Vector2(actualUV[index].x, vBottomLeft.y + temp);
		}

		hasAlreadyClamped = false;

		updated_dist_x = dist_x;
		updated_dist_y = dist_y;
		lastVertexPosition = vertices[index];

		for (int y = quadsHigh / 2 - 1; y >= 0; y--)
		{
			int index2 = quadsWide / 2 + y * (quadsWide + 1);

			Vector3 dist = vertices[index2] - lastVertexPosition;
			updated_dist_y += dist.magnitude;

			lastVertexPosition = vertices[index2];

			float temp = (updated_dist_y / height) * uvHeight;

			float newUVY = UVCoord(vBottomLeft.y, lastMaxUVY, temp, spriteOffsetY);

			if (!hasAlreadyClamped && newUVY != vBottomLeft.y + temp)
			{
				hasAlreadyClamped = true;

				if (vBottomLeft.y + temp < lastMaxUVY + spriteOffsetY * 2)
				{
					newUVY = vBottomLeft.y + temp;
				}
			}

			uv[index2] = new Vector2(uv[index].x, newUVY);
			actualUV[index2] = new Vector2(actualUV[index].x, vBottomLeft.y + temp);
		}

		// Sets u for every row except the centre one, starting from the centre column already set
		// above. The v value of -100 is a placeholder that the column passes below overwrite.
		for (int y = 0; y <= quadsHigh; y++)
		{
			if (y == quadsHigh / 2)
			{
				continue;
			}

			updated_dist_x = dist_x;
			lastVertexPosition = vertices[quadsWide / 2 + y * (quadsWide + 1)];

			hasAlreadyClamped = false;

			for (int x = quadsWide / 2 + 1; x <= quadsWide; x++)
			{
				int index2 = x + y * (quadsWide + 1);

				Vector3 dist = vertices[index2] - lastVertexPosition;
				updated_dist_x += dist.magnitude;

				lastVertexPosition = vertices[index2];

				float temp = (updated_dist_x / width) * uvWidth;

				float newUVX = UVCoord(vBottomLeft.x, lastMaxUVX, temp, spriteOffsetX);

				if (!hasAlreadyClamped && newUVX != vBottomLeft.x + temp)
				{
					hasAlreadyClamped = true;

					if (vBottomLeft.x + temp < lastMaxUVX + spriteOffsetX * 2)
					{
						newUVX = vBottomLeft.x + temp;
					}
				}

				uv[index2] = new Vector2(newUVX, -100);
				actualUV[index2] = new Vector2(vBottomLeft.x + temp, -100);
			}
		}

		for (int y = 0; y <= quadsHigh; y++)
		{
			if (y == quadsHigh / 2)
			{
				continue;
			}

			updated_dist_x = dist_x;
			lastVertexPosition = vertices[quadsWide / 2 + y * (quadsWide + 1)];

			hasAlreadyClamped = false;

			for (int x = quadsWide / 2 - 1; x >= 0; x--)
			{
				int index2 = x + y * (quadsWide + 1);

				Vector3 dist = vertices[index2] - lastVertexPosition;
				updated_dist_x -= dist.magnitude;

				lastVertexPosition = vertices[index2];

				float temp = (updated_dist_x / width) * uvWidth;

				float newUVX = UVCoord(vBottomLeft.x, lastMaxUVX, temp, spriteOffsetX);

				if (!hasAlreadyClamped && newUVX != vBottomLeft.x + temp)
				{
					hasAlreadyClamped = true;

					if (vBottomLeft.x + temp > vBottomLeft.x - spriteOffsetX * 2)
					{
						newUVX = vBottomLeft.x + temp;
					}
				}

				uv[index2] = new Vector2(newUVX, -100);
				actualUV[index2] = new Vector2(vBottomLeft.x + temp, -100);
			}
		}

		// Sets v for every column except the centre one, keeping the u value set by the row
		// passes. This replaces the -100 placeholders.
		for (int x = 0; x <= quadsWide; x++)
		{
			if (x == quadsWide / 2)
			{
				continue;
			}

			updated_dist_y = dist_y;
			lastVertexPosition = vertices[x + (quadsHigh / 2) * (quadsWide + 1)];

			hasAlreadyClamped = false;

			for (int y = quadsHigh / 2 + 1; y <= quadsHigh; y++)
			{
				int index2 = x + y * (quadsWide + 1);

				Vector3 dist = vertices[index2] - lastVertexPosition;
				updated_dist_y -= dist.magnitude;

				lastVertexPosition = vertices[index2];

				float temp = (updated_dist_y / height) * uvHeight;

				float newUVY = UVCoord(vBottomLeft.y, lastMaxUVY, temp, spriteOffsetY);

				if (!hasAlreadyClamped && newUVY != vBottomLeft.y + temp)
				{
					hasAlreadyClamped = true;

					if (vBottomLeft.y + temp > vBottomLeft.y - spriteOffsetY * 2)
					{
						newUVY = vBottomLeft.y + temp;
					}
				}

				uv[index2] = new Vector2(uv[index2].x, newUVY);
				actualUV[index2] = new Vector2(actualUV[index2].x, vBottomLeft.y + temp);
			}
		}

		for (int x = 0; x <= quadsWide; x++)
		{
			if (x == quadsWide / 2)
			{
				continue;
			}

			updated_dist_y = dist_y;
			lastVertexPosition = vertices[x + (quadsHigh / 2) * (quadsWide + 1)];

			hasAlreadyClamped = false;

			for (int y = quadsHigh / 2 - 1; y >= 0; y--)
			{
				int index2 = x + y * (quadsWide + 1);

				Vector3 dist = vertices[index2] - lastVertexPosition;
				updated_dist_y += dist.magnitude;

				lastVertexPosition = vertices[index2];

				float temp = (updated_dist_y / height) * uvHeight;

				float newUVY = UVCoord(vBottomLeft.y, lastMaxUVY, temp, spriteOffsetY);

				if (!hasAlreadyClamped && newUVY != vBottomLeft.y + temp)
				{
					hasAlreadyClamped = true;

					if (vBottomLeft.y + temp < lastMaxUVY + spriteOffsetY * 2)
					{
						newUVY = vBottomLeft.y + temp;
					}
				}

				uv[index2] = new Vector2(uv[index2].x, newUVY);
				actualUV[index2] = new Vector2(actualUV[index2].x, vBottomLeft.y + temp);
			}
		}

		// Mirrors every u across the padded frame interval. Because localMaxX equals -localMinX,
		// the actualUV update reduces to negating x.
		if (flipX)
		{
			float localMaxUVX = lastMaxUVX + spriteOffsetX;
			float localMinUVX = vBottomLeft.x - spriteOffsetX;

			float localMinX = (decalScale - width) / 2;
			float localMaxX = -localMinX;

			for (int i = 0; i <= quadsWide; i++)
			{
				for (int j = 0; j <= quadsHigh; j++)
				{
					int index2 = i + j * (quadsWide + 1);

					float temp = uv[index2].x - localMinUVX;
					uv[index2] = new Vector2(localMinUVX + (localMaxUVX - localMinUVX - temp), uv[index2].y);

					temp = actualUV[index2].x - localMaxX;
					actualUV[index2] = new Vector2(localMaxX + (localMinX - localMaxX - temp), actualUV[index2].y);
				}
			}
		}
	}

	/// <summary>
	/// Raycasts from raycastOrigin toward grid point (i, j) on the tangent plane, up to 20 units. A
	/// hit on currentCollider stores the point, lifted by meshOffset and converted to local space,
	/// together with its normal. A miss, or a hit on another collider, marks both the vertex and
	/// the normal with the skip point and returns false.
	/// </summary>
	bool CalculateVertexAtPos(int i, int j, Vector3 raycastOrigin, Vector3 ul, Vector3 right, Vector3 up)
	{
		Vector3 skipPoint = new Vector3(-1000, -1000, -1000);

		RaycastHit hit = new RaycastHit();

		int vertexIndex = i + j * (quadsWide + 1);
		Vector3 raycastDest = ul + right * (width * i / quadsWide);
		raycastDest -= up * (height * j / quadsHigh);

		int mask = 1 << currentLayer;

		Physics.Raycast(raycastOrigin, Vector3.Normalize(raycastDest - raycastOrigin), out hit, 20, mask);

		if (hit.collider == null || hit.collider != currentCollider)
		{
			vertices[vertexIndex] = skipPoint;
			normals[vertexIndex] = skipPoint;

			return false;
		}

		vertices[vertexIndex] = myTrans.InverseTransformPoint(hit.point + hit.normal * meshOffset);
		normals[vertexIndex] = hit.normal;

		return true;
	}

	bool FirstPass()
	{
		for (int j = 0; j <= quadsHigh; j++)
		{
			for (int i = 0; i <= quadsWide; i++)
			{
				CalculateVertexAtPos(i, j, raycastOrigin, ul, right, up);
			}
		}

		return true;
	}

	/// <summary>
	/// Replaces each skipped vertex with the nearest hit vertex found in its own row or column. It
	/// searches right, left, down and up in that order, and a later direction replaces the choice
	/// only if it is strictly closer. The new vertices are buffered so that vertices filled in this
	/// pass are not used as sources. Normals, however, are written in place.
	/// </summary>
	void SecondPass()
	{
		Vector3 skipPoint = new Vector3(-1000, -1000, -1000);
		Vector3[] newVertices = new Vector3[(quadsWide + 1) * (quadsHigh + 1)];

		for (int i = 0; i <= quadsHigh; i++)
		{
			for (int j = 0; j <= quadsWide; j++)
			{
				int index = j + i * (quadsWide + 1);

				newVertices[index] = skipPoint;

				if (vertices[index] == skipPoint)
				{
					// Starts above the largest possible row distance, so the first hit found
					// always wins.
					int minDist = (quadsWide + 1);

					Vector3 vertex = vertices[index];
					Vector3 normal = normals[index];

					for (int j2 = j; j2 <= quadsWide; j2++)
					{
						int index2 = j2 + i * (quadsWide + 1);
						if (vertices[index2] != skipPoint && j2 - j < minDist)
						{
							minDist = j2 - j;

							vertex = vertices[index2];
							normal = normals[index2];

							break;

						}
					}

					for (int j2 = j; j2 >= 0; j2--)
					{
						int index2 = j2 + i * (quadsWide + 1);
						if (vertices[index2] != skipPoint && j - j2 < minDist)
						{
							minDist = j - j2;

							vertex = vertices[index2];
							normal = normals[index2];

							break;
						}
					}

					for (int i2 = i; i2 <= quadsHigh; i2++)
					{
						int index2 = j + i2 * (quadsWide + 1);
						if (vertices[index2] != skipPoint && i2 - i < minDist)
						{
							minDist = i2 - i;

							vertex = vertices[index2];
							normal = normals[index2];

							break;
						}
					}

					for (int i2 = i; i2 >= 0; i2--)
					{
						int index2 = j + i2 * (quadsWide + 1);
						if (vertices[index2] != skipPoint && i - i2 < minDist)
						{
							minDist = i - i2;

							vertex = vertices[index2];
							normal = normals[index2];

							break;
						}
					}

					newVertices[index] = vertex;
					normals[index] = normal;
				}
			}
		}

		for (int i = 0; i <= quadsHigh; i++)
		{
			for (int j = 0; j <= quadsWide; j++)
			{
				int index = j + i * (quadsWide + 1);
				if (newVertices[index] != skipPoint)
				{
					vertices[index] = newVertices[index];
				}
			}
		}
	}

	/// <summary>
	/// A second gap-fill pass. Vertices filled by the first pass now act as sources, so skipped
	/// vertices with no hit in their own row or column can still be filled.
	/// </summary>
	void ThirdPass()
	{
		SecondPass();
	}

	public void LongPress(TFLongPressEvent touchEvent)
	{
		base.LongPress(touchEvent);

		DragStarted(touchEvent.gesture.Position);

		// Cleared here, so the stamp is destroyed by LateUpdate once it stops dragging, unless a
		// Drag update or a successful placement sets the flag again.
		hasLooseDecal = false;
	}

	public void DragStarted(Vector2 position)
	{
		base.DragStarted(position);

		int removeIndex = FaceStamps.faceStamps.IndexOf(gameObject);

		if (removeIndex != -1)
		{
			FaceStamps.faceStamps.RemoveAt(removeIndex);
		}

		// Draws the picked-up stamp 10 render-queue steps above the last stamp still in the list,
		// or at 3001 when the list is empty.
		if (FaceStamps.faceStamps.Count == 0)
		{
			gameObject.renderer.material.renderQueue = 3001;
		}
		else
		{
			gameObject.renderer.material.renderQueue = FaceStamps.faceStamps[FaceStamps.faceStamps.Count - 1].renderer.material.renderQueue + 10;
		}
	}

	public void Drag(TFDragEvent touchEvent)
	{
		base.Drag(touchEvent);

		int removeIndex = FaceStamps.faceStamps.IndexOf(gameObject);

		if (removeIndex != -1)
		{
			// Finding the stamp in the list means it was already placed. The flag suppresses the
			// face reaction when it is dropped again.
			draggingOldFaceStamp = true;
			FaceStamps.faceStamps.RemoveAt(removeIndex);
		}

		if (touchEvent.gesture.Phase == ContinuousGesturePhase.Started)
		{
			if (FaceStamps.faceStamps.Count == 0)
			{
				gameObject.renderer.material.renderQueue = 3001;
			}
			else
			{
				gameObject.renderer.material.renderQueue = FaceStamps.faceStamps[FaceStamps.faceStamps.Count - 1].renderer.material.renderQueue + 10;
			}

			// take stamp sound
			if (userInteraction)
			{
				Camera.main.audio.PlayOneShot(userInteraction.facepartTake2Clip);
			}
		}

		if (touchEvent.gesture.Phase == ContinuousGesturePhase.Updated)
		{
			hasLooseDecal = true;
		}
		else if (touchEvent.gesture.Phase == ContinuousGesturePhase.Ended)
		{
			isDragging = false;
			DragEnded();
		}
	}

	public void Pinch(TFPinchEvent touchEvent)
	{
		base.Pinch(touchEvent);

		if (touchEvent.gesture.Phase == ContinuousGesturePhase.Ended)
		{
			isScaling = false;
			DragEnded();
		}
	}

	public void Twist(TFTwistEvent touchEvent)
	{
		base.Twist(touchEvent);

		if (touchEvent.gesture.Phase == ContinuousGesturePhase.Ended)
		{
			isRotating = false;
			DragEnded();
		}
	}

	/// <summary>
	/// Placement waits until no pinch or twist is still running. CheckIfDecalIsLoose must run
	/// before fingerPosition is reset, because it returns early on the (-100, -100) sentinel.
	/// </summary>
	public override void DragEnded()
	{
		if (isScaling || isRotating)
		{
			return;
		}

		isDragging = false;

		CheckIfDecalIsLoose();
		
		fingerPosition = new Vector2(-100, -100);
		
		draggingOldFaceStamp = false;
	}

	void AnimationFinished()
	{
		isAnimating = false;
		hasLooseDecal = false;
		isDragging = false;
	}

	void PlayAwayClipDelayed()
	{
		Camera.main.audio.PlayOneShot(userInteraction.facepartAwayClip);
	}

	public void GestureEnded()
	{
		isDragging = false;
		isScaling = false;
		isRotating = false;
	}

	/// <summary>
	/// Decides the outcome of a drop. A hit on currentLayer, with the in-range result from the last
	/// CreateMesh, keeps the stamp and moves it to the end of the list, making it the topmost
	/// stamp. Otherwise the stamp is tweened up 0.01 and then down 0.30 over 0.55 s, and
	/// AnimationFinished clears its flags so that LateUpdate destroys it.
	/// </summary>
	void CheckIfDecalIsLoose()
	{
		if (fingerPosition.x == -100 && fingerPosition.y == -100)
		{
			return;
		}

		Ray ray = selectedCamera.ScreenPointToRay(fingerPosition);
		RaycastHit localLastHit = new RaycastHit();
		int mask = 1 << currentLayer;

		if (currentLayer != 0 && Physics.Raycast(ray.origin, ray.direction, out localLastHit, 10, mask) &&
			isWithinRange)
		{
			hasLooseDecal = true;

			Game.editedBodyPart = localLastHit.collider.name;

			if (GetComponent<tk2dAnimatedSprite>() != null && !draggingOldFaceStamp)
			{
				if (
					gameObject.tag == "Eye" || 
					gameObject.tag == "Mouth" || 
					gameObject.tag == "Eyebrow")
				{
					charAnim.PlayFaceReaction(gameObject.tag);
				}
			}

			int removeIndex = FaceStamps.faceStamps.IndexOf(gameObject);

			if (removeIndex != -1)
			{
				FaceStamps.faceStamps.RemoveAt(removeIndex);
			}

			// The stamp is removed before being re-added, so each stamp appears in the list at
			// most once, at the end.
			FaceStamps.faceStamps.Add(gameObject);

			if (userInteraction)
			{
				userInteraction.CheckMaxFaceparts(gameObject.name);
			}
		}
		else
		{
			gameObject.layer = 18;

			hasLooseDecal = false;

			int removeIndex = FaceStamps.faceStamps.IndexOf(gameObject);

			if (removeIndex != -1)
			{
				FaceStamps.faceStamps.RemoveAt(removeIndex);
			}

			if (userInteraction)
			{
				Invoke("PlayAwayClipDelayed", 0.2f);
			}

			isAnimating = true;

			Sequence animationSequence = new Sequence(new SequenceParms());
			Vector3 pos = transform.position;
			animationSequence.Append(HOTween.To(transform, 0.15f, new TweenParms().Prop("position", new Vector3(pos.x, pos.y + 0.01f, pos.z)).Ease(EaseType.EaseOutCubic)));
			animationSequence.Append(HOTween.To(transform, 0.4f, new TweenParms().Prop("position", new Vector3(pos.x, pos.y - 0.30f, pos.z)).Ease(EaseType.EaseInCubic).OnComplete(AnimationFinished)));
			animationSequence.Play();

			if (userInteraction)
			{
				userInteraction.CheckMaxFaceparts(gameObject.name);
			}
		}
	}

	/// <summary>
	/// Checks that the stamp's collider height, centred on the hit's Y, fits the band for the
	/// current state. Example in ZoomedInHead with height 0.1: Y 0.40 gives 0.35 to 0.45, which
	/// passes, while Y 0.42 gives a top of 0.47 &gt; 0.46 and fails. The result is also cached in
	/// isWithinRange for CheckIfDecalIsLoose.
	/// </summary>
	bool WithinRange(Vector2 newPos)
	{
		// A height of zero, which happens when Setup found no collider, skips the check.
		if (faceStampColliderHeight == 0)
		{
			return true;
		}

		float y_max = newPos.y + faceStampColliderHeight * 0.5f;
		float y_min = newPos.y - faceStampColliderHeight * 0.5f;

		if (y_max > maxYValueForState[Game.gameState] || y_min < minYValueForState[Game.gameState])
		{
			isWithinRange = false;

			return false;
		}

		isWithinRange = true;

		return true;
	}
}
