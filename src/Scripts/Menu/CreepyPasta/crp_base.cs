using UnityEngine;
using System.Collections;

/// <summary>
/// Contains base stuff for all menu entries in the custom small tale intro menu.
/// </summary>
public class crp_base : menu_base
{
		protected Camera guicam;
		protected Camera maincam;
		protected bool startable;
		protected GUIManager gui;
		protected Glitch glitch;
	
		/// <summary>
		/// Start this instance.
		/// </summary>
		protected new void Start()
		{
				base.Start ();
				// GUICam, Intro and GUITextCam must exist and be active in the scene, or Find
				// returns null and these lines throw.
				guicam = GameObject.Find ("GUICam").camera;
				maincam = GameObject.Find ("Intro").camera;
				gui = GameObject.Find ("GUITextCam").GetComponent<GUIManager>();
				glitch = GameObject.Find("GUICam").GetComponent<Glitch>();
				glitch.scaredsound = false;	
		}

		/// <summary>
		/// Raises the mouse down event.
		/// </summary>
		public override void OnMouseDown ()
		{
				//if the game's loading, don't do anything.
				if (GameManager.loading) { return; }
				base.OnMouseExit ();
		
				// From state 2 on, every click glitches and then loads the house once the 0.3
				// second glitch has played.
				if (CreepyPastaStates.menustate >= 2)
				{
						glitch.GlitchEffect(0.3f,500f);
						Invoke("LoadCreepyPasta",0.3f);
				}
		}
		
		/// <summary>
		/// Im the lost.
		/// </summary>
		protected void ImLost()
		{
				gui.InitializeGUI ("crp_imlost", 3f, GUIManager.displayanimations.FADEINOUT);
				// The int overload of Random.Range excludes the maximum, so the delay is 4 or 5
				// seconds.
				Invoke("LoadCreepyPasta",Random.Range(4,6));
		}
		
		/// <summary>
		/// Called to load the third stage of the menu
		/// </summary>
		protected void LoadCreepyPasta()
		{
				//If this is the first time we've tried to load the CreepyPasta menu during this session, stop the _really_ obvious
				//loading screen in place after the first time.
				if (CreepyPastaStates.menustate == 1)
				{
						// The coroutine starts before the state moves to 2, so only the first load
						// from state 1 gets the fake-out.
						StartCoroutine(StopLoading());
						CreepyPastaStates.menustate++;	
				}
				
				loader.Load(CreepyPastaStates.lvl_house,LoadingScreen.loadScreens.BLACK,true,0.01f,0f);
		}
		
		/// <summary>
		/// Stops the loading.
		/// </summary>
		protected IEnumerator StopLoading()
		{
				while (true)
				{
						// Waits until the loading screen has almost fully faded in, then cancels
						// that load.
						if (loader.alphaFadeValue > 0.9f)
						{
								loader.loading = false;
								guicam.enabled = false;
								maincam.enabled = false;
								gui.Reset();
								// The int ranges exclude the maximum, so this waits 1 or 2
								// seconds, and then 4 or 5 below.
								yield return new WaitForSeconds(Random.Range(1,3));
								gui.InitializeGUI("crp_findyou",3f, GUIManager.displayanimations.FADEINOUT);
								yield return new WaitForSeconds(Random.Range(4,6));
								// menustate is already 2 here, so this load does not start
								// StopLoading again.
								LoadCreepyPasta();
								// Ends the while(true) loop so it stops polling once the real load
								// begins.
								StopAllCoroutines();
						}
							
						yield return null;
				}
		}
		
		protected void Startable()
		{
				startable = true;
		}
		
		/// <summary>
		/// Stage 1 of the CreepyPasta menu entries
		/// </summary>
		protected void One()
		{
				// Mutes all audio and blanks both cameras before the "lost" message.
				AudioListener.volume = 0f;
				maincam.enabled = false;
				guicam.enabled = false;
				// The delay is 2 or 3 seconds, because the int overload excludes the maximum.
				Invoke("ImLost",Random.Range(2,4));
		}
		
		protected void Two()
		{
				glitch.GlitchEffect(0.3f,500f);
				// Clicks within that second repeat the message instead of loading.
				Invoke("Startable",1f);
		}
		
		public void OnGUI()
		{
				// Checking the event type limits this to key presses, since OnGUI runs several
				// times per frame.
				if ((Event.current.type == EventType.KeyDown) && input_manager.MenuKeyDown())
				{
						glitch.GlitchEffect(0.3f,500f);
				}
		}
}
