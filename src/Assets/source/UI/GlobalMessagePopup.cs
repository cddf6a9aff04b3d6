/*
 * Shows one modal message over the whole screen, with a confirm button and an optional cancel
 * button, through a single lazily created component whose enabled flag is the "showing" state.
 * DisplayMessage stores the text and callbacks in static fields, enables the component and turns
 * off menu and player controls. Update and OnGUI then read keyboard, joystick and mouse input
 * until a choice calls DismissMessage, which disables the component, restores controls and runs
 * the matching callback.
 */
using UnityEngine;

public class GlobalMessagePopup : MonoBehaviour 
{
	public delegate void GlobalMessageCallback();

	/// <summary>
	/// Callbacks from the last DisplayMessage call; either may be null, and then dismissing only
	/// closes the popup.
	/// </summary>
	static private GlobalMessageCallback messageConfirmed;
	static private GlobalMessageCallback messageCancelled;

	static GUIStyle style;

	static string messageDisplay;
	static string confirmDisplay;
	static string cancelDisplay;

	static Rect confirmRect;
	static Rect cancelRect;

	static bool confirmHover;
	static bool cancelHover;

	static Texture2D background;

	/// <summary>
	/// Set while a message is showing; further DisplayMessage calls return without effect until
	/// DismissMessage clears it, so messages are dropped rather than queued.
	/// </summary>
	static bool busy;

	static GlobalMessagePopup instanceData;
	static public GlobalMessagePopup instance
	{
		get
		{
			// First access builds the GameObject, style, background and button rects, then
			// disables the component so nothing draws until DisplayMessage; DontDestroyOnLoad
			// keeps it across scene loads.
			if(instanceData == null)
			{
				GameObject obj = new GameObject("Global Message System");
				instanceData = obj.AddComponent<GlobalMessagePopup>();
				style = FindObjectOfType<LoadingScreen>().guistyle;

				background = TextureBuilder.CreateColoredTexture(new Color(0,0,0,.9f));

				confirmRect = new Rect(Screen.width/2 - 200,Screen.height/2,200,100);
				cancelRect = new Rect(Screen.width/2, Screen.height/2, 200, 100);

				confirmHover = true;

				instance.enabled = false;

				DontDestroyOnLoad(obj);
			}
			return instanceData;
		}
	}

	/// <summary>
	/// Reading this also creates the popup on first use.
	/// </summary>
	static public bool isActive{get{return instance.enabled;}}

	/*	DisplayMessage()
		Call this to display a new message to the user.
			1st optional callback: what happens on confirmation.
			2nd optional callback: what happens on cancel.
	*/
	static public void DisplayMessage(string message, string confirm, string cancel = null,
		GlobalMessageCallback confirmCallback = null, GlobalMessageCallback cancelCallback = null)
	{
		if(busy)
			return;

		busy = true;

		//Set up data
		messageConfirmed = confirmCallback;
		messageCancelled = cancelCallback;

		messageDisplay = message;
		confirmDisplay = confirm;
		// An empty cancel label is stored as null, which Update and OnGUI treat as "no cancel
		// button".
		cancelDisplay = cancel == string.Empty ? null : cancel;

		instance.enabled = true;

		//Without a cancel option, widen the confirm button.
		if(cancel == null || cancel == string.Empty)
		{
			// A lone confirm button is 600 wide and centred: on a 1280-wide screen it spans x 340
			// to 940.
			confirmRect = new Rect(Screen.width / 2 - 300, Screen.height / 2, 600, 100);
		}
		else
		{
			confirmRect = new Rect(Screen.width/2 - 200, Screen.height/2,200,100);
		}


		ToggleControls(false);

		if(Debug.isDebugBuild)
			Debug.Log ("GLOBAL SYSTEM MESSAGE: Showing");
	}

	static public void DismissMessage(bool selection)
	{
		busy = false;

		// Disabling comes before restoring controls because ToggleControls may call
		// FreezeManager.Freeze(false), which resets the time scale only while isActive is false.
		instance.enabled = false;
		
		ToggleControls(true);

		if(selection)
		{
			// Callbacks run after the popup is already closed, so a callback can show another
			// message.
			if(messageConfirmed != null)
				messageConfirmed();
		}
		else
		{
			if(messageCancelled != null)
				messageCancelled();
		}

		if(Debug.isDebugBuild)
			Debug.Log ("GLOBAL SYSTEM MESSAGE: Dismissing");
	}

	void Update()
	{
		//Crouch key as cancel for when it's active (used by keyboard users to avoid hassle at boot)
		if(input_manager.CrouchKeyDown () && cancelDisplay != null)
			DismissMessage(false);

		//Joystick stuff
		if(input_manager.JoystickSelectDown())
		{
			// With no cancel button, select always confirms.
			if(confirmHover || cancelDisplay == null)
				DismissMessage(true);
			else
				DismissMessage(false);
		}

		if(!GamePadMenuControl.JoystickExists())
		{
			//Mouse only letting mouse interact
			cancelHover = false;
			confirmHover = false;
			
			// Input.mousePosition counts y up from the bottom while GUI rects count down from the
			// top, so y is flipped: with height 720, mouse y 100 becomes 620.
			if(cancelRect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
			{
				cancelHover = true;
			}
			else if(confirmRect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
			{
				confirmHover = true;
			}
		}
		else
		{
			if(cancelDisplay != null)
			{
				//Joysick changes
				if(input_manager.LeftKeyDown() ||
				   input_manager.RightKeyDown() ||
				   input_manager.BackwardKeyDown() ||
				   input_manager.ForwardKeyDown())
				{
					// Any direction flips both highlights, moving focus between the buttons when
					// exactly one was highlighted.
					cancelHover = !cancelHover;
					confirmHover = !confirmHover;
				}
			}
		}
	}

	void OnGUI()
	{
		// A negative depth draws this GUI above GUI with a higher depth value.
		GUI.depth = -1;

		//Display
		float textWidth = Screen.width - (Screen.width / 12);
		GUI.color = Color.white;
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), background);
		GUI.Label(new Rect(Screen.width/2 - textWidth/2, Screen.height/2 - 100, textWidth, 150),messageDisplay, style);


		if(confirmHover)
			GUI.color = Color.white; 
		else
			GUI.color = new Color(1,1,1,.5f);

		// Clicking confirms whether or not the button is highlighted; the highlight only changes
		// its alpha.
		if(GUI.Button(confirmRect,confirmDisplay,style))
		{
			DismissMessage(true);
		}

		//Exit if we don't have a cancel display
		if(cancelDisplay == null)
			return;

		if(cancelHover)
			GUI.color = Color.white; 
		else
			GUI.color = new Color(1,1,1,.5f);
	
		if(GUI.Button(cancelRect,cancelDisplay,style))
		{
			DismissMessage(false);
		}
	}

	static void ToggleControls(bool toggle)
	{
		GamePadMenuControl[] objs = FindObjectsOfType<GamePadMenuControl>();
		foreach(GamePadMenuControl obj in objs)
		{
			obj.enabled = toggle;
		}

		if(Game.values != null)
		{
			Game.controls.TogglePlayerControls(toggle);
		}

		// When controls return and FreezeManager is not holding a freeze, time is unfrozen.
		if(!FreezeManager.isFrozen && toggle)
			FreezeManager.Freeze(false);
	}
}
