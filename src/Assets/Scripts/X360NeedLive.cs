/*
 * Shows or hides a set of menu objects along with a message. EnableOtherMenuItems turns on the
 * renderers of each optionsToDisable object and its direct children, clears disableControls on the
 * sibling GamePadMenuControl and hides msgOutput; DisableOtherMenuItems does the opposite. Start
 * runs the enable path, so the menu begins usable with the message hidden.
 */
using UnityEngine;
using System.Collections;

public class X360NeedLive : MonoBehaviour {

    public GameObject[] optionsToDisable;

    public TextMesh msgOutput;

    private System.Collections.Generic.List<menu_base> menuOptions;
    private System.Collections.Generic.List<optionsmenu_base> options;
    private GamePadMenuControl gpmc;
    
    public void Awake () 
    {
        // Null when this object has no GamePadMenuControl; both toggles check for that.
        gpmc = GetComponent<GamePadMenuControl>();    
    }
    
    public void OnEnable()
    {
    }

    public IEnumerator Start()
    {
        EnableOtherMenuItems ();
        
              
        if(Application.isEditor)
        {
            yield break;
        }
    }
    
    void DisableOtherMenuItems()
    {
		foreach (GameObject m in optionsToDisable)
		{
			if (m!=null)
			{
			    if(m.renderer!=null)
					m.renderer.enabled = false;

				// Only direct children are visited; deeper descendants keep their renderer state.
				foreach (Transform child in m.transform)
			    {
			        
					if(child.renderer!=null)
						child.renderer.enabled = false;
			    }
			}
		}
		
		if (gpmc!=null) 
		{
			gpmc.disableControls=true;
		}
		
		msgOutput.gameObject.SetActive(true);
    }
    
    
    void EnableOtherMenuItems()
    {
		foreach (GameObject m in optionsToDisable)
		{
			if (m!=null)
			{
			    if(m.renderer!=null)
					m.renderer.enabled = true;

				foreach (Transform child in m.transform)
			    {
			        
					if(child.renderer!=null)
						child.renderer.enabled = true;
			    }
			}
		}
		if (gpmc!=null) 
		{
			gpmc.disableControls=false;
			if (Debug.isDebugBuild) {
				Debug.Log("Re-Enabled Leaderboards.");
			}
		}
		
		msgOutput.gameObject.SetActive(false);
    }
    
}
