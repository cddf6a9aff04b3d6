// Stand-in for UFPS's vp_FPSPlayer (UFPS asset, with the game's additions): reads the GamePad (left stick, ZL run, B crouch) for vp_FPSController.
using UnityEngine;

public class vp_FPSPlayer : MonoBehaviour
{
	const float DeadZone = 0.3f;

	bool autoRun, limping, crouchCancelled;
	vp_FPSController mover;

	vp_FPSController Mover
	{
		get
		{
			if (mover == null)
				mover = GetComponent<vp_FPSController>();
			return mover;
		}
	}

	public Transform surface
	{
		get { return Mover != null ? Mover.ground : null; }
	}

	public void AutoRun()
	{
		autoRun = true;
	}

	public void ToggleLimp(bool limp)
	{
		limping = limp;
	}

	public void CancelCrouch()
	{
		crouchCancelled = true;
		if (Mover != null)
			Mover.crouching = false;
	}

	public bool isRunning()
	{
		return Mover != null && Mover.running && Mover.moveInput != Vector2.zero;
	}

	public void SetNextWeapon()
	{
	}

	internal static Vector2 Stick(bool left)
	{
		if (WiiUInput.GetGamePadError() != WiiUGamePadError.None)
			return Vector2.zero;
		WiiUGamePad pad = WiiUInput.GetGamePad();
		Vector2 v = left ? pad.leftStick : pad.rightStick;
		return new Vector2(Mathf.Abs(v.x) > DeadZone ? v.x : 0f, Mathf.Abs(v.y) > DeadZone ? v.y : 0f);
	}

	void Update()
	{
		if (Mover == null)
			return;
		WiiUGamePad pad = WiiUInput.GetGamePad();
		bool connected = WiiUInput.GetGamePadError() == WiiUGamePadError.None;
		Vector2 move = Stick(true);
		bool run = connected && (pad.GetButton(WiiUGamePadButton.ZL) || pad.GetButton(WiiUGamePadButton.StickL));
		bool crouch = connected && pad.GetButton(WiiUGamePadButton.B);
		if (!crouch)
			crouchCancelled = false;
		if (autoRun)
		{
			move = new Vector2(0f, 1f);
			run = true;
			crouch = false;
		}
		crouch = crouch && !crouchCancelled;
		Mover.moveInput = move;
		Mover.crouching = crouch;
		Mover.limping = limping;
		Mover.running = run && !crouch && !limping;
	}

	void OnDisable()
	{
		if (Mover != null)
			Mover.moveInput = Vector2.zero;
	}
}
