using UnityEngine;

/// <summary>
/// Exit thing.
/// </summary>
public class crpmenu_exit : crp_base
{

		/// <summary>
		/// Awake this instance.
		/// </summary>
		public void Awake()
		{
				base.Awake ();
				// From menu state 2 onward, the entry shows another part of its texture sheet, at
				// offset 0.8.
				if (CreepyPastaStates.menustate >= 2)
				{
					renderer.material.SetTextureOffset ("_MainTex",new Vector2(0f,0.8f));
					return;
				}
		}

		/// <summary>
		/// Raises the mouse down event.
		/// </summary>
		public override void OnMouseDown ()
		{
			//if the game's loading, don't do anything.
			if (GameManager.loading) { return; }

			if (CreepyPastaStates.menustate >= 2)
			{
				// From state 2, a click loads the start level. The rest of the method still runs
				// after this.
				loader.Load(GameManager.lvl_start,LoadingScreen.loadScreens.DEFAULT,true,0.01f,0f);	
			}

			base.OnMouseDown ();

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
							gui.InitializeGUI("crp_dontleave",3f,GUIManager.displayanimations.FADEINOUT);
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
