using UnityEngine;

/// <summary>
/// Options.
/// </summary>
public class crpmenu_options : crp_base
{
		/// <summary>
		/// Start this instance.
		/// </summary>
		private new void Start()
		{
				base.Start();
				if (CreepyPastaStates.menustate >= 2)
				{
						gameObject.SetActive(false);
				}
		}

		/// <summary>
		/// Raises the mouse down event.
		/// </summary>
		public override void OnMouseDown ()
		{
				base.OnMouseDown ();
		
				// State 0 starts the blackout. State 1 shows a message once, then loads the house
				// on a click at least a second later.
				switch (CreepyPastaStates.menustate)
				{
				case 0:
						One();
						break;
				case 1:
						//If the game's not applicable yet, say nothing happens.
						if (!startable)
						{
							renderer.material.SetTextureOffset ("_MainTex",new Vector2(0.26f,0.7f));
							gui.InitializeGUI("crp_thisway",3f,GUIManager.displayanimations.FADEINOUT);
			
							//Show we're being fucking creepy
							glitch.GlitchEffect(0.3f,500f);
			
							// Same as Two(): until this fires, further clicks only repeat the
							// message.
							Invoke ("Startable",1f);
						}
						//If the game's applicable yet, do the start menu thing.
						else
						{
								LoadCreepyPasta();
						}
						break;
				}
		}
}
