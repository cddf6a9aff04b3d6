/*
 * Shows short in-world text messages on a fixed set of child TextMeshes, one per screen slot, and
 * fades them in and out with iTween. Awake caches each slot's mesh, transform, start position and
 * material, then calls Reset to make every slot transparent, default size and back at its start
 * position. InitializeGUI resets, then picks the text, slot, easing and target alpha from a
 * message key. It starts a named fade-in whose completion calls FadeComplete, which starts a
 * delayed fade-out that ends in DisplayComplete and clears the busy flag. Some keys also play a
 * sound, start LoadSecret, or schedule KillPlayer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUIManager : BaseScript {

    public float guiwidth = 300;
    public float guiheight = 50;
    /// <summary>
    /// Easing for both fades; InitializeGUI sets bounce by default and sine for the tinted notices.
    /// </summary>
    public iTween.EaseType fadetype;
	/// <summary>
	/// Stored so FadeComplete, which runs later from an iTween callback, knows whether to start the
	/// fade-out.
	/// </summary>
	public GUIManager.displayanimations displayanimation;
	/// <summary>
	/// Duration in seconds of each fade, in and out alike.
	/// </summary>
	public float animtime = 1f;
	/// <summary>
	/// Seconds the text holds at full fade-in before fading out; InitializeGUI overwrites it with
	/// pshowforseconds on every call.
	/// </summary>
	public float fadeoutdelay = 1f;
	/// <summary>
	/// Alpha the fade-in reaches: 1 by default and 0.5 for the progress and item notices.
	/// </summary>
	private float fadeto = 1f;
	private TextMesh lower_center;
	private TextMesh lower_center2;
	private TextMesh lower_left;
	private TextMesh lower_right;
	private TextMesh middle_center;
	private TextMesh middle_left;
	private TextMesh middle_right;
	private TextMesh upper_center;
	private TextMesh upper_left;
	private TextMesh upper_right;
	/// <summary>
	/// Start positions captured in Awake; Reset moves the slots back here after VR messages nudge
	/// them toward the center.
	/// </summary>
	private Vector3 lower_centerpos;
	private Vector3 lower_center2pos;
	private Vector3 lower_leftpos;
	private Vector3 lower_rightpos;
	private Vector3 middle_centerpos;
	private Vector3 middle_leftpos;
	private Vector3 middle_rightpos;
	private Vector3 upper_centerpos;
	private Vector3 upper_leftpos;
	private Vector3 upper_rightpos;
	/// <summary>
	/// Per-renderer materials whose alpha Reset sets to 0 and the fades raise.
	/// </summary>
	private Material lower_centermat;
	private Material lower_centermat2;
	private Material lower_leftmat;
	private Material lower_rightmat;
	private Material middle_centermat;
	private Material middle_leftmat;
	private Material middle_rightmat;
	private Material upper_centermat;
	private Material upper_leftmat;
	private Material upper_rightmat;
	private Transform lower_centertransform;
	private Transform lower_center2transform;
	private Transform lower_lefttransform;
	private Transform lower_righttransform;
	private Transform middle_centertransform;
	private Transform middle_lefttransform;
	private Transform middle_righttransform;
	private Transform upper_centertransform;
	private Transform upper_lefttransform;
	private Transform upper_righttransform;
	/// <summary>
	/// Slot whose GameObject the fades act on; InitializeGUI defaults it to lower_center before the
	/// switch.
	/// </summary>
	private GameObject currentTarget;
	/// <summary>
	/// Set from the start of a message until DisplayComplete runs at the end of the fade-out.
	/// </summary>
	private bool busy = false;

	/// <summary>
	/// Child names must match these strings exactly, since FindChild returning null makes the
	/// GetComponent call throw. Reset runs last because it reads the cached materials and
	/// positions.
	/// </summary>
	void Awake () {
		base.Awake ();
		CameraManager.ToggleCamera (this.camera, true);
	    lower_center2 = transform.FindChild ("lower_center_2").GetComponent<TextMesh> ();
		lower_center = transform.FindChild ("lower_center").GetComponent<TextMesh> ();
		lower_left = transform.FindChild ("lower_left").GetComponent<TextMesh> ();
		lower_right = transform.FindChild ("lower_right").GetComponent<TextMesh> ();
		middle_center = transform.FindChild ("middle_center").GetComponent<TextMesh> ();
		middle_left = transform.FindChild ("middle_left").GetComponent<TextMesh> ();
		middle_right = transform.FindChild ("middle_right").GetComponent<TextMesh> ();
		upper_center = transform.FindChild ("upper_center").GetComponent<TextMesh> ();
		upper_left = transform.FindChild ("upper_left").GetComponent<TextMesh> ();
		upper_right = transform.FindChild ("upper_right").GetComponent<TextMesh> ();
		
		lower_center2transform = lower_center2.transform; 
		lower_centertransform = lower_center.transform; 
		lower_lefttransform = lower_left.transform; 
		lower_righttransform = lower_right.transform; 
		middle_centertransform = middle_center.transform; 
		middle_lefttransform = middle_left.transform; 
		middle_righttransform = middle_right.transform; 
		upper_centertransform = upper_center.transform; 
		upper_lefttransform = upper_left.transform; 
		upper_righttransform = upper_right.transform; 
		
		lower_center2pos = lower_center2.transform.position;
		lower_centerpos = lower_centertransform.position;
		lower_leftpos = lower_lefttransform.position;
		lower_rightpos = lower_righttransform.position;
		middle_centerpos = middle_centertransform.position;
		middle_leftpos = middle_lefttransform.position;
		middle_rightpos = middle_righttransform.position;
		upper_centerpos = upper_centertransform.position;
		upper_leftpos = upper_lefttransform.position;
		upper_rightpos = upper_righttransform.position;
		
		// Reading renderer.material gives each renderer its own material instance, so fading one
		// slot leaves the others untouched.
		lower_centermat2 = lower_center2.renderer.material; 
		lower_centermat = lower_center.renderer.material; 
		lower_leftmat = lower_left.renderer.material; 
		lower_rightmat = lower_right.renderer.material; 
		middle_centermat = middle_center.renderer.material; 
		middle_leftmat = middle_left.renderer.material; 
		middle_rightmat = middle_right.renderer.material; 
		upper_centermat = upper_center.renderer.material; 
		upper_leftmat = upper_left.renderer.material; 
		upper_rightmat = upper_right.renderer.material; 

	    this.Reset();
	}

	/// <summary>
	/// pdisplay selects text and slot, pshowforseconds becomes the hold before fade-out, and
	/// pdisplayanimation decides whether the fade chain runs.
	/// </summary>
	public void InitializeGUI(string pdisplay, float pshowforseconds = 3f, GUIManager.displayanimations pdisplayanimation = GUIManager.displayanimations.NONE, int priority = 1)
	{ 
	   // With the default priority of 1 this never returns, so a new message cuts off the current
	   // one; only priority 0 or below is dropped while busy.
	   if (this.busy && priority < 1) {
	       return;
	   }

	   // Reset stops both named tweens and hides every slot, so any earlier message vanishes at
	   // once.
	   this.Reset();

	   busy = true;

	   this.fadeoutdelay = pshowforseconds;
	   this.displayanimation = pdisplayanimation;

		currentTarget = lower_center.gameObject;
		this.fadetype = iTween.EaseType.easeInOutBounce;
		this.fadeto = 1f;

		switch (pdisplay)
		{
		// The text depends on the loaded scene index; for indices other than 2, 3 or 4,
		// lower_center keeps whatever text it had.
		case "lost":
			
			switch(Application.loadedLevel)
			{
			case 2:
				// charFix spells 0 as the letter O; with progress 3 and necessaryprogress 8 this
				// reads 3 of 8 Pages.
				lower_center.text = "" + charFix(view.progress) + " of " + view.necessaryprogress + " Pages";
				break;
			case 3:
				lower_center.text = "" + charFix(view.progress) + " of " + view.necessaryprogress + " Generators Activated";
				break;
			case 4:
				lower_center.text = "" + charFix(view.progress) + " of " + view.necessaryprogress + " Signal Fires Lit";
				break;
			}
			
			break;
		case "fire":
			lower_center.text = "" + charFix(view.progress) + " of " + view.necessaryprogress + " Signal Fires Lit";
			break;
		case "page":
			lower_center.text = "" + charFix(view.progress) + " of " + view.necessaryprogress + " Pages Collected";
			break;
		case "switch":
			lower_center.text = "" + charFix(view.progress) + " of " + view.necessaryprogress + " Generators Activated";
			break;
		case "window":
			// Acts only when progress exceeds the goal, clamping it back to necessaryprogress;
			// otherwise the method returns before any fade starts.
			if (view.progress > view.necessaryprogress) {
				view.progress = view.necessaryprogress;
				lower_center.text = "There's no point, HE's already inside";}
			else { return;}
			break;
		case "door":
			if (view.progress > view.necessaryprogress) {
				view.progress = view.necessaryprogress;
				lower_center.text = "There's no point, HE's already inside";
			}
			else { return;}
			break;
		case "key":
			lower_center.text = "Picked up a key";
			break;
		case "gatekey":
			lower_center.text = "Picked up a gate key";
			break;
		case "windowshut":
			lower_center.text = "The window is closed";
			break;
		case "doorshut":
			lower_center.text = "The door is closed";
			break;
		case "doorbarricaded":
			lower_center.text = "This door appears to be locked";
			break;
		case "doorlocked":
			lower_center.text = "This door needs a key";
			break;
		case "doorunlocked":
			lower_center.text = "Unlocked the door";
			break;
		case "elevatorwarn":
			lower_center.text = "The elevator is unpowered.";
			break;
		case "noflashlight":
			lower_center.text = "You don't have a flashlight";
			break;
		case "flashlightdead":
			lower_center.text = "Your flashlight is dead";
			break;
		case "flashlightnotworthit":
			lower_center.text = "Your flashlight won't do you any good here";
			break;
		
		case "intropage":
			lower_center.text = "Collect all 8 Pages";
			break;
		case "escape":
            lower_center.text = "Not even a bug in this game will save you from me";
		    break;
		// In VR the slot moves a quarter of the way toward upper_center and grows to size 1.3. For
		// example, x 4 moving toward x 0 lands at x 3. Reset moves it back on the next message.
		case "credits1":
		    if (GameManager.VREnabled())
		    {
		        upper_right.transform.position = Vector3.Lerp(upper_right.transform.position, upper_center.transform.position, 0.25f);
		        upper_right.characterSize = 1.3f;
		    }
		    upper_right.text = "Harbor Lane Games \n Proudly Present";
		    // The target switches to the slot actually written, so the fade acts on it instead of
		    // lower_center.
		    currentTarget = upper_right.gameObject;
		    break;
		// Same VR nudge as credits1, but lower slots move toward lower_center.
		case "credits2":
		    
		    if (GameManager.VREnabled())
		    {
                lower_left.transform.position = Vector3.Lerp(lower_left.transform.position, lower_center.transform.position, 0.25f);
                lower_left.characterSize = 1.3f;
		    }
            
		    lower_left.text = "In Association with \n Quiet Hill Media";
            currentTarget = lower_left.gameObject;
		    break;
		case "credits3":
                
            if (GameManager.VREnabled())
            {
                upper_left.transform.position = Vector3.Lerp(upper_left.transform.position, upper_center.transform.position, 0.25f);
                upper_left.characterSize = 1.3f;
            }
                
            upper_left.text = "Sam Porter \n Dana Reyes";
            currentTarget = upper_left.gameObject;
            break;
		case "credits4":
                
            if (GameManager.VREnabled())
            {
                upper_right.transform.position = Vector3.Lerp(upper_right.transform.position, upper_center.transform.position, 0.25f);
                upper_right.characterSize = 1.3f;
            }
                
            upper_right.text = "Chris Doe \n Pat Lane \n Robin Gray";
            currentTarget = upper_right.gameObject;
            break;
		
		case "credits5":
                
            if (GameManager.VREnabled())
            {
                upper_left.transform.position = Vector3.Lerp(upper_left.transform.position, upper_center.transform.position, 0.25f);
                upper_left.characterSize = 1.3f;
            }
                
            upper_left.text = "Lee Park \n Jordan Quill \n Casey Stone";
            currentTarget = upper_left.gameObject;
            break;
            
		case "credits6":
                
            if (GameManager.VREnabled())
            {
                lower_left.transform.position = Vector3.Lerp(lower_left.transform.position, lower_center.transform.position, 0.25f);
                lower_left.characterSize = 1.3f;
            }
                
            lower_left.text = "Alex Moor \n Jamie Fox \n Taylor Brook";
            currentTarget = lower_left.gameObject;
            break;
		// Smaller text with a bluish tint and alpha 0, so the sine fade starts from invisible and
		// stops at half opacity.
		case "progress":
		    upper_center.text = "Progress saved in the scene selection menu.";
		    upper_center.characterSize = 0.65f;
		    upper_center.gameObject.renderer.material.color = new Color(1 * 0.745f, 1 * 0.858f, 1 * 0.976f, 0);
            currentTarget = upper_center.gameObject;
		    fadetype = iTween.EaseType.easeInOutSine;
		    fadeto = 0.5f;
		    break;
		case "item":
            upper_center.text = "Item added to your scrapbook. \n It can be viewed at a later time from the main menu.";
            upper_center.characterSize = 0.65f;
            upper_center.gameObject.renderer.material.color = new Color(1 * 0.745f, 1 * 0.858f, 1 * 0.976f, 0);
		    currentTarget = upper_center.gameObject;
            fadetype = iTween.EaseType.easeInOutSine;
            fadeto = 0.5f;
		    break;
		// Plays the POI sound and counts toward LoadSecret without allowing a load; POI_charlie is
		// the key that passes load true.
		case "POI_swingset":
		    audioEngine.POI.Play();
            lower_center.text = "I remember playing on this swingset with Kate when we were kids.";
            lower_center.characterSize = 0.75f;
            lower_center.gameObject.renderer.material.color = new Color(1 * 0.745f, 1 * 0.858f, 1 * 0.976f, 0);
            currentTarget = lower_center.gameObject;
            fadetype = iTween.EaseType.easeInOutSine;
             StartCoroutine(LoadSecret());
		    break;
		case "POI_slide":
            audioEngine.POI.Play();
            upper_center.text = "That was fun. I should probably find Kate.";
            upper_center.characterSize = 0.75f;
            upper_center.gameObject.renderer.material.color = new Color(1 * 0.745f, 1 * 0.858f, 1 * 0.976f, 0);
            currentTarget = upper_center.gameObject;
            fadetype = iTween.EaseType.easeInOutSine;
		    break;
		case "POI_charlie":
            audioEngine.POI.Play();
            upper_center.text = "I should keep an eye out...";
            upper_center.characterSize = 0.75f;
            upper_center.gameObject.renderer.material.color = new Color(1 * 0.745f, 1 * 0.858f, 1 * 0.976f, 0);
            currentTarget = upper_center.gameObject;
            fadetype = iTween.EaseType.easeInOutSine;
            // Passing true lets this call load the menu once the shared counter reaches 3 or more.
            StartCoroutine(LoadSecret(true));
		    break;
		case "POI_piano":
            lower_center.text = "This sounds familiar";
            lower_center.characterSize = 0.75f;
            lower_center.gameObject.renderer.material.color = new Color(1 * 0.745f, 1 * 0.858f, 1 * 0.976f, 0);
            currentTarget = lower_center.gameObject;
            fadetype = iTween.EaseType.easeInOutSine;
		    StartCoroutine(LoadSecret());
		    break;
		case "majorobjective":
		    // Text is read from ObjectiveManager at call time, so it reflects the current
		    // objective.
		    upper_center.text = ObjectiveManager.GetObjectiveText();
		    currentTarget = upper_center.gameObject;
            fadetype = iTween.EaseType.easeInOutSine;
		    break;
		case "minorobjective":
		    // An empty objective leaves the slot blank rather than showing the CURRENT GOAL
		    // heading alone.
		    if (ObjectiveManager.GetObjectiveText() != string.Empty)
		    {
                upper_left.text = "CURRENT GOAL \n" + ObjectiveManager.GetObjectiveText();
		    }
		    else
		    {
		        upper_left.text = string.Empty;
		    }
            upper_left.characterSize = 0.65f;
            // VR replaces the 0.65 size set just above with 1.3.
            if (GameManager.VREnabled())
            {
                upper_left.characterSize = 1.3f;
            }
		    upper_left.gameObject.renderer.material.color = new Color(1 * 0.845f, 1 * 0.858f, 1 * 0.976f, 0);
		    currentTarget = upper_left.gameObject;
            fadetype = iTween.EaseType.easeInOutSine;
		    break;
		case "gascanistermissing":
		    lower_center.text = "You must first pickup a gas canister";
		    break;
		case "gascanisterpickup":
		    lower_center.text = "Gas canister added to inventory";
		    break;
		case "gascanremove":
		    lower_center.text = "Gas canister removed from your inventory";
		    break;
		case "deadphone":
		    lower_center.text = "The phone line appears to be dead";
		    break;
		case "instructdoor":
		    lower_center.text = "Left click hold and drag doors open/closed";
		    break;
		case "camera":
		    lower_center.text = "The camera is badly damaged but capable of playing audio";
		    break;
		case "focus":
		    // Shown only the first time, because ObjectiveManager's flag makes later calls return
		    // before any fade.
		    if (!ObjectiveManager.focusInstruct)
		    {
		        ObjectiveManager.focusInstruct = true;
                lower_center.text = "Hold 'Right Click' to focus your flashlight and blind your foe";
                lower_center.text = "Hold the ZR button to focus your flashlight and blind your foe";
		    }
		    else
		    {
		        return;
		    }
		    break;
            
        case "BadAuth":
		    lower_center.text = "This build has not been authorized. Please start the game and enter your key.\n Unleashing Slender Attack Dog...";
            lower_center.characterSize = 0.75f;
            lower_center.gameObject.renderer.material.color = new Color(1 * 0.745f, 1 * 0.858f, 1 * 0.976f, 0);
            currentTarget = lower_center.gameObject;
            fadetype = iTween.EaseType.easeInOutSine;
		    // Invoke calls KillPlayer by name after 5 seconds, so the method name must stay
		    // KillPlayer.
		    Invoke("KillPlayer", 5f);
		    break;



        case "crp_imlost":
		    lower_center.text = "I'm lost, can you find me?";
		    break;
        case "crp_game":
		    lower_center.text = "I like you, I want to play a game.";
	        break;
        case "crp_thisway":
		    lower_center.text = "I like it this way.";
		    break;
        case "crp_onlyyou":
		    lower_center.text = "I only need you.";
		    break;
        case "crp_alone":
		    lower_center.text = "I'm alone.";
		    break;
        case "crp_dontleave":
		    lower_center.text = "Don't leave me.";
		    break;
        case "crp_notyet":
		    lower_center.text = "You're not allowed to die yet.";
		    break;
        case "crp_found":
		    lower_center.text = "I found you.";
		    break;
        case "crp_dead":
		    lower_center.text = "You are dead.";
		    break;
        case "crp_findyou":
		    lower_center.text = "I will find you instead.";
		    break;
        case "plans":
		    lower_center.text = "I have plans for you, Kate.";
		    break;
        case "needtape":
		    lower_center.text = "The VCR needs a tape to play.";
		    break;
        case "homesteadtape":
		    lower_center.text = "Picked up a tape labelled \"Matheson Farm\"";
		    break;
        case "katetape":
		    lower_center.text = "Picked up an oddly labelled tape.";
		    break;
        case "twotapes":
		    lower_center.text = "You need to play the tape you picked up first.";
		    break;
        case "generatoroutoffuel":
		    lower_center.text = "The generator is out of fuel.";
		    break;
		case "toy":
		    lower_center.text = "Took a child's toy.";
		    break;
		case "gatelocked":
		    lower_center.text = "The gate appears to be locked.";
		    break;
		case "runtutorial":
		     lower_center.text = "Hold 'Shift' to run";
             lower_center.text = "Hold the ZL button to run";
		    break;
		case "selecttutorial":
             lower_center.text = "'Left Click' to interact with highlighted objects";
             lower_center.text = "Press the A button to interact with highlighted objects";
		    break;

        default:
            break;


		}
	   // The fade chain runs only for FADEIN and FADEINOUT with a target. NONE and FADEOUT show
	   // the slot at once in solid white, so FadeComplete and DisplayComplete are never reached.
	   if (pdisplayanimation != GUIManager.displayanimations.NONE && pdisplayanimation != GUIManager.displayanimations.FADEOUT && currentTarget != null) {
	       
		    // Named fadein so Reset can stop it; on completion iTween calls FadeComplete on this
		    // GameObject.
		    iTween.FadeTo(currentTarget,
				iTween.Hash("name", "fadein",
			                "alpha", fadeto,
							"time", this.animtime, 
							"easetype", fadetype,
		                    "oncomplete", "FadeComplete",
                            "oncompletetarget", gameObject)); 

		}
		else
		{
		    currentTarget.renderer.material.color = Color.white;
		}
	}

	/// <summary>
	/// Starts the fade-out to alpha 0 after fadeoutdelay. With a 3 second delay and an animtime of
	/// 1, the text is gone about 4 seconds after the fade-in ends.
	/// </summary>
	public void FadeComplete()
	{
		if (displayanimation != GUIManager.displayanimations.NONE && displayanimation != GUIManager.displayanimations.FADEOUT && currentTarget != null)
		{
			iTween.FadeTo(currentTarget,
				iTween.Hash("name", "fadeout",
							"alpha", 0,
							"time", this.animtime, 
							"delay", this.fadeoutdelay, 
							"easetype", fadetype,
							"oncomplete", "DisplayComplete",
							"oncompletetarget", gameObject));
		}
	}

	/// <summary>
	/// Reached only through the fade-out callback, which ends the chain.
	/// </summary>
	public void DisplayComplete()
	{
		busy = false;
	}

	/// <summary>
	/// Tweens stop before colors are set, so a running fade cannot raise the alpha again after the
	/// reset.
	/// </summary>
	public void Reset()
	{
		Color start = new Color(1,1,1,0);
	    iTween.StopByName("fadeout");
        iTween.StopByName("fadein");
		lower_centermat2.color = start;
		lower_center2.characterSize = 1f;
		lower_centermat.color = start;
		lower_center.characterSize = 1f;
		lower_leftmat.color = start;
		lower_left.characterSize = 1f;
		lower_rightmat.color = start;
		lower_right.characterSize = 1f;
		middle_centermat.color = start;
		middle_center.characterSize = 1f;
		middle_leftmat.color = start;
		middle_left.characterSize = 1f;
		middle_rightmat.color = start;
		middle_right.characterSize = 1f;
		upper_centermat.color = start;
		upper_center.characterSize = 1f;
		upper_leftmat.color = start;
		upper_left.characterSize = 1f;
		upper_rightmat.color = start;
		upper_right.characterSize = 1f;
		lower_centertransform.position = lower_centerpos;
		lower_lefttransform.position = lower_leftpos;
		lower_righttransform.position = lower_rightpos;
		middle_centertransform.position = middle_centerpos;
		middle_lefttransform.position = middle_leftpos;
		middle_righttransform.position = middle_rightpos;
		upper_centertransform.position = upper_centerpos;
		upper_lefttransform.position = upper_leftpos;
		upper_righttransform.position = upper_rightpos;
	}

    /// <summary>
    /// Target of the delayed Invoke from the BadAuth message.
    /// </summary>
    private void KillPlayer()
    {
        endgame.PlayerLost(true, 9999);
    }

	/// <summary>
	/// 0 becomes the letter O, 1 stays 1, and any other value becomes its decimal digits, for
	/// example 7 gives 7.
	/// </summary>
	private string charFix(int i)
	{
		if (i == 0) {
			return "O";
		}
        if (i == 1)
        {
			return "1";
        }

        return "" + i;
    }

    /// <summary>
    /// Does nothing unless LicenseManager reports the full version. Otherwise each call adds one to
    /// the shared counter. A call with load true that leaves the counter at 3 or more loads the
    /// menu level. For example, swingset, piano, then charlie gives 1, 2, 3 and loads.
    /// </summary>
    IEnumerator LoadSecret(bool load = false)
    {
        if (!LicenseManager.IsFullVersion())
        {
            yield break;
        }

        CreepyPastaStates.stateunlocked++;
        if (CreepyPastaStates.stateunlocked >= 3 && load)
        {
            if (DebugScript.DebugConsole.debugEnabled)
            {
                DebugScript.DebugConsole.ToggleDebug();
            }
            // The 0.5 second wait matches the glitch length, so the effect plays before the level
            // load.
            this.glitch.GlitchEffect(0.5f);
            yield return new WaitForSeconds(0.5f);
            this.Load(CreepyPastaStates.lvl_menu, LoadingScreen.loadScreens.BLACK, true, 0.01f, 0f, true, string.Empty);

        }
    }

	/// <summary>
	/// FADEIN and FADEINOUT both run the full fade-in, hold and fade-out chain, while NONE and
	/// FADEOUT show the text instantly.
	/// </summary>
	public enum displayanimations{
        FADEIN,		
		FADEOUT,    
		FADEINOUT,  
		NONE
	}
}
