/*
 * Switches the scene's fog, lighting and sky tweens and retunes the field AI when the player
 * clicks two kinds of interactive objects. Start finds every interaction_player_object and
 * subscribes ChangeEnv to canister objects and ChangeEnv2 to gate-key objects through their
 * _ObjectClicked event. Each handler copies the ending values of a source camera_effects_tween
 * into cellarRegion's starting values, enables another tween, and writes new rest time and range
 * values into charlieFieldAI and Game.view. Game.view, Game.ambiance and Game.glitch are statics
 * that Game.Awake fills, so both handlers need that to have run first.
 */
using UnityEngine;

public class ChangeEnvironment : MonoBehaviour
{

	/// <summary>
	/// Start overwrites this with whatever FindObjectOfType returns, so a value assigned in the
	/// Inspector does not survive.
	/// </summary>
	public CharlieFieldAI charlieFieldAI;
	public camera_effects_tween siloTweenToActivate;
	public camera_effects_tween cellarRegion;
	public camera_effects_tween fieldTweenToActivate;
	public GameObject lenseFlareToDeactivate;
	/// <summary>
	/// In each Range pair, x goes to Game.view.minrange and y to Game.view.maxrange. Each RestTime
	/// pair is assigned whole to charlieFieldAI.restTime. ChangeEnv applies the GasCan pairs and
	/// ChangeEnv2 applies the Key pairs.
	/// </summary>
	public Vector2 fieldAiPostGasCanRestTime;
	public Vector2 fieldAiPostGasCanRangeToPlayer;
	public Vector2 fieldAiPostKeyRestTime;
	public Vector2 fieldAiPostKeyRangeToPlayer;

	/// <summary>
	/// Set at runtime by ChangeEnv to the camera_effects_tween on this same GameObject.
	/// </summary>
	[HideInInspector]
	public camera_effects_tween newSettings;
	
	//bool
	private bool activated1;
	/// <summary>
	/// activated1 latches ChangeEnv and activated2 latches ChangeEnv2, so each runs at most once.
	/// Neither handler checks the other's flag. Whichever runs later overwrites cellarRegion's
	/// starting values, the AI rest time and the view range.
	/// </summary>
	private bool activated2;
	
	// Use this for initialization
	void Start ()
	{
		// Takes the first CharlieFieldAI found. If the scene has none, the handlers throw when
		// they assign restTime.
		charlieFieldAI = (CharlieFieldAI)FindObjectOfType (typeof(CharlieFieldAI));
		interaction_player_object[] interactions = FindObjectsOfType (typeof(interaction_player_object)) as interaction_player_object[];
		
		foreach (interaction_player_object interaction in interactions) {			
			// An exact type comparison, so subclasses of the canister or gate-key types are not
			// subscribed.
			if (interaction.GetType () == typeof(interaction_player_canister)) {
				interaction._ObjectClicked += new interaction_player_object.ObjectClickedEvent (ChangeEnv);
			}
		}

		foreach (interaction_player_object interaction in interactions) {			
			if (interaction.GetType () == typeof(interaction_player_gatekey)) {
				interaction._ObjectClicked += new interaction_player_object.ObjectClickedEvent (ChangeEnv2);
			}
		}
	}
	
	/// <summary>
	/// The default of true lets code call this directly, without a click event, and still have it
	/// apply.
	/// </summary>
	public void ChangeEnv (bool clicked = true)
	{
		if (!clicked)
			return;
		
		if (activated1)
			return;
		
		activated1 = true;
		
		// Needs a camera_effects_tween on this GameObject. Its ending values are used below as the
		// cellar's new start point.
		newSettings = GetComponent<camera_effects_tween> ();
		newSettings.currentDistance = -1;
		
		// Both the starting and ending fog colors are set to the same value, so the cellar fog
		// color stays fixed at this object's end color. The other properties only get new starting
		// values.
		cellarRegion.startingFogColor = newSettings.endingFogColor;
		cellarRegion.endingFogColor = newSettings.endingFogColor;
		cellarRegion.startingDensity = newSettings.endingDensity;
		cellarRegion.startingDistanceNear = newSettings.endingDistanceNear;
		cellarRegion.startingDistanceFar = newSettings.endingDistanceFar;
		cellarRegion.startingDesaturation = newSettings.endingDesaturation;
		cellarRegion.startingLight = newSettings.endingLight;
		cellarRegion.startingLightColor = newSettings.endingLightColor;
		cellarRegion.startingshaftIntensity = newSettings.endingshaftIntensity;
		cellarRegion.startingshaftColor = newSettings.endingShaftColor;
		cellarRegion.startingGlowIntensity = newSettings.endingGlowIntensity;
		cellarRegion.startingGlowColor = newSettings.endingGlowColor;
		cellarRegion.startingAmbientLightColor = newSettings.endingAmbientLightColor;
		cellarRegion.startingSkyboxColor = newSettings.endingSkyboxColor;
		cellarRegion.startingBlendedColor3Amount = newSettings.blendedColor3Amount;
		
		// These flags are turned on only here. ChangeEnv2 copies values but leaves the blend flags
		// and startingBlend as they are.
		cellarRegion.blendedDesaturate = true;
		cellarRegion.blendedLight = true;
		cellarRegion.blendedLightColor = true;
		cellarRegion.blendedGlow = true;
		cellarRegion.blendedShafts = true;
		cellarRegion.blendedFog = true;
		cellarRegion.blendedAmbientLight = true;
		cellarRegion.blendedShaftColor = true;
		
		// A starting blend of 1 uses the copied starting values at full weight.
		cellarRegion.startingBlend = 1f;
		
		fieldTweenToActivate.enabled = true;
		
		// Throws if lenseFlareToDeactivate is unassigned, which would happen after the tweens were
		// already changed.
		lenseFlareToDeactivate.SetActive (false);

		charlieFieldAI.restTime = fieldAiPostGasCanRestTime;
		Game.view.minrange = fieldAiPostGasCanRangeToPlayer.x;
		Game.view.maxrange = fieldAiPostGasCanRangeToPlayer.y;
	}
	
	public void ChangeEnv2 (bool clicked = true)
	{
		if (!clicked)
			return;
		
		if (activated2)
			return;
		
		activated2 = true;
		
		// Same copying as ChangeEnv but sourced from the silo tween. It also copies the SSAO
		// range, which ChangeEnv does not.
		cellarRegion.startingFogColor = siloTweenToActivate.endingFogColor;
		cellarRegion.endingFogColor = siloTweenToActivate.endingFogColor;
		cellarRegion.startingDensity = siloTweenToActivate.endingDensity;
		cellarRegion.startingDistanceNear = siloTweenToActivate.endingDistanceNear;
		cellarRegion.startingDistanceFar = siloTweenToActivate.endingDistanceFar;
		cellarRegion.startingDesaturation = siloTweenToActivate.endingDesaturation;
		cellarRegion.startingLight = siloTweenToActivate.endingLight;
		cellarRegion.startingLightColor = siloTweenToActivate.endingLightColor;
		cellarRegion.startingshaftIntensity = siloTweenToActivate.endingshaftIntensity;
		cellarRegion.startingshaftColor = siloTweenToActivate.endingShaftColor;
		cellarRegion.startingGlowIntensity = siloTweenToActivate.endingGlowIntensity;
		cellarRegion.startingGlowColor = siloTweenToActivate.endingGlowColor;
		cellarRegion.startingAmbientLightColor = siloTweenToActivate.endingAmbientLightColor;
		cellarRegion.startingSSAORange = siloTweenToActivate.endingSSAORange;
		cellarRegion.startingSkyboxColor = siloTweenToActivate.endingSkyboxColor;
		cellarRegion.startingBlendedColor3Amount = siloTweenToActivate.blendedColor3Amount;

		// Enabled only after its ending values have been read into cellarRegion.
		siloTweenToActivate.enabled = true;

		// The field tween's fog color now starts and ends at the silo color. Its far distance
		// starts at the silo value but ends at a fixed 50, so the field fog far distance moves
		// toward 50 whatever the silo uses.
		fieldTweenToActivate.endingFogColor = siloTweenToActivate.endingFogColor;
		fieldTweenToActivate.endingDistanceFar = 50;
		fieldTweenToActivate.endingDistanceNear = siloTweenToActivate.endingDistanceNear;

		fieldTweenToActivate.startingFogColor = siloTweenToActivate.endingFogColor;
		fieldTweenToActivate.startingDistanceFar = siloTweenToActivate.endingDistanceFar;
		fieldTweenToActivate.startingDistanceNear = siloTweenToActivate.endingDistanceNear;
		
		// These global switches are set only by this handler. ChangeEnv does not touch them.
		Game.ambiance.daytime = false;
		Game.glitch.visuals = true;
		Game.glitch.sound = true;
		
		charlieFieldAI.restTime = fieldAiPostKeyRestTime;
		Game.view.minrange = fieldAiPostKeyRangeToPlayer.x;
		Game.view.maxrange = fieldAiPostKeyRangeToPlayer.y;
	}
}
