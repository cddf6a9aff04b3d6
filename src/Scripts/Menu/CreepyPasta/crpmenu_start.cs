using UnityEngine;

/// <summary>
/// Start or whatever
/// </summary>
public class crpmenu_start : crp_base
{
		/// <summary>
		/// Raises the mouse down event.
		/// </summary>
		public override void OnMouseDown ()
		{
				//if the game's loading, don't do anything.
				if (GameManager.loading) { return; }
				base.OnMouseDown ();
				base.OnMouseExit();
				
				switch (CreepyPastaStates.menustate)
				{
				case 0:
						One();
						break;
				case 1:
						// startable is not checked here, so state 1 glitches and loads at once.
						Two();
						LoadCreepyPasta();	
						break;
				}
		}
}
