using UnityEngine;

/// <summary>
/// The "buy" menu entry in the main menu.
/// </summary>
public class menu_buy : menu_base
{	
		protected new void Awake()
		{
				base.Awake();
				// Checked in Awake, so full-version players never see the buy entry.
				if (LicenseManager.IsFullVersion())
				{
					gameObject.SetActive(false);
				}
		}

		/// <summary>
		/// Raises the mouse down event.
		/// </summary>
		public override void OnMouseDown ()
		{
				if (Application.isEditor) { return; }
		}
}
