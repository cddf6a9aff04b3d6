using UnityEngine;
using System.Collections;

//Slender of the classic mode (Genesis, level 12): he comes once the first page is taken, and after the
//eighth page the final countdown (finaldelay, in physics steps) ends with him catching the player.
public class OriginalSlenderMan : SlenderMan
{
	public int finaldelay;

	private new void Start()
	{
		base.Start();
		willbeEnabled = true;
		StartCoroutine(Classic());
	}

	private IEnumerator Classic()
	{
		while(true)
		{
			yield return new WaitForFixedUpdate();

			if(controls.isPaused() || view.lost || view.caught)
				continue;

			if(!enabled && view.progress > 0 && finaldelay <= 0)
				isEnabled(true);

			if(finaldelay > 0)
			{
				finaldelay--;
				if(finaldelay <= 0)
					CatchPlayer();
			}
		}
	}

	private void CatchPlayer()
	{
		if(!enabled)
			isEnabled(true);

		transform.position = player.transform.position - player.transform.forward * 3;
		lookAtPlayer();
		ToggleRenderer(true);
		view.caught = true;
	}
}
