// Stand-in for UnityEngine's Camera and Screen: screen/world projections from the screen size (origin bottom-left); Render only clears the target texture (headless engine stand-in).
using System;

namespace UnityEngine {
	public enum CameraClearFlags { Skybox, SolidColor, Depth, Nothing }

	// 1024 x 768 (the player sets them again at its start) at 132 dpi.
	public static class Screen {
		public static int width = 1024, height = 768;
		public static float dpi = 132f;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f, farClipPlane = 1000f;
		public int cullingMask = -1;
		public float depth;
		public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0.02f);
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public RenderTexture targetTexture;
		float aspectValue;

		// The first enabled camera tagged MainCamera.
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
		public float aspect { get { return aspectValue > 0f ? aspectValue : (float)pixelWidth / pixelHeight; } set { aspectValue = value; } }

		// Half the view's width and height: at distance 1 (perspective) or in world units (orthographic).
		Vector2 HalfSize {
			get {
				float h = orthographic ? orthographicSize : MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
				return new Vector2(h * aspect, h);
			}
		}
		// Camera-space point of a screen point whose z is the distance along the view direction.
		Vector3 ToCamera(Vector3 screen) {
			Vector2 half = HalfSize;
			float s = orthographic ? 1f : screen.z;
			return new Vector3((screen.x / pixelWidth * 2f - 1f) * half.x * s, (screen.y / pixelHeight * 2f - 1f) * half.y * s, screen.z);
		}

		// From the near plane through the screen point (along the view direction when orthographic).
		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 near = ToCamera(new Vector3(position.x, position.y, nearClipPlane));
			Quaternion r = transform.rotation;
			return new Ray(transform.position + r * near, r * (orthographic ? Vector3.forward : near));
		}
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector2 half = HalfSize;
			float s = orthographic ? 1f : p.z;
			return new Vector3((p.x / (half.x * s) + 1f) * 0.5f * pixelWidth, (p.y / (half.y * s) + 1f) * 0.5f * pixelHeight, p.z);
		}

		// No renderer: clears the target texture to the background colour, as the camera's clear would.
		public void Render() {
			if (targetTexture != null && (clearFlags == CameraClearFlags.Skybox || clearFlags == CameraClearFlags.SolidColor)) targetTexture.Fill(backgroundColor);
		}
	}
}
