/*
 * A developer console component whose public methods act as commands: they toggle cheats, lock or
 * unlock levels, reset saved data, move the player and load scenes. Many of them first check
 * debugEnabled through isEnabled. Whether debug is on is saved under the "debug" key, read back in
 * Awake and written by ToggleDebug. The God, Sprint and Stamina setters set cheat flags that
 * Update applies every frame, and Update only runs while the component itself is enabled. Output
 * goes through Print, which stays silent unless debug is on or the call forces it.
 */
using UnityEngine;
using System;

using Object = UnityEngine.Object;

public class DebugScript : BaseScript
{
    /// <summary>
    /// Static, so it is shared and read without an instance; MasterCheat, UnlockScrapbook and
    /// ResetScrapbook change it.
    /// </summary>
    public static bool unlockscrapbook = false;
    
    /// <summary>
    /// Cheat flags read each frame by Update; they change only through the God, Sprint and Stamina
    /// setters.
    /// </summary>
    private bool god = false, sprint = false, stamina = false;
    private bool started;
    
    public bool debugEnabled;
    
    /// <summary>
    /// Counts IamaLlama calls, and once it reaches 7 ToggleDebug refuses to run. It is held only in
    /// memory, never saved.
    /// </summary>
    private int llamai = 0;
    
    public static DebugScript DebugConsoleData = null;
	/// <summary>
	/// Finds or creates the DeveloperConsole object and its DebugScript on first use and caches it
	/// in DebugConsoleData; later calls return the cached instance.
	/// </summary>
	public static DebugScript DebugConsole
    {
        get
        {
            if(DebugConsoleData == null)
            {
                GameObject go = GameObject.Find("DeveloperConsole");
                if(go == null)
                {
                    go = new GameObject("DeveloperConsole");
                }
                DebugConsoleData = go.GetComponent<DebugScript>();
                if(DebugConsoleData == null)
                {
                    DebugConsoleData = go.AddComponent<DebugScript>();
                }
            }
            return DebugConsoleData;
        }
    }
    
    /// <summary>
    /// The assigned value is ignored: each assignment flips the flag when debug is on and leaves it
    /// unchanged otherwise, so God = true on a flag that is already true turns it off. Sprint and
    /// Stamina work the same way.
    /// </summary>
    public bool God
    {
        set
        {
            god = ToggleDebugOption(god, "God Mode: ");
        }
    }
    
    public bool Sprint
    {
        set
        {
            sprint = ToggleDebugOption(sprint, "Permanent Sprint: ");
        }
    }
    
    public bool Stamina
    {
        set
        {
            stamina = ToggleDebugOption(stamina, "Unlimited Stamina: ");
        }
    }
    
    /// <summary>
    /// The component's enabled state, and so whether Update runs, starts from the saved "debug"
    /// value; debugEnabled mirrors it for the isEnabled checks.
    /// </summary>
    void Awake()
    {
        enabled = IntToBool(SaveManager.GetInt("debug"));
        debugEnabled = enabled;
        base.Awake();
    }

	void Start()
	{

	}
    
    /// <summary>
    /// Returns the flipped option only when debug is enabled. When debug is off, isEnabled logs its
    /// hint, the unchanged value comes back, and the non-forced Print stays silent.
    /// </summary>
    private bool ToggleDebugOption(bool option, string message)
    {
        if(!isEnabled(true))
        {
            Print(message + option, false);
            return option;
        }
        else
        {
            Print(message + !option, false);
            return !option;
        }
    }
    
    public void SetGlobalMaximumLOD(int val)
    {
        Shader.globalMaximumLOD = val;
    }
    
    public void ToggleDebug()
    {
        // Once stateunlocked reaches 3, debug can still be switched off but not switched back on.
        if(CreepyPastaStates.stateunlocked >= 3 && !debugEnabled)
        {
            Print("Why would you want to do that?", true);
            return;
        }
        // After the seventh IamaLlama call, toggling is refused for as long as this instance keeps
        // its counter.
        if(llamai >= 7)
        {
            Print("Hahaha...who's a llama now?", true);
            return;
        }
        // Flips the component, mirrors the result into debugEnabled and persists it, so Awake
        // restores the same state on the next load. The non-forced messages print only if
        // debugEnabled is true at the moment each one is called.
        enabled = !enabled;
        Print(enabled);
        debugEnabled = enabled;
        Print(enabled);
        Print("Warning: When debug is enabled, userstats are disabled.");
        SaveManager.SetInt("debug", BoolToInt(debugEnabled));
    }
    
    public void MasterCheat()
    {
        if(!isEnabled(true))
        {
            return;
        }
        // Each setter ignores the value and flips its own flag, so all three cheats and the
        // scrapbook flag switch relative to their current values.
        Stamina = !stamina;
        Sprint = !sprint;
        God = !god;
        unlockscrapbook = !unlockscrapbook;
    }
    
    public void UnlockScenes()
    {
        if(!isEnabled(true))
        {
            return;
        }
        // Each level is keyed by its index as a string; 1 marks it unlocked and LockScenes writes
        // 0 under the same keys. The main menu is loaded afterwards.
        SaveManager.SetInt(GameManager.lvl_intro.ToString(), 1);
        SaveManager.SetInt(GameManager.lvl_forest.ToString(), 1);
        SaveManager.SetInt(GameManager.lvl_facility.ToString(), 1);
        SaveManager.SetInt(GameManager.lvl_kate.ToString(), 1);
        SaveManager.SetInt(GameManager.lvl_charlie.ToString(), 1);
        SaveManager.SetInt(GameManager.lvl_forest2.ToString(), 1);
        SaveManager.SetInt(GameManager.lvl_homestead.ToString(), 1);
        SaveManager.SetInt(GameManager.lvl_flashback.ToString(), 1);
        SaveManager.SetInt(GameManager.lvl_mountains.ToString(), 1);
        LoadScene(GameManager.lvl_mainMenu);
        Print("All Scenes Unlocked");
    }
    
    public void LockScenes()
    {
        if(!isEnabled(true))
        {
            return;
        }
        SaveManager.SetInt(GameManager.lvl_intro.ToString(), 0);
        SaveManager.SetInt(GameManager.lvl_forest.ToString(), 0);
        SaveManager.SetInt(GameManager.lvl_facility.ToString(), 0);
        SaveManager.SetInt(GameManager.lvl_kate.ToString(), 0);
        SaveManager.SetInt(GameManager.lvl_charlie.ToString(), 0);
        SaveManager.SetInt(GameManager.lvl_forest2.ToString(), 0);
        SaveManager.SetInt(GameManager.lvl_homestead.ToString(), 0);
        SaveManager.SetInt(GameManager.lvl_flashback.ToString(), 0);
        SaveManager.SetInt(GameManager.lvl_mountains.ToString(), 0);
        LoadScene(GameManager.lvl_mainMenu);
        Print("All Scenes Locked");
    }
    
    public void ResetPrefs()
    {
        bool authoriszed = false;
		if(!isEnabled(true))
        {
            return;
        }
        // The UserAuthorization entry survives DeleteAll only if it equals the CalculateMD5Hash
        // value of machine name, processor count and OS version; in that case it is written back
        // with the same value.
        if(SaveManager.GetString("UserAuthorization") == GameSecurity.CalculateMD5Hash(Environment.MachineName + Environment.ProcessorCount + Environment.OSVersion))
        {
            authoriszed = true;
        }
        SaveManager.DeleteAll();
        if(authoriszed)
        {
            SaveManager.SetString("UserAuthorization", GameSecurity.CalculateMD5Hash(Environment.MachineName + Environment.ProcessorCount + Environment.OSVersion));
        }
        GameManager.InitializePlayerPrefs(true);
        Print("Player Prefs Reset");
    }
    
    public void AddProgress()
    {
        // Adds one objective per call and stops at necessaryprogress: at 7 of 8 the player reaches
        // 8, and at 8 of 8 nothing changes. It does not check isEnabled.
        if(view.progress < view.necessaryprogress)
        {
            view.ProgressChange(view.progress + 1, 99);
        }
        Print("Player has achieved " + view.progress + " of " + view.necessaryprogress + "objectives.");
    }
    
    public void FullProgress()
    {
        // Jumps straight to necessaryprogress, whatever the current count.
        view.ProgressChange(view.necessaryprogress, 99);
        Print("Player has achieved " + view.progress + " of " + view.necessaryprogress + "objectives.");
    }

    public void LoadScene(int index = -1)
    {
        // The two haunted levels and any index above 14 are refused. The default of -1 passes this
        // check and then means reload the currently loaded level.
        if(index == GameManager.lvl_haunted || index == GameManager.lvl_hauntedMenu || index > 14) {
            Print("Doesn't exist...");
            return;
        }
        if(index < 0)
        {
            index = Application.loadedLevel;
        }
        Print("Loading level index: " + index);
        Load(index, LoadingScreen.loadScreens.DEFAULT, true, 0.01f, 0f, true, string.Empty);
    }

    public void Now()
    {
        Print(DateTime.Now);
    }
    
    /// <summary>
    /// Static, so it reports through the DebugConsole singleton. It flips the FramesPerSecond
    /// component on the Loader object, or reports that no Loader exists.
    /// </summary>
    public static void ShowFPS()
    {
        if(GameObject.Find("Loader"))
        {
            FramesPerSecond fps = GameObject.Find("Loader").GetComponent<FramesPerSecond>();
            fps.enabled = !fps.enabled;
            DebugConsole.Print("FPS Display: " + fps.enabled);
        } else {
            DebugConsole.Print("No FPS Component attached right now");
        }
    }
    
    /// <summary>
    /// Logs with a "Debug:" prefix only when debugEnabled is true or force is set; ToggleDebug's
    /// refusals use force so they always show.
    /// </summary>
    public void Print(object output, bool force = false)
    {
        if(!isEnabled(false) && !force)
        {
            return;
        }
        print("Debug:" + output);
    }
   
    /// <summary>
    /// Checks the saved debugEnabled flag, not the component's enabled state, and logs how to turn
    /// debug on when displayerr is true.
    /// </summary>
    private bool isEnabled(bool displayerr = true) {
        if (debugEnabled)
        {
            return true;
        }
        if (displayerr)
        {
            print("Debug is not enabled. Use \"toggledebug\" to initiate debug commands and logging.");
        }
        return false;
    }
    
    /// <summary>
    /// Runs only while the component is enabled, so cheats act only with debug on. Each frame they
    /// pin Sanity and Stamina at 100 and Scared at 20.
    /// </summary>
    void Update()
    {
		// There is nothing to apply to before a view exists.
		if (view == null)
		{
			return;
		}
		if (god)
        {
            view.Sanity = 100f;
        }
        if(sprint)
        {
            view.Scared = 20;
        }
        if(stamina)
        {
            view.Stamina = 100f;
        }
    }
    
    public void SavePlayerPosition()
    {
        if(!isEnabled(true))
        {
            return;
        }
        // The player is looked up by the object name FPS; without it nothing is saved.
        GameObject _FPSController = GameObject.Find("FPS");
        if(_FPSController == null)
        {
            return;
        }
        SaveManager.SetFloat("DEBUG_X", _FPSController.transform.position.x);
        SaveManager.SetFloat("DEBUG_Y", _FPSController.transform.position.y);
        SaveManager.SetFloat("DEBUG_Z", _FPSController.transform.position.z);
        Print("Saved");
    }
    
    public void RestorePlayerPosition()
    {
        if(!isEnabled(true))
        {
            return;
        }
        // Only the X key is checked; Y and Z are assumed to have been written alongside it by
        // SavePlayerPosition.
        if(SaveManager.HasKey("DEBUG_X"))
        {
            Vector3 _newPOS = new Vector3(SaveManager.GetFloat("DEBUG_X"), SaveManager.GetFloat("DEBUG_Y"),
                                          SaveManager.GetFloat("DEBUG_Z"));
            GameObject _FPSController = GameObject.Find("FPS");
            if(_FPSController == null)
            {
                return;
            }
            _FPSController.transform.position = _newPOS;
            Print("Loaded");
        }
    }
	
	public void UnlockScrapbook() {
	    if(!isEnabled(true))
        {
            return;
        }
		// Marks every GameObject under the Resources path Prefabs/Collectable as collected by
		// setting the key named after it to 1.
		foreach(Object collectible in Resources.LoadAll("Prefabs/Collectable", typeof(GameObject))) {
			SaveManager.SetInt(collectible.name, 1);
		}
        unlockscrapbook = true;
		// If a Scrapbook Menu object exists, its scrapbook_manager's Awake runs again after the
		// keys are written.
		if(GameObject.Find("Scrapbook Menu")) {
			GameObject.Find("Scrapbook Menu").GetComponent<scrapbook_manager>().Awake();
		}
        Print("Unlocked all Scrapbook items");
	}
	
	public void ResetScrapbook() {
	    if(!isEnabled(true))
        {
            return;
        }
	    unlockscrapbook = false;
	    Object[] collectibles = Resources.LoadAll("Prefabs/Collectable",typeof(GameObject));
		for (int i = 0; i < collectibles.Length; i++) {
			// Keys are the prefab names with any "(Clone)" text removed, each set to 0.
			SaveManager.SetInt(collectibles[i].name.Replace("(Clone)",string.Empty), 0);
		}
        Print("Reset the Scrapbook");
	}
	
	public void IamaLlama() {
		// Each call advances the counter, and calls past 7 only print "Hahahaha". Messages go
		// through non-forced Print, so they show only while debug is on.
		llamai++;
		switch(llamai) {
		case 1:
			Print("No you aren't.");
			break;
		case 2:
			Print("No you aren't, stop lying.");
			break;
		case 3:
			Print("Clearly you aren't you're typing 'iamallama' and that requires fingers.");
			break;
		case 4:
			Print("I'm going to make Slender's AI harder, just to spite you.");
			break;
		case 5:
			Print("Okay, maybe I won't this time, but next patch I definitely will.");
			break;
		case 6:
			Print("I'm going to laugh up here from the console the next time you die.");
			break;
		case 7:
			Print("I've had enough of this, good luck trying to enter your precious cheat codes.");
			// The counter is cleared first so that the llamai >= 7 guard in ToggleDebug lets this
			// switch-off through. It is then set back to 7, so every later ToggleDebug call is
			// refused.
			llamai = 0;
			if(debugEnabled)
				ToggleDebug();
			llamai = 7;
			break;
		default:
			Print("Hahahaha");
			break;
		}
	}
	
	public void ToggleVR() {
	    // Calls ToggleVR with -1 and reloads the current level; the printed state is read back
	    // from the saved VREnabled key.
	    GameManager.ToggleVR(-1);
	    LoadScene();
	    Print("VR set to: " + Game.IntToBool(SaveManager.GetInt("VREnabled")));
    }
	
	public void ShowStats() {
	}
	
	public void ResetStats() {
	}
    
}
