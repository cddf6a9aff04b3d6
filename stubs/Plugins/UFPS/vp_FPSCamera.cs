// Stand-in for UFPS's vp_FPSCamera (UFPS asset, with the game's additions): the right stick turns the player (yaw) and the camera (pitch).
using System;
using System.Reflection;
using UnityEngine;

public class vp_FPSCamera : MonoBehaviour
{
	const float TurnSpeed = 40f, PitchMin = -80f, PitchMax = 80f;
	static readonly FieldInfo inverted = Type.GetType("GameManager, Assembly-CSharp").GetField("MouseInverted");

	public Vector2 MouseSensitivity = new Vector2(3f, 3f);

	// The camera's parent, or itself while a cutscene has taken it off the player.
	Transform Body
	{
		get { return transform.parent != null ? transform.parent : transform; }
	}

	public Vector2 Angle
	{
		get
		{
			float pitch = transform.localEulerAngles.x;
			return new Vector2(Body.eulerAngles.y, pitch > 180f ? pitch - 360f : pitch);
		}
	}

	public void SetAngle(float yaw, float pitch)
	{
		pitch = Mathf.Clamp(pitch, PitchMin, PitchMax);
		if (Body == transform)
		{
			transform.localEulerAngles = new Vector3(pitch, yaw, 0f);
			return;
		}
		Body.rotation = Quaternion.Euler(0f, yaw, 0f);
		transform.localRotation = Quaternion.Euler(pitch, 0f, 0f);
	}

	// The shake would only be seen: nothing is drawn.
	public void DoEarthQuake(float x, float y, float duration, float fadeIn, float fadeOut)
	{
	}

	public void StopEarthQuake()
	{
	}

	void Update()
	{
		Vector2 stick = vp_FPSPlayer.Stick(false);
		if (stick == Vector2.zero)
			return;
		float step = TurnSpeed * Time.deltaTime;
		Vector2 angle = Angle;
		float pitchStep = stick.y * MouseSensitivity.y * step;
		SetAngle(angle.x + stick.x * MouseSensitivity.x * step, angle.y + ((bool)inverted.GetValue(null) ? pitchStep : -pitchStep));
	}
}
