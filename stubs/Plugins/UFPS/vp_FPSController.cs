// Stand-in for UFPS's vp_FPSController (UFPS asset): moves the player's CharacterController as vp_FPSPlayer asks.
using UnityEngine;

public class vp_FPSController : MonoBehaviour
{
	const float WalkSpeed = 3.5f, RunSpeed = 7f, CrouchSpeed = 1.5f, LimpSpeed = 1.5f, Gravity = 9.81f;

	internal Vector2 moveInput;
	internal bool running, crouching, limping;
	internal Transform ground;

	CharacterController controller;
	float standHeight = -1f;
	float fallSpeed;
	Vector3 push;

	public CharacterController CharacterController
	{
		get
		{
			if (controller == null)
				controller = GetComponent<CharacterController>();
			return controller;
		}
	}

	// A push of metres per 1/60 s that fades out in about a tenth of a second.
	public void AddForce(Vector3 force)
	{
		push += force * 60f;
	}

	public void Stop()
	{
		moveInput = Vector2.zero;
		push = Vector3.zero;
		fallSpeed = 0f;
	}

	void Update()
	{
		CharacterController c = CharacterController;
		if (c == null)
			return;
		float dt = Time.deltaTime;
		if (standHeight < 0f)
			standHeight = c.height;
		float height = crouching ? standHeight * 0.5f : standHeight;
		if (c.height != height)
		{
			transform.position += Vector3.up * ((height - c.height) * 0.5f);
			c.height = height;
		}

		float speed = crouching ? CrouchSpeed : limping ? LimpSpeed : running ? RunSpeed : WalkSpeed;
		Vector3 input = new Vector3(moveInput.x, 0f, moveInput.y);
		if (input.sqrMagnitude > 1f)
			input.Normalize();
		Vector3 motion = Quaternion.Euler(0f, transform.eulerAngles.y, 0f) * input * speed + push;
		push *= Mathf.Clamp01(1f - 10f * dt);

		RaycastHit hit = new RaycastHit();
		bool below = false;
		foreach (RaycastHit h in Physics.RaycastAll(transform.position, Vector3.down))
		{
			if (!h.collider.isTrigger)
			{
				hit = h;
				below = true;
				break;
			}
		}
		float half = c.height * 0.5f;
		ground = below && hit.distance <= half + 0.3f ? hit.transform : null;
		if (ground != null || !below)
		{
			fallSpeed = 0f;
			motion *= dt;
			if (ground != null && hit.distance > half)
				motion.y -= hit.distance - half;
		}
		else
		{
			fallSpeed += Gravity * dt;
			motion.y -= fallSpeed;
			motion *= dt;
		}
		if (motion != Vector3.zero)
			c.Move(motion);
	}
}
