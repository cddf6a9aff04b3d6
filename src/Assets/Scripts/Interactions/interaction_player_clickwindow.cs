/*
 * A sliding window that the player clicks to move along local Y between fMinClosed and fMinClosed
 * + fMaxOpen. The move is an iTween tween named by a per-instance GUID. Each click plays one sound
 * and heads for the end the window is farther from, and iTween calls the open, closed and
 * per-frame hooks by name so subclasses can react. Its highlight check also picks the colour and
 * refuses highlight on a surface named with "Terrain" unless bSpecial is set.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class interaction_player_clickwindow : interaction_player_object
{
	/// <summary>
	/// Travel distance above fMinClosed, not an absolute height. The open position is fMinClosed +
	/// fMaxOpen.
	/// </summary>
	public float fMaxOpen = 1.93f;
	public float fMinClosed;
	
	public bool bSpecial; // Special screen effects
	public bool bObjective; //Allows instant subscription to events and other effects which must only be called once
	
	[System.NonSerialized]
	public string closedSoundID = string.Empty;
	
	protected void Start()
	{
		base.Start();
		// A unique GUID string keeps this window's tween name distinct from every other window.
		closedSoundID = System.Guid.NewGuid().ToString();
	}
	
	public override void PlayerClicked()
	{
		if(!isHighlightable())
			return;
		
		audioEngine.openclosewindow.Play(1.0f, gameObject);
		// True when the window is nearer the closed end, so it rises. For example, with min 0, max
		// 1.93 and y 0.2, 0.2 is less than 1.73, so it moves to 1.93.
		if(isCloserToBeingOpen())
			iTween.MoveTo(gameObject,iTween.Hash("name", closedSoundID,
			                                     "y",fMinClosed + fMaxOpen,
			                                     "islocal",true,
			                                     "time",2,
			                                     "easetype",iTween.EaseType.easeOutQuint,
			                                     "oncomplete", "OnOpen",
			                                     "onupdate", "UpdateWindowOpening"));
		else
			iTween.MoveTo(gameObject,iTween.Hash("name", closedSoundID,
			                                     "y",fMinClosed,
			                                     "islocal",true,
			                                     "time",2,
			                                     "easetype",iTween.EaseType.easeOutQuint,
			                                     "oncomplete", "OnClosed",
			                                     "onupdate", "UpdateWindowClosing"));
	}
	
	protected virtual void OnClosed() { }
	
	protected virtual void OnOpen() { }
	
	protected virtual void UpdateWindowClosing() { }
	
	protected virtual void UpdateWindowOpening() { }
	
	public bool isCloserToBeingOpen()
	{
		return Mathf.Abs(transform.localPosition.y - fMinClosed) < Mathf.Abs(transform.localPosition.y - (fMinClosed + fMaxOpen));
	}
	
	public bool isClosed()
	{
		// Exact float equality, so a position a fraction off the end reads as not closed.
		if(transform.localPosition.y == fMinClosed)
			return true;
		return false;
	}
	
	public bool isFullyOpen()
	{
		// Also exact equality against fMinClosed + fMaxOpen.
		if(transform.localPosition.y == fMinClosed + fMaxOpen)
			return true;
		return false;
	}

	/// <summary>
	/// Check if it's highlightable.
	/// </summary>
	/// <returns><c>true</c> if this instance is highlightable; otherwise, <c>false</c>.</returns>
	public override bool isHighlightable()
	{
		// When bHighlightable is false, the colour is left unchanged and the result is false.
		if(bHighlightable)
		{
			if(bObjective)
				cHighlightColor = cObjectiveColor;
			else
				cHighlightColor = cInteractableColor;
			// With no surface under the controller, highlighting is allowed.
			if(controller.surface == null)
				return true;
			// Any surface whose name lacks "Terrain" allows highlighting. On terrain, only
			// bSpecial windows pass.
			if(controller.surface.name.IndexOf("Terrain") == -1)
				return true;
			if(bSpecial)
				return true;
		}
		return false;
	}
}
