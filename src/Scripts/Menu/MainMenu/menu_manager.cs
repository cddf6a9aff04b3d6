using UnityEngine;

/// <summary>
/// Manages the main menu.
/// </summary>
public class menu_manager : MonoBehaviour
{
		public AudioSource flashlight;
		
		// we need to know which menu is the "active" one. At the beginning of the game it's the main.
		public GameObject activeMenu;
	
		// similiar mechanisms are used on the stage/option menu 
		public GameObject mainMenu;
		public GameObject stageMenu;

		public GameObject gameplayMenu;
		public GameObject graphicsMenu;
		public GameObject audioMenu;
	
		public GameObject statsMenu;
		public GameObject scrapBookMenu;
		private TentacleSpinGUI twirls;
	
		public GameObject controlsMenu;
		
		private void Awake()
		{
				// When any joystick is connected, the colliders of every menu entry found at this
				// point are switched off, so mouse hover and click events stop reaching them.
				if (Input.GetJoystickNames().Length > 0) {
						foreach (menu_base entry in FindObjectsOfType(typeof(menu_base))) {
								entry.collider.enabled = false;
						}
				}
		}
	
		/// <summary>
		/// Start this instance, and finds the menus and other things necessary for the menu transition functions to work properly.
		/// </summary>
		private void Start ()
		{
				// lets find those menus and serialize
				mainMenu = GameObject.Find ("Main Menu");
				statsMenu = GameObject.Find ("Stats Menu");
				scrapBookMenu = GameObject.Find ("Scrapbook Menu");
				stageMenu = GameObject.Find ("Stage Menu");
				gameplayMenu = GameObject.Find ("Gameplay Menu");
				graphicsMenu = GameObject.Find ("Graphics Menu");
				controlsMenu = GameObject.Find("Controls Menu");
				audioMenu = GameObject.Find ("Audio Menu");

				twirls = GetComponent<TentacleSpinGUI>();

				// shortly after the game starts only the main menu is active..
				this.activeMenu = this.mainMenu;
				// Every menu other than the main one starts hidden. SetActiveMenus skips any menu
				// whose object was not found by name.
				this.SetActiveMenus(this.stageMenu,false);
				this.SetActiveMenus(this.gameplayMenu,false);
				this.SetActiveMenus(this.graphicsMenu,false);
				this.SetActiveMenus(audioMenu,false);
				this.SetActiveMenus(this.statsMenu,false);
				this.SetActiveMenus(this.scrapBookMenu,false);
				this.SetActiveMenus(this.controlsMenu,false);

				// The manager switches itself off after setup, so Update and OnGUI do not run
				// until something enables it again.
				this.enabled = false;
		}
	
		/// <summary>
		/// Only used to detect user input for ExMenu exiting (or entering, whichever applicable)
		/// </summary>
		public void OnGUI()
		{		
				if(GlobalMessagePopup.isActive) { return; }
				
				// OnGUI passes exitonly false, so here the menu key can also return to the main
				// menu. Update passes true, which only unpauses from the main menu.
				if (Event.current.type == EventType.KeyDown && input_manager.MenuKeyDown())
				{
						ToggleMenu(false);
				}
		}

		
		/// <summary>
		/// The update function (called even when the game is paused, apparently, so this is what we use in this instance)
		/// </summary>
		public void Update()
		{
			if(GlobalMessagePopup.isActive) { return; }
				
				if (input_manager.CrouchKeyDown() || input_manager.MenuKeyDown() || input_manager.BackKeyDown())
				{
						ToggleMenu(true);
				}
		}

		// Actually functions within the same class.
		public void ToggleMenu(bool exitonly)
		{
				if (Debug.isDebugBuild) {
						Debug.Log ("[Menu Manager] Received menu exit request");
				}

				//Pressing escape when a popup is active shouldn't do anything
				if (GlobalMessagePopup.isActive) { return; }

				// At the main menu the request unpauses the game; elsewhere it returns to the main
				// menu unless exitonly is set.
				if (this.activeMenu == this.mainMenu) {
						if (Game.controls && Game.controls.isPaused ()) {
								Game.controls.TogglePauseGame(false);
						}
				} else if (!exitonly) {
						//If we're not already at the main menu, switch to it!
						SwitchMenu (menu_manager.menus.MAIN);
				}
		}

		/// <summary>
		/// Switch menu with the given type
		/// </summary>
		/// <param name='type'>
		/// Type of menu to switch to
		/// </param>
		public void SwitchMenu (menus menuType)
		{
				if (Game.values != null) {
						Game.gamegui.Reset();
				}

				// The settings of the menu being left are applied before the switch, so leaving
				// Gameplay, Graphics or Audio puts their saved values into effect.
				if (this.activeMenu == this.gameplayMenu) {
						GameManager.ApplyGameplaySettings ();
				} else if (this.activeMenu == this.graphicsMenu) {
						GameManager.ApplyGraphicsSettings ();
				} else if (this.activeMenu == this.audioMenu) {
						GameManager.ApplyAudioSettings ();
				}

				GameObject targetMenu;

				// this is not necessary, but it looks more clear.
				switch (menuType) {
				case menus.MAIN: //Main 
						if (Game.values != null) {
								Game.gamegui.InitializeGUI ("minorobjective", 3f, GUIManager.displayanimations.NONE);
						}
						targetMenu = this.mainMenu;
						break;
				case menus.STAGE: //Stage Menu
						targetMenu = this.stageMenu;
						break;
				case menus.OPTIONS_GAMEPLAY: // Gameplay menu
						targetMenu = this.gameplayMenu;
						break;
				case menus.OPTIONS_GRAPHICS: // Graphics menu
						targetMenu = this.graphicsMenu;
						break;
				case menus.OPTIONS_AUDIO: // Audio menu
						targetMenu = this.audioMenu;
						break;
				case menus.EXTRAS_SCRAPBOOK: // Scrapbook menu
						targetMenu = this.scrapBookMenu;
						break;
				case menus.EXTRAS_STATS: // Stats menu
						targetMenu = this.statsMenu;
						break;
				case menus.OPTIONS_CONTROLS: // Controls menu
						targetMenu = this.controlsMenu;
						break;
				default:
						targetMenu = this.mainMenu;
						break;
				}

				// check if the target menu is already active (we're not exiting the main menu?)
				if (targetMenu != this.activeMenu) {

						// transition! flashlight sound effect and most importantly object turning and backround activation, the rest is handled be the main GameObject scripts.
					if (flashlight != null){
						flashlight.Play();
		
					} else
					{
						// Without an assigned AudioSource, the shared audio engine's flashlight
						// sound is played instead.
						Game.audioEngine.flashlight.Play(1,null,string.Empty,500,false);
					}
	
						// The target is shown before the current menu is hidden, and activeMenu
						// may only be reassigned after both calls.
						SetActiveMenus (targetMenu, true);
						SetActiveMenus (this.activeMenu, false);
	
						this.activeMenu = targetMenu;	
						if (activeMenu != mainMenu && Application.loadedLevel == GameManager.lvl_mainMenu)
						{
								// In the main menu scene, submenus slide in over 0.5 s from one
								// unit to the left of where they sit.
								iTween.MoveFrom(activeMenu, iTween.Hash("position", 
								activeMenu.transform.localPosition + new Vector3(-1,0,0), "islocal",true,"time",0.5f));
								
								if (twirls != null)
									twirls.ToggleTwirls(true);
						}else
						{
								if (twirls != null)
									twirls.ToggleTwirls(false);
						}
	
						if (Game.values != null)
						{
								CameraManager.ToggleCamera(Game.cam.camera,false);
								CameraManager.ToggleCamera(Game.cam.camera,true);
						}
				}
		}

		/// <summary>
		/// Sets the active menus.
		/// </summary>
		/// <param name='menu'>
		/// Menu.
		/// </param>
		/// <param name='isactive'>
		/// Is active.
		/// </param>
		private void SetActiveMenus (GameObject menu, bool isactive)
		{
				
				if (menu != null) {
						if (Debug.isDebugBuild) {
								Debug.Log (menu);
						}
						menu.SetActive (isactive);
				}
		}
		
		/// <summary>
		/// The different menu types in the main menu.
		/// </summary>
		public enum menus : int
		{
				/// <summary>
				/// CREDITS has no case in SwitchMenu and falls through to the main menu.
				/// </summary>
				MAIN = 0, STAGE = 1, OPTIONS_GAMEPLAY = 2, OPTIONS_GRAPHICS = 3, OPTIONS_CONTROLS = 4, OPTIONS_AUDIO = 5, EXTRAS_SCRAPBOOK = 6, EXTRAS_STATS = 7, CREDITS = 8}
;
}
