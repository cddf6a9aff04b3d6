using UnityEngine;

/// <summary>
/// Stage stuff.
/// </summary>
public class crpmenu_stage : crp_base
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

				// Unlike its sibling entries, this ignores the menu state and always switches to
				// the stage menu.
				menuManager.SwitchMenu(menu_manager.menus.STAGE);
		}
}
