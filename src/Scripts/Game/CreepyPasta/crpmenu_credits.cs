using UnityEngine;

/// <summary>
/// Credits stuff.
/// </summary>
public class crpmenu_credits : crp_base
{
		/// <summary>
		/// Start this instance.
		/// </summary>
		private new void Start()
		{
				base.Start();
				// From menu state 2 on, this entry hides itself and only the remaining entries can
				// be clicked.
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
		
				// In state 0 a click starts the blackout sequence. In state 1 it shows a message
				// and arms the entry a second later, or it loads the house if already armed.
				switch (CreepyPastaStates.menustate)
				{
				case 0:
						One();
						break;
				case 1:
						//If the game's not applicable yet, say nothing happens.
						if (!startable)
						{
								renderer.material.SetTextureOffset ("_MainTex",new Vector2(0f,0.7f));
							gui.InitializeGUI("crp_alone",3f,GUIManager.displayanimations.FADEINOUT);
							Two();						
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
