/*
 * Shows a collected page full-screen, or on a VR theatre screen, when it is clicked, and freezes
 * the player's look and movement while it is open. StartDisplay sets the shared state (triggered,
 * readyb, startTime, direction) and enables the component. Update then drives the fade value that
 * OnGUI uses as alpha, and closes the page on crouch or mouse input once ready is set. StopDisplay
 * restores the controls, records the page in the save and checks the collection achievements. When
 * the fade-out reaches zero, Update disables the component and re-arms StartDisplay.
 */
using UnityEngine;

public class interaction_player_readable : interaction_player_object {	
		
	/// <summary>
	/// Highest page number checked by the collection count in StopDisplay; slots cb_00 through
	/// cb_50 are scanned, 51 in all.
	/// </summary>
	public const int collectables = 50;	
	
	private GameObject scrapbookmenu_go;
	private scrapbook_manager scrapBook;
	private scrapbook_manager scrapBook2;
	private GameObject ovrtheatre;
	private GameObject movietheatre;
	
	public Vector3 scrapbookScale = new Vector3(16f, 16f, 16f);
	public Vector3 scrapbookRotation = new Vector3(270f, 0f, 0f);
	public Vector3 scrapbookPosition = new Vector3(0f, 0f, 0f);
	public Vector3 scrapbookPositionMenu = new Vector3(0f, 0f, 0f);	
	public Texture2D readingMaterial;
	protected bool triggered = false;
	protected Texture2D texture;
	private float startTime;
	private bool ready = false;
	private float fadeTime = 0.25f;
	private float fadeTo;
	private bool highlighted = false;
	private bool direction = true;
	
	/// <summary>
	/// Gate for StartDisplay: cleared when a display starts and set again only by Update once the
	/// fade-out reaches zero, so a page cannot reopen mid-fade.
	/// </summary>
	private bool readyb = true;
		
	
	void Awake()
	{
		base.Awake();
		scrapbookmenu_go = GameObject.Find("Scrapbook Menu");
	}
	
	void Start () 
	{		
		base.Start();		
		if(transform.parent != null)
		{
			scrapBook = transform.parent.gameObject.GetComponent<scrapbook_manager>();
		}
		if(scrapbookmenu_go != null)
		{
			scrapBook2 = scrapbookmenu_go.GetComponent<scrapbook_manager>();
		}
		else
		{
			scrapBook2 = FindObjectOfType<scrapbook_manager>();
		}
		
		// Theatre objects come from the parent scrapbook first, then the menu scrapbook, then the
		// Game globals if neither supplied one.
		if(scrapBook!=null)
		{
			ovrtheatre = scrapBook.ovrtheatre;
			movietheatre = scrapBook.movietheatre;
		}
		else if(scrapBook2!=null)
		{
			ovrtheatre = scrapBook2.ovrtheatre;
			movietheatre = scrapBook2.movietheatre;
		}
		
		if(ovrtheatre == null && Game.values!=null)
		{
			ovrtheatre = Game.OVRTheatre;
			movietheatre = Game.MovieTheatre;			
		}
		
		texture = TextureBuilder.CreateBlackTexture();
		
		bHighlightable = true;
		cHighlightColor = cStoryColor;
				
		// Disabled until StartDisplay, so Update and OnGUI do not run and nothing is drawn while
		// the page is idle.
		enabled = false;	
	
		_ObjectClicked = new ObjectClickedEvent(OnObjectClicked);
	}

	private void OnDisable()
	{
		fadeTo = 0.0f;
	}
	
	public void OnMouseDown()
	{
		if(!triggered)
		{
			// Direct mouse clicks only open the page while the scrapbook menu is showing; in play,
			// opening goes through OnObjectClicked, registered in Start.
			if(scrapbookmenu_go != null && scrapbookmenu_go.activeInHierarchy)
			{
				StartDisplay();
			}
		}
	}
	
	void OnMouseOver()
	{
		if(!highlighted)
		{	
			if(scrapbookmenu_go != null && scrapbookmenu_go.activeInHierarchy)
			{
				highlighted = true;
				renderer.material.SetColor("_Color", new Color (1, 1, 1, 1));
			}
		}
	}
	
	void OnMouseExit()
	{
		if(highlighted)
		{
			if(scrapbookmenu_go != null && scrapbookmenu_go.activeInHierarchy)
			{
				highlighted = false;
				renderer.material.SetColor("_Color", new Color (0.2f, 0.2f, 0.2f, 1f));
			}
		}
	}
	
	protected void OnObjectClicked( bool pbClicked )
	{
		if (pbClicked)
		{
			if(!triggered)
			{
				if(gameObject.name == "cb_18")
				{
					AchievementManager.SetAchievement("ILLTAKEIT_ACHIEVEMENT_1", true);
				}
				StartDisplay();										
			}
		}		
	}	
	
	public virtual void StartDisplay()
	{
		if(readyb)
		{					
			if(GameManager.VREnabled())
			{		
				ovrtheatre.SetActive(true);
				movietheatre.renderer.material.SetTexture("_MainTex", readingMaterial);
			}
			
			if(Debug.isDebugBuild)
				Debug.Log ("Displaying");
			
			if(controls != null)
			{					
				// Outside the scrapbook menu the picked-up page is moved 500 units down from where
				// it was found.
				if(scrapbookmenu_go == null || !scrapbookmenu_go.activeInHierarchy)
				{									
					transform.position = transform.position - new Vector3(0, 500, 0);					
				}
					
				audioEngine.pagePickup.Play( 1, null, string.Empty, 500f, false );				
				
				// Player input is frozen while reading; StopDisplay restores each of these three
				// settings.
				controls.pauseable = false;
				camscript.MouseSensitivity = Vector2.zero;
				mover.enabled = false;
			}
			else if(scrapBook!=null)
			{
				scrapBook.audio.PlayOneShot((AudioClip)scrapBook.disp[Random.Range(0, scrapBook.disp.Length)]);
			}
			
			startTime = Time.realtimeSinceStartup;
			fadeTo = 0.01f;
			direction = true;
			triggered = true;
			enabled = true;
			ready = false;
			
			readyb = false;
		}
	}
	
	public virtual void StopDisplay()
	{
		if(triggered)
		{
			if(GameManager.VREnabled())
			{			
				ovrtheatre.SetActive(false);
			}
			
			if(Debug.isDebugBuild)
				Debug.Log ("Stopped Displaying");			
			
			if(controls != null)
			{							
				// Only the first close of each page, keyed by the object's name, updates the save
				// and checks achievements.
				if(SaveManager.GetInt(gameObject.name) == 0)
				{
					SaveManager.SetInt(gameObject.name, 1);
					
					int collected = 0;
					string pagename;
					// Counts the unbroken run of saved pages from cb_00 upward and stops at the
					// first missing one; slot 13 is counted without a lookup. Example: cb_00
					// through cb_12 saved gives 13, plus slot 13 makes 14, enough for the first
					// collector achievement; the second needs at least 50 of the 51 slots.
					for(int i = 0; i < collectables+1; i++)
					{
						if(i == 13)
						{
							collected++;
						}
						else
						{
							pagename = i.ToString();
							if(i < 10)
								pagename = "0"+i;							
						
							if(SaveManager.GetInt("cb_"+pagename) == 0)
							{
								break;
							}
							collected++;
						}
					}
					if(collected >= 14)
						AchievementManager.SetAchievement("COLLECTOR_ACHIEVEMENT_1", true);
					
					if(collected >= collectables)
						AchievementManager.SetAchievement("COLLECTOR_ACHIEVEMENT_2", true);
					
					Invoke("Save", 0.1f);
				}
				
				// Sensitivity is reloaded from the save and clamped to 1..10, because StartDisplay
				// set it to zero.
				float mouseSense = Mathf.Clamp(SaveManager.GetFloat("MouseSensitivity"), 1f, 10f);
				camscript.MouseSensitivity = new Vector2(mouseSense, mouseSense);
				controls.pauseable = true;
				mover.enabled = true;
			}
			else if(scrapBook!=null)
			{
				scrapBook.audio.PlayOneShot((AudioClip)scrapBook.disp[Random.Range(0, scrapBook.disp.Length)]);
			}
			
			startTime = Time.realtimeSinceStartup;
			direction = false;
			triggered = false;
			
		}
	}
	
	protected void Update () 
	{		
		if(input_manager.Crouch() || input_manager.LeftMouseDown() || input_manager.RightMouseDown())
		{			
			// ready becomes true 0.1s after the last start, so input in that window does not close
			// the page straight away.
			if(ready)
			{				
				StopDisplay();
			}			
		}
		
		// fadeTo is the GUI alpha: the fade-in runs from 0.1 to 1 over fadeTime (0.25s), and the
		// fade-out from 1 to 0 over the same time; e.g. 0.125s into a fade-out gives 0.5.
		if(direction)
		{
			fadeTo = Mathf.Lerp(0.1f, 1f, (Time.realtimeSinceStartup - startTime) / fadeTime);
		}
		else
		{
			fadeTo = Mathf.Lerp(1f, 0f, (Time.realtimeSinceStartup - startTime) / fadeTime);
		}
			
		if(Time.realtimeSinceStartup - startTime > 0.1f)
		{
			ready = true;
		}
		
		// Only the fade-out can reach zero, since the fade-in starts at 0.1; this ends the display
		// and lets StartDisplay run again.
		if(fadeTo <= 0f)
		{
			readyb = true;
			enabled = false;
		}
	}
	
	protected void OnGUI () {
		
		// The menu key closes the page from the GUI event pass, under the same ready rule as
		// Update.
		if(Event.current.type == EventType.KeyDown &&input_manager.MenuKeyDown() && ready)
		{
			StopDisplay();
		}		
		
		GUI.color = new Color (1.0f, 1.0f, 1.0f, fadeTo);
				
		// In VR the page is shown on the theatre screen set up in StartDisplay, so the flat
		// overlay is skipped; otherwise a black full-screen backdrop is drawn under the page,
		// which is scaled to fit.
		if(!GameManager.VREnabled())
		{			
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture, ScaleMode.StretchToFill);		
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), readingMaterial, ScaleMode.ScaleToFit);
		}
		
	}
	
	protected void Save()
	{
		AutoSave.Save();
	}
}
