using UnityEngine;

/// <summary>
/// The "switch user" menu entry in the main menu.
/// </summary>
public class menu_switchUser : menu_base
{
		protected new void Awake()
		{
				// Deactivated before base.Awake runs, so this entry is always hidden.
				gameObject.SetActive(false);
				base.Awake();
		}
		
		/// <summary>
		/// Raises the mouse down event.
		/// </summary>
		public override void OnMouseDown ()
		{
				if (Application.isEditor) { return; }
		}
}
