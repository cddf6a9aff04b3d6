using UnityEngine;

public class interaction_player_control : BaseScript
{
	public LayerMask mask;
	
	private RaycastHit rcStoredRayCastHit;
	
	public float fInteractionRange = 5.0f;
	
	private void Update()
	{
		if(!view.lost)
		{
			// Each frame the last hit is un-highlighted before the new raycast. On a miss, the
			// stored hit is kept and un-highlighted again every frame.
			useEvent(rcStoredRayCastHit, false);
			
			RaycastHit prcHit = new RaycastHit();
			
			if(Physics.Raycast(cam.transform.position,cam.transform.forward, out prcHit, fInteractionRange, mask))
			{
				rcStoredRayCastHit = prcHit;
				useEvent(rcStoredRayCastHit, true);
			}
		}
	}

	/// <summary>
	/// Highlights the object if it has interaction_player_object on it,
	/// If the user left clicks while an object is highlighted, interaction_player_object.PlayerClicked() will be called.
	/// </summary>
	/// <param name="prcHit">Raycast hit mask</param>
	/// <param name="bCtrl">Enable control for object</param>
	private void useEvent(RaycastHit prcHit, bool bCtrl)
	{
		// A default RaycastHit has no transform, so the first frames before any hit return here.
		if(prcHit.transform == null)
			return;
		
		interaction_player_object ipo = prcHit.transform.GetComponent<interaction_player_object>();
		
		if(ipo == null)
			return;

		ipo.Highlight(bCtrl);
		// A click only counts on the object under the ray this frame.
		if(input_manager.LeftMouseDown() && bCtrl) {
			ipo.PlayerClicked();
		}
	}
}
