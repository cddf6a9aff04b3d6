/*
 * Builds the mountain scene's sounds once, in Awake. After the shared base setup, each field gets
 * a ClipContainer made from every asset in one Resources folder. Each container is bound to an
 * inherited output such as Player, NonPlayer, Lights, Music or Stingers.
 */
using UnityEngine;

public class MountainsAudio : IntroFlashbackSharedAudio
{
	/// <summary>
	/// Unity calls this Awake rather than the base one, so the base setup only happens through the
	/// explicit call below.
	/// </summary>
	private void Awake()
	{
		// Kept first so that the base class's Awake has run before the containers below read
		// inherited fields such as Player and Lights.
		base.Awake();
		//sfx
		dropcam = new ClipContainer(Resources.LoadAll("Sounds/Camera/popandrop"), FoleySystem, 1, new Vector2(0, 0), false, false, false, 128, false);
		// In every call here the third flag, the 128 and the last flag are the same; only the
		// folder, output, count, Vector2 and first two flags vary from line to line.
		cameraon = new ClipContainer(Resources.LoadAll("Sounds/Camera/on"), Player, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
		// Resources.LoadAll returns an empty array, not null, when the folder holds no assets, so
		// a missing folder still yields a container.
		jarringknock = new ClipContainer(Resources.LoadAll("Sounds/World/Jarring/Knock"), JarringEffects, 2, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
		creaking = new ClipContainer(Resources.LoadAll("Sounds/World/House/creaking"), Player, 1, new Vector2(0, 0), true, false, false, 128, false);
		// earthQuake and treecollapse go out on Lights rather than Player, as does girlScream
		// further down.
		earthQuake = new ClipContainer(Resources.LoadAll("Sounds/World/Earthquake"), Lights, 1, new Vector2(0, 0), false, false, false, 128, false);
		treecollapse = new ClipContainer(Resources.LoadAll("Sounds/World/Trees/Collapse"), Lights, 3, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
		fireEffect = new ClipContainer(Resources.LoadAll("Sounds/Player/Effects/Burn"), Player, 2, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
		death = new ClipContainer(Resources.LoadAll("Sounds/Player/Death"), Player, 1, new Vector2(0, 0), false, false, false, 128, false);
		gasp = new ClipContainer(Resources.LoadAll("Sounds/Player/Scared/Gasp"), Player, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
		//fire
		ambientfire = new ClipContainer(Resources.LoadAll("Sounds/Ambiance/Mountains/fire"), Ambiance, 1, new Vector2(0, 0), true, true, false, 128, false);
		//kate and the chaser
		girlScream = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Girl/scream"), Lights, 2, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
		girlCry = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Girl/cry"), NonPlayer, 1, new Vector2(0, 0), true, false, false, 128, false);
		bodydrag = new ClipContainer(Resources.LoadAll("Sounds/Foley/BodyDrag"), NonPlayer, 2, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
		chaserscream = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Chaser/Scream"), NonPlayer, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
		chaserpunch = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Chaser/Punch"), NonPlayer, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
		chasercaught = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Chaser/Caught"), NonPlayer, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
		wrestle = new ClipContainer(Resources.LoadAll("Sounds/Foley/Wrestle"), FoleySystem, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
		//foley
		npfootstepsRunTile = new ClipContainer(Resources.LoadAll("Sounds/Foley/Footsteps/Tile/Run"), NonPlayer, 3, new Vector2(-0.2f, 0.15f), false, false, false, 128, false);
		npproceduralFoley = new ClipContainer(Resources.LoadAll("Sounds/Foley/Clothing"), NonPlayer, 2, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
		//music
		withinsight = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/withinsight"), Music, 1, new Vector2(0, 0), true, true, false, 128, false);
		// The three stingers share the Stingers output and the same settings, differing only in
		// their folder.
		whatisthis = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/WhatisThis"), Stingers, 1, new Vector2(0, 0), false, false, false, 128, false);
		corrupted = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/corrupted"), Stingers, 1, new Vector2(0, 0), false, false, false, 128, false);
		end = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/end"), Stingers, 1, new Vector2(0, 0), false, false, false, 128, false);
	}
}
