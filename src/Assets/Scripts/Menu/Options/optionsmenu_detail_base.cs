/*
 * Replaces the default options with a four-level ULTRA to LOW list after base setup.
 */
using UnityEngine;

public class optionsmenu_detail_base : optionsmenu_base
{
	protected void Start()
	{
		base.Start ();
		options = new string[] {"ULTRA","HIGH","MEDIUM","LOW"};
	}
}
