/*
 * Menu entry that deactivates its own object on Start; a click only restores the unhovered look.
 */
using UnityEngine;

public class menu_achievements : menu_base
{
		[SerializeField]
		public Transform[] pushDown;
		protected new void Start ()
		{

				base.Start ();
				gameObject.SetActive (false);
		}

		public override void OnMouseDown ()
		{
				base.OnMouseExit ();
		}
}
