// Stand-in for Unity's Camera (UnityEngine): keeps its settings and does the real perspective maths (looks along +z).
using System;

namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Skybox = 1,
		SolidColor = 2,
		Nothing = 4
	}

	public class Camera : Behaviour
	{
		// The scripts never change the field of view (60 degrees): the half-height of the view at distance 1.
		static readonly float tanHalfFov = (float)Math.Tan(30f * Mathf.Deg2Rad);

		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public int cullingMask { get; set; } = -1;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public bool hdr { get; set; }

		public static Camera current
		{
			get { return null; }
		}

		// Width over height of the camera's part of the screen.
		float aspect
		{
			get { return rect.width * Screen.width / (rect.height * Screen.height); }
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float z = v.z != 0f ? v.z : 1E-07f;
			return new Vector3((v.x / (z * tanHalfFov * aspect) + 1f) * 0.5f, (v.y / (z * tanHalfFov) + 1f) * 0.5f, v.z);
		}

		// From the near plane through the screen point.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float x = ((position.x / Screen.width - rect.x) / rect.width * 2f - 1f) * tanHalfFov * aspect;
			float y = ((position.y / Screen.height - rect.y) / rect.height * 2f - 1f) * tanHalfFov;
			Vector3 dir = transform.rotation * new Vector3(x, y, 1f);
			return new Ray(transform.position + dir * nearClipPlane, dir);
		}
	}
}
