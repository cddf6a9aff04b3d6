/*
 * Produces a time-warp sickness effect. While enabled, it keeps tweening a value between 0.5 and 1
 * that drives Time.timeScale, the screen desaturation and several audio volumes. RepeateUpdateTime
 * picks each new target and starts an iTween named TimeWarp, which calls UpdateTime on every step.
 * Destroy() eases the value back to 1 and then removes the component through DestroyThis.
 * UpdateTime removes it at once if the view reports lost.
 */
using UnityEngine;
using System.Collections;

public class PlayWithTime : MonoBehaviour 
{
	float fromval;
	float toval;
	void OnEnable()
	{
		if ( Game.glitch.desaturation == null )
		{
			if ( Debug.isDebugBuild )
			{
				Debug.LogWarning( "Desaturation Effect Missing. Unable to Warp Time." );
			}
			return;
		}

		Game.glitch.desaturation.enabled = true;

		Game.audioEngine.sickness.Play( 0, Game.player, string.Empty, 500, false );

		StartCoroutine( RepeateUpdateTime() );
	}

	IEnumerator RepeateUpdateTime()
	{
		while( true )
		{
			// fromval is 0 only on the first pass. Later passes start from the previous target, so
			// the tweens chain together without jumps.
			if ( fromval == 0 )
			{
				fromval = Random.Range( 0.5f, 1 );
			}

			toval	= Random.Range( 0.5f, 1 );
			
			yield return new WaitForSeconds( Random.Range( 0.2f, 1 ) );

			// No new tween starts while the controls report a pause, unless a global popup or a
			// freeze is active.
			if ( Game.controls.isPaused() && !GlobalMessagePopup.isActive && !FreezeManager.isFrozen )
			{
				continue;
			}
			
			iTween.StopByName( "TimeWarp" );
			
			// ignoretimescale keeps the tween running at real speed even though it changes
			// Time.timeScale itself.
			iTween.ValueTo( gameObject, iTween.Hash( "name", "TimeWarp", "from", fromval, "to", toval, "time", Random.Range( 0.5f, 1 ), "onupdate", "UpdateTime", "ignoretimescale", true ) );
			
			fromval 	= toval;
		}
	}

	void UpdateTime( float i )
	{
		if ( Game.view.lost )
		{
			StopAllCoroutines();
			
			iTween.StopByName( "TimeWarp" );
			
			Destroy( this );
			
			return;
		}
		
		// Maps the 0.5 to 1 tween range onto 0 to 1. For example, i = 0.75 gives lerp 0.5, so
		// desaturation and sickness volume are 0.5 and the lights volume is 0.5.
		float lerp = ( i - 0.5f ) * 2;

		Game.glitch.desaturation.desaturateAmount = 1 - lerp;
		
		Game.audioEngine.sickness.Volume( 1 - lerp );
		Game.audioEngine.Lights.Volume( lerp * 1 );
		Game.audioEngine.WorldInteractions.Volume( lerp * 0.5f );
		Game.audioEngine.Ambiance.Volume( lerp * 0.5f );
		Game.audioEngine.FoleySystem.Volume( lerp * 0.6f );

		// Time scale follows the tween in every level except the mountains level.
		if ( Application.loadedLevel != GameManager.lvl_mountains )
		{
			Time.timeScale = i;
		}
	}
	
	/// <summary>
	/// Takes no parameters, so it does not clash with Object.Destroy(Object), which the other
	/// methods call. It ends the effect by tweening back to 1.
	/// </summary>
	public void Destroy()
	{
		StopAllCoroutines();
		
		iTween.StopByName( "TimeWarp" );
		
		iTween.ValueTo( gameObject, iTween.Hash( "name", "TimeWarp", "from", fromval, "to", 1, "time", Random.Range( 0.5f, 1 ), "onupdate", "UpdateTime", "ignoretimescale", true, "oncomplete", "DestroyThis" ) );
	}
	
	/// <summary>
	/// Runs when the final tween completes. By then UpdateTime has set timeScale back to 1 in
	/// levels other than the mountains.
	/// </summary>
	void DestroyThis()
	{
		if ( Game.glitch.desaturation != null )
			Game.glitch.desaturation.enabled = false;
		
		Game.audioEngine.sickness.Stop( string.Empty );
		
		Destroy( this );
	}
}
