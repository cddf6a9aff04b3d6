using UnityEngine;

/// <summary>
/// The base class on which all menu options are based.
/// </summary>
public class menu_base : MonoBehaviour
{	
		/// <summary>
		/// Determines if the mouse is over the menu entry or not.
		/// </summary>
		protected bool hovered;
		
		/// <summary>
		/// The mouseovertex is the texture of the menu entry when the mouse pointer is on the menu entry.
		/// </summary>
		protected Texture2D mouseovertex;
		
		/// <summary>
		/// The mouseexittex is the texture of the menu entry when the mouse's pointer is NOT on the menu entry.
		/// </summary>
		protected Texture2D mouseexittex;
		
		//Holds loading screen
		protected LoadingScreen loader;
		
		/// <summary>
		/// Called when the game first starts, and grabs some values that are necessary for future use.
		/// </summary>
		protected void Awake()
		{
				// Only the hover texture is loaded here; the normal texture is taken from the
				// material in Start.
				mouseovertex = Resources.Load ("Textures/Menu/titlemenuover") as Texture2D;
				// menuManager stays null in scenes without an "Intro" object.
				if (GameObject.Find("Intro")) {
						menuManager = GameObject.Find("Intro").GetComponent<menu_manager>();
				}
		}

		protected void Start ()
		{
				// Requires a scene object named "Loader" that has a LoadingScreen; without it this
				// line throws.
				loader = GameObject.Find ("Loader").GetComponent<LoadingScreen> ();
				//This grabs the default material of the menu entry when it's created.
				mouseexittex = (Texture2D)renderer.material.mainTexture;
				// Idle entries are drawn at 0.8 alpha and hovered ones at full alpha. OnMouseExit
				// restores both the 0.8 alpha and the texture captured here.
				renderer.material.color = new Color (1f, 1f, 1f,0.8f);
		}
	
		/// <summary>
		/// Called when the mouse is over the menu entry.
		/// </summary>
		public virtual void OnMouseOver ()
		{
				//Unity introduced a bug where OnMouseEnter no longer works, so this has to be worked around using a bool to determine whether
				//the mouse has been over this entry or not. And ONLY change the texture if so.
				if (!hovered) {
					renderer.material.mainTexture = mouseovertex;
					renderer.material.color = new Color (1f, 1f, 1f,1f);
					hovered = true;
		
				}
		}
	
		/// <summary>
		/// Called when the mouse is no longer over the menu entry.
		/// </summary>
		public virtual void OnMouseExit ()
		{
				//Same bug as OnMouseOver. -- either that or unity's gotten smarter than I realized, but just to make sure we don't have
				//to do any stupid caching of textures, we're gonna use it anyway.
				if (hovered) {
						renderer.material.mainTexture = mouseexittex;
						renderer.material.color = new Color (1f, 1f, 1f,0.8f);
						hovered = false;
		
				}
		}
	
		/// <summary>
		/// Called when the mouse clicks on the menu entry for any reason, but it has to most likely be overridden for the menu entry to function.
		/// </summary>
		public virtual void OnMouseDown ()
		{
		}
		
		/// <summary>
		/// Determines if a click's been done
		/// </summary>
		protected bool clicked = true;
		
		/// <summary>
		/// Determines if the entry is selected or not.
		/// </summary>
		[HideInInspector] public bool isEnabled = true;
		
		/// <summary>
		/// Reference to the menu manager.
		/// </summary>
		[HideInInspector] public menu_manager menuManager;
}
