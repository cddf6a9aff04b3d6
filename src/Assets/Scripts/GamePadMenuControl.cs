using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drives a menu from gamepad input, keeping one selected index that is used for both MenuOptions
/// and Options.
/// </summary>
public class GamePadMenuControl : MonoBehaviour
{
	//key assets we need to make this work
    public List<menu_base> MenuOptions;
    public List<menu_base> Tabs;
    public List<optionsmenu_base> Options;
    public bool onlyIfPaused;
    public bool onlyIfGameOver;
    public bool disableControls = false;
    public bool loopableMenu = true;
    
    //local
    protected  menu_manager MenuManager;
    /// <summary>
    /// 0 counts as "not chosen", so SetFirstMenuItem then moves it to the first enabled option.
    /// </summary>
    private int m_idx = 0;
    private List<menu_base> allOptions;
	private float framesWaited = 0f;

	// Functions :
    public virtual void OnEnable()
    {
        StartCoroutine(SetFirstMenuItem());
        framesWaited = 0.0f;
    }
	
	protected virtual void Update ()
	{
		// When Game.values is null, the pause and game-over gates are skipped entirely.
		if (Game.values != null && ((onlyIfPaused && !Game.controls.isPaused()) || (onlyIfGameOver && !Game.view.lost)))
		{
			return;	
		}
        //wait just a second
	    if(!JoystickExists())
	    {
	        // JoystickExists always returns true, so this branch never runs.
	        enabled = false;
	        return;
        }
		
        // Input is ignored for four frames after enabling and after each move, so one press moves
        // only once.
        if ((framesWaited < 4.0f))
        {
            framesWaited++;
            return;
        }   
	    
        //allow the side joysticks to be set up to trigger tabbing
	    if (input_manager.JoystickL()) JoyStickL ();
	    else if (input_manager.JoystickR()) JoyStickR ();
	    else if (input_manager.BackKeyDown ()) 
        {
            if(Debug.isDebugBuild) Debug.Log("Back Key Down");
            JoystickBack();
        }
	    else if (!disableControls)
        {
		    
		    if (input_manager.ForwardKeyDown()) 
            {
            if(Debug.isDebugBuild) Debug.Log("Forward Key Down");
				framesWaited = 0;
                ForwardKey ();
            }
            else if (input_manager.BackwardKeyDown ()) 
            {
            if(Debug.isDebugBuild) Debug.Log("Backwards Key Down");
				framesWaited = 0;
                BackwardKey ();
            }
            else if (input_manager.LeftKeyDown ()) 
            {
            if(Debug.isDebugBuild) Debug.Log("Left Key Down");
				framesWaited = 0;
                LeftKey ();
            }
            else if (input_manager.RightKeyDown ()) 
            {
            if(Debug.isDebugBuild) Debug.Log("Right Key Down");
				framesWaited = 0;
                RightKey ();
            }
            else if (input_manager.JoystickSelectDown ()) 
            {
            if(Debug.isDebugBuild) Debug.Log("Select Key Down");
                // Select does not reset the wait, unlike the direction keys.
                JoystickSelect();
            }
		}
	}
    
    //this will always prep us for the first menu item
    protected virtual IEnumerator SetFirstMenuItem()
    {
        //we need to wait for things taht may be in the process of enabling/disabling
        yield return null;
        // The full list is captured only once. Each re-enable rebuilds MenuOptions from it, so a
        // hidden item comes back once it is active again.
        if (allOptions == null) allOptions = new List<menu_base>(MenuOptions);
        MenuOptions = new List<menu_base>(allOptions);
        for (int i = 0; i < MenuOptions.Count; i++)
        {
            if (!MenuOptions[i].gameObject.activeSelf)
            {
                MenuOptions.RemoveAt(i);
                // Stepping back after RemoveAt re-checks the element that shifted into slot i.
                i--;
            }
        }

		//if we havent predefined a starting point we find the next.
		if(m_idx==0)
		{
			// If no option is enabled, m_idx ends at Count and the else branch below resets it to
			// 0.
			foreach (menu_base m in MenuOptions)
			{
				if(m.isEnabled) break;
				m_idx++;	
			}
		}

		//select the first option in the list

        if (JoystickExists() && MenuOptions.Count != 0 && m_idx < MenuOptions.Count && m_idx >= 0)
		{
            MenuOptions[m_idx].OnMouseOver();
		}
		//if were at the end of the list something must be wrong
		else
		{
			m_idx = 0;
		}

        if (GameObject.Find("Intro"))
        {
            MenuManager = GameObject.Find("Intro").GetComponent<menu_manager>();
        }
    }
    
    
    //find out if we have a joystick at all
    public static bool JoystickExists()
    {
        return true;
    }

    //overridable key functions
	protected virtual void ForwardKey()
	{
        // Forward moves to a lower index. From 0 it wraps to the last option only when
        // loopableMenu is set: with Count 4, 0 becomes 3.
        if (MenuOptions.Count == 0) return;

		//record the last selected index so we can disable it
		int idxlast = m_idx;

		//get next index
		if(m_idx<=0 && loopableMenu) m_idx = MenuOptions.Count-1;
		else if (m_idx>0) m_idx--;
		else return;

        //loop until ve fin an enabled option
		//prevent infinite loops
		int inf = 0;
        // inf caps the search at Count steps. If every option is disabled, it returns without
        // moving the highlight.
        while(!MenuOptions[m_idx].isEnabled)
		{
            inf++;
        	//get next index
			m_idx--;
			//its possible we have no paths enabled
			if(inf>=MenuOptions.Count) { return; }
			//loop it if were at the end of the list
			if(m_idx<0) m_idx = MenuOptions.Count-1;
		}

        //disable the last selected index if we are going as far as saying that isnt neccisary
		MenuOptions[idxlast].OnMouseExit();
        MenuOptions[m_idx].OnMouseOver();
	}
	
	protected virtual void BackwardKey()
	{
        if (MenuOptions.Count == 0) return;

		//record the last selected index so we can disable it
		int idxlast = m_idx;
		
		//get next index
		if(m_idx>=MenuOptions.Count-1 && loopableMenu) m_idx = 0;
		else if (m_idx<(MenuOptions.Count-1)) m_idx++;
		else return;
		
        //loop until ve fin an enabled option
		//prevent infinite loops
		int inf = 0;
        // Same search as ForwardKey, but toward higher indices, wrapping past the end to 0.
        while(!MenuOptions[m_idx].isEnabled)
		{
            inf++;
        	//get next index
			m_idx++;
			//its possible we have no paths enabled
			if(inf>=MenuOptions.Count) { return; }
			//loop it if were at the end of the list
			if(m_idx>MenuOptions.Count-1) m_idx = 0;
		}

		//disable the last selected index if we are going as far as saying that isnt neccisary
		MenuOptions[idxlast].OnMouseExit();
        MenuOptions[m_idx].OnMouseOver();
    }

    protected virtual void LeftKey()
    {
		// Options is indexed by m_idx, so it must line up with MenuOptions. With no Options, left
		// acts as ForwardKey.
		if(Options.Count == 0) { ForwardKey(); return; }
		Options[m_idx].dir = false;
		// reverse swaps the direction a left or right press sends.
		if(Options[m_idx].reverse) Options[m_idx].dir = true;
		Options[m_idx].OnMouseDown();
    }
    
    protected virtual void RightKey()
    {
		if(Options.Count == 0) { BackwardKey (); return; }
        Options[m_idx].dir = true;
		if (Options[m_idx].reverse) Options[m_idx].dir = false;
		Options[m_idx].OnMouseDown();
    }
    
    
    protected virtual void JoyStickL()
    {
        if (Tabs.Count == 0) return;
        
		// L presses the second tab when there are two or more, otherwise the first. R always
		// presses the first.
		if (Tabs.Count > 1) Tabs[1].OnMouseDown();
		else Tabs[0].OnMouseDown();
    }
    
    protected virtual void JoyStickR()
    {
        if (Tabs.Count == 0) return;
        
        Tabs[0].OnMouseDown();
    }
    
	protected virtual void JoystickSelect()
	{
		// Select acts only once a menu_manager was found on "Intro", or in loaded level 17.
		if (MenuManager!=null || Application.loadedLevel==17)
		{
            if (m_idx >= MenuOptions.Count || m_idx < 0) return;
            MenuOptions[m_idx].OnMouseDown ();
		}
    }

    protected virtual void JoystickBack()
    {
        if (MenuManager!=null)
		{
			MenuManager.SwitchMenu(menu_manager.menus.MAIN);
        }
    }

}
