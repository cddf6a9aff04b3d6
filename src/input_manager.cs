/*
 * Wraps input into named queries for movement, sprint, crouch, flashlight, zoom, HUD, menu and
 * interaction, mostly in down, hold and up forms. Every query goes through GetButton or
 * GetAxisRaw, which read Unity's Input in the editor and WiiUGamepadManager otherwise. Analog axes
 * have no built-in press events, so the down and up methods for directions and triggers keep a
 * static in-use flag per action and report only the change. Because the flags are shared static
 * state, each press is reported to just the first caller after it happens.
 */
using UnityEngine;

public static class input_manager
{
	/// <summary>
	/// Press flags for the analog triggers. Each is set by its KeyDown method and cleared only by
	/// the matching KeyUp method.
	/// </summary>
	static bool focusKeyInUse	= false;
	static bool sprintKeyInUse	= false;

	/// <summary>
	/// Press flags for directions. Each KeyDown method clears its own flag once all three of its
	/// axes are back at rest.
	/// </summary>
	static bool backwardsKeyInUse	= false;
	static bool forwardKeyInUse		= false;
	static bool leftKeyInUse		= false;
	static bool rightKeyInUse		= false;

	public static int lastJoystickUsed			= 0;
	public static int joystickInUse				= -99;
	
	/// <summary>
	/// Chooses which state GetButton reports: pressed this frame, held, or released this frame.
	/// </summary>
	public enum ButtonTypes
	{
		down,
		hold,
		up
	}

	/// <summary>
	/// Forward counts if the D-pad, keyboard or stick vertical axis is positive. The flag is
	/// cleared first when all three are at 0 or below, so a push returns true on its first call and
	/// false afterwards until released.
	/// </summary>
	public static bool ForwardKeyDown()
	{
		if ( input_manager.GetAxisRaw( "Joystick DPad Y" ) <= 0 && input_manager.GetAxisRaw( "Vertical" ) <= 0 && input_manager.GetAxisRaw( "Joystick Vertical" ) <= 0 )
		{
			forwardKeyInUse = false;
		}

		// Example: push the stick, and frame 1 returns true and sets the flag while frames 2
		// onward return false. After the stick returns to 0, the next push returns true again.
		if ( input_manager.GetAxisRaw( "Joystick DPad Y" ) > 0 || input_manager.GetAxisRaw( "Vertical" ) > 0 || input_manager.GetAxisRaw( "Joystick Vertical" ) > 0 )
		{
			if ( forwardKeyInUse == false )
			{
				forwardKeyInUse = true;

				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Stateless level check: true on every call while any vertical axis is positive.
	/// </summary>
	public static bool Forward()
	{
		if ( input_manager.GetAxisRaw( "Joystick DPad Y" ) > 0 || input_manager.GetAxisRaw( "Vertical" ) > 0 || input_manager.GetAxisRaw( "Joystick Vertical" ) > 0 )
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Mirrors Forward for negative vertical values; an axis at exactly 0 counts as neither
	/// direction.
	/// </summary>
	public static bool Backward()
	{
		if ( input_manager.GetAxisRaw( "Joystick DPad Y" ) < 0 || input_manager.GetAxisRaw( "Vertical" ) < 0 || input_manager.GetAxisRaw( "Joystick Vertical" ) < 0 )
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Same edge logic as ForwardKeyDown with the signs flipped. It shares backwardsKeyInUse with
	/// BackwardKeyUp.
	/// </summary>
	public static bool BackwardKeyDown()
	{
		if ( input_manager.GetAxisRaw( "Joystick DPad Y" ) >= 0 && input_manager.GetAxisRaw( "Vertical" ) >= 0 && input_manager.GetAxisRaw( "Joystick Vertical" ) >= 0 )
		{
			backwardsKeyInUse = false;
		}

		if ( input_manager.GetAxisRaw( "Joystick DPad Y" ) < 0 || input_manager.GetAxisRaw( "Vertical" ) < 0 || input_manager.GetAxisRaw( "Joystick Vertical" ) < 0 )
		{
			if ( backwardsKeyInUse == false )
			{
				backwardsKeyInUse = true;

				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Reports a release once: true on the first call after all vertical axes are back at 0 or
	/// above while the flag is still set. If BackwardKeyDown runs first in that frame, it clears
	/// the flag and this returns false.
	/// </summary>
	public static bool BackwardKeyUp()
	{
		if ( input_manager.GetAxisRaw( "Joystick DPad Y" ) >= 0 && input_manager.GetAxisRaw( "Vertical" ) >= 0 && input_manager.GetAxisRaw( "Joystick Vertical" ) >= 0 && backwardsKeyInUse == true )
		{
			backwardsKeyInUse = false;

			return true;
		}

		return false;
	}

	/// <summary>
	/// Left means a negative horizontal value on any of the three axes; the edge handling matches
	/// ForwardKeyDown.
	/// </summary>
	public static bool LeftKeyDown()
	{
		if ( input_manager.GetAxisRaw( "Joystick DPad X" ) >= 0 && input_manager.GetAxisRaw( "Horizontal" ) >= 0 && input_manager.GetAxisRaw( "Joystick Horizontal" ) >= 0 )
		{
			leftKeyInUse = false;
		}

		if ( input_manager.GetAxisRaw( "Joystick DPad X" ) < 0 || input_manager.GetAxisRaw( "Horizontal" ) < 0 || input_manager.GetAxisRaw( "Joystick Horizontal" ) < 0 )
		{
			if ( leftKeyInUse == false )
			{
				leftKeyInUse = true;
				
				return true;
			}
		}

		return false;
	}

	public static bool Left()
	{
		if ( input_manager.GetAxisRaw( "Joystick DPad X" ) < 0 || input_manager.GetAxisRaw( "Horizontal" ) < 0 || input_manager.GetAxisRaw( "Joystick Horizontal" ) < 0 )
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Right means a positive horizontal value, tracked with its own flag.
	/// </summary>
	public static bool RightKeyDown()
	{
		if ( input_manager.GetAxisRaw( "Joystick DPad X" ) <= 0 && input_manager.GetAxisRaw( "Horizontal" ) <= 0 && input_manager.GetAxisRaw( "Joystick Horizontal" ) <= 0 )
		{
			rightKeyInUse = false;
		}

		if ( input_manager.GetAxisRaw( "Joystick DPad X" ) > 0 || input_manager.GetAxisRaw( "Horizontal" ) > 0 || input_manager.GetAxisRaw( "Joystick Horizontal" ) > 0 )
		{
			if ( rightKeyInUse == false )
			{
				rightKeyInUse = true;
				
				return true;
			}
		}
		
		return false;
	}

	public static bool Right()
	{
		if ( input_manager.GetAxisRaw( "Joystick DPad X" ) > 0 || input_manager.GetAxisRaw( "Horizontal" ) > 0 || input_manager.GetAxisRaw( "Joystick Horizontal" ) > 0 )
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// The left trigger is analog, so its press is tracked with sprintKeyInUse. That flag clears
	/// only in SprintKeyUp, so a later trigger press is reported only if SprintKeyUp ran in
	/// between. Failing that, either sprint button's press counts.
	/// </summary>
	public static bool SprintKeyDown()
	{
		if ( input_manager.GetAxisRaw( "Joystick Trigger Left" ) > 0 )
		{
			if ( sprintKeyInUse == false )
			{
				sprintKeyInUse	= true;

				return true;
			}
		}

		return input_manager.GetButton( ButtonTypes.down, "Sprint" ) || input_manager.GetButton( ButtonTypes.down, "Sprint Alternative" );
	}

	/// <summary>
	/// True while the left trigger is past 0 or either sprint button is held.
	/// </summary>
	public static bool Sprint()
	{
		if ( input_manager.GetAxisRaw( "Joystick Trigger Left" ) > 0 )
		{
			return true;
		}

		return input_manager.GetButton( ButtonTypes.hold, "Sprint" ) || input_manager.GetButton( ButtonTypes.hold, "Sprint Alternative" );
	}

	/// <summary>
	/// True once when the trigger is released after a reported press, and also when either sprint
	/// button is released.
	/// </summary>
	public static bool SprintKeyUp()
	{
		if ( input_manager.GetAxisRaw( "Joystick Trigger Left" ) <= 0 )
		{
			if ( sprintKeyInUse == true )
			{
				sprintKeyInUse	= false;
				
				return true;
			}
		}

		return input_manager.GetButton( ButtonTypes.up, "Sprint" ) || input_manager.GetButton( ButtonTypes.up, "Sprint Alternative" );
	}

	/// <summary>
	/// Crouch, back, flashlight, zoom and menu queries pass straight to GetButton with the matching
	/// state.
	/// </summary>
	public static bool CrouchKeyDown()
	{
		return input_manager.GetButton( ButtonTypes.down, "Crouch" );
	}

	public static bool Crouch()
	{
		return input_manager.GetButton( ButtonTypes.hold, "Crouch" );
	}

	public static bool CrouchKeyUp()
	{
		return input_manager.GetButton( ButtonTypes.up, "Crouch" );
	}

	public static bool BackKeyDown()
	{
		return input_manager.GetButton( ButtonTypes.down, "Back" );
	}

	public static bool FlashlightKeyDown()
	{
		return input_manager.GetButton( ButtonTypes.down, "Flashlight" );
	}
	
	public static bool Flashlight()
	{
		return input_manager.GetButton( ButtonTypes.hold, "Flashlight" );
	}
	
	public static bool FlashlightKeyUp()
	{
		return input_manager.GetButton( ButtonTypes.up, "Flashlight" );
	}

	/// <summary>
	/// Right-trigger focus uses the same flag scheme as sprint, with focusKeyInUse and the Focus
	/// Flashlight button.
	/// </summary>
	public static bool FlashlightFocusKeyDown()
	{
		if ( input_manager.GetAxisRaw( "Joystick Trigger Right" ) > 0 )
		{
			if ( focusKeyInUse == false )
			{
				focusKeyInUse = true;
				
				return true;
			}
		}

		return input_manager.GetButton( ButtonTypes.down, "Focus Flashlight" );
	}

	public static bool FlashlightFocus()
	{
		if ( input_manager.GetAxisRaw( "Joystick Trigger Right" ) > 0 )
		{
			return true;
		}

		return input_manager.GetButton( ButtonTypes.hold, "Focus Flashlight" );
	}

	public static bool FlashlightFocusKeyUp()
	{
		if ( input_manager.GetAxisRaw( "Joystick Trigger Right" ) <= 0 )
		{
			if ( focusKeyInUse == true )
			{
				focusKeyInUse = false;
				
				return true;
			}
		}

		return input_manager.GetButton( ButtonTypes.up, "Focus Flashlight" );
	}

	public static bool ZoomInKeyDown()
	{
		return input_manager.GetButton( ButtonTypes.down, "Zoom" );
	}
	
	public static bool ZoomIn()
	{
		return input_manager.GetButton( ButtonTypes.hold, "Zoom" );
	}
	
	public static bool ZoomInKeyUp()
	{
		return input_manager.GetButton( ButtonTypes.up, "Zoom" );
	}

	/// <summary>
	/// A touch on the gamepad screen counts as a HUD toggle press, as does the Toggle HUD button;
	/// only this down form checks the screen.
	/// </summary>
	public static bool CameraOverlayKeyDown()
	{
		if ( WiiUGamepadManager.ScreenTouchDown() )
		{
			return true;
		}

		return input_manager.GetButton( ButtonTypes.down, "Toggle HUD" );
	}

	public static bool CameraOverlay()
	{
		return input_manager.GetButton( ButtonTypes.hold, "Toggle HUD" );
	}

	public static bool CameraOverlayKeyUp()
	{
		return input_manager.GetButton( ButtonTypes.up, "Toggle HUD" );
	}

	public static bool MenuKeyDown()
	{
		return input_manager.GetButton( ButtonTypes.down, "Show Menu" );
	}

	public static bool MenuKey()
	{
		return input_manager.GetButton( ButtonTypes.hold, "Show Menu" );
	}

	public static bool MenuKeyUp()
	{
		return input_manager.GetButton( ButtonTypes.up, "Show Menu" );
	}

	/// <summary>
	/// Interact or Joystick Select, ignored while GameManager.loading is set so that presses during
	/// a load do nothing.
	/// </summary>
	public static bool LeftMouseDown()
	{
		return ( input_manager.GetButton( ButtonTypes.down, "Interact" ) || input_manager.GetButton( ButtonTypes.down, "Joystick Select" ) ) && !GameManager.loading;
	}
	
	public static bool LeftMouse()
	{
		return ( input_manager.GetButton( ButtonTypes.hold, "Interact" ) || input_manager.GetButton( ButtonTypes.hold, "Joystick Select" ) ) && !GameManager.loading;
	}
	
	public static bool LeftMouseUp()
	{
		return ( input_manager.GetButton( ButtonTypes.up, "Interact" ) || input_manager.GetButton( ButtonTypes.up, "Joystick Select" ) ) && !GameManager.loading;
	}
	
	public static bool JoystickSelectDown()
	{
		return input_manager.GetButton( ButtonTypes.down, "Joystick Select" ) && !GameManager.loading;
	}
	
	public static bool JoystickSelect()
	{
		return input_manager.GetButton( ButtonTypes.hold, "Joystick Select" ) && !GameManager.loading;
	}
	
	public static bool JoystickSelectUp()
	{
		return input_manager.GetButton( ButtonTypes.up, "Joystick Select" ) && !GameManager.loading;
	}
	
	/// <summary>
	/// These read only the Focus Flashlight button, without the right trigger that FlashlightFocus
	/// also checks.
	/// </summary>
	public static bool RightMouseDown()
	{
		return input_manager.GetButton( ButtonTypes.down, "Focus Flashlight" );
	}
	
	public static bool RightMouse()
	{
		return input_manager.GetButton( ButtonTypes.hold, "Focus Flashlight" );
	}
	
	public static bool RightMouseUp()
	{
		return input_manager.GetButton( ButtonTypes.up, "Focus Flashlight" );
	}
	
	/// <summary>
	/// Returns false while mouse button 1 is held, otherwise reports a Joystick L press.
	/// </summary>
	public static bool JoystickL()
	{
		if ( Input.GetMouseButton( 1 ) )
		{
			return false;
		}
		
		return input_manager.GetButton( ButtonTypes.down, "Joystick L" );
	}
	/// <summary>
	/// Reads mouse button 0 directly from Input, even outside the editor, then reports an Interact
	/// press.
	/// </summary>
	public static bool JoystickR()
	{
		if ( Input.GetMouseButton( 0 ) )
		{
			return false;
		}
		
		return input_manager.GetButton( ButtonTypes.down, "Interact" );
	}
	
	/// <summary>
	/// Single entry point for buttons. In the editor, the type picks GetButtonDown, GetButton or
	/// GetButtonUp; in other builds, the name and type pass to WiiUGamepadManager.
	/// </summary>
	public static bool GetButton( ButtonTypes type, string button )
	{
		if ( Application.isEditor )
		{
			if ( type == ButtonTypes.down )
			{
				return Input.GetButtonDown( button );
			}
			else if ( type == ButtonTypes.hold )
			{
				return Input.GetButton( button );
			}
			else
			{
				// Any type other than down or hold is treated as up.
				return Input.GetButtonUp( button );
			}
		}
		
		return WiiUGamepadManager.GetGamePadInput( button, type );
	}

	/// <summary>
	/// Raw axis value from Input in the editor and from the gamepad manager elsewhere. The
	/// direction methods compare it only against 0.
	/// </summary>
	public static float GetAxisRaw( string axis )
	{
		if ( Application.isEditor )
		{
			return Input.GetAxisRaw( axis );
		}

		return WiiUGamepadManager.GetAxis( axis );
	}
}
