/*
 * Deactivates itself in Awake when LicenseManager reports the full version.
 */
using UnityEngine;

public class pausemenu_buy : pausemenu_base
{
	private void Awake()
	{
		base.Awake();
		if (LicenseManager.IsFullVersion())
		{
			gameObject.SetActive(false);
		}
	}
	
	public override void OnMouseDown()
	{
		if (Application.isEditor)
			return;
	}
}
