/*
 * Builds the game's audio graph once in Awake. First come thirteen AudioBus objects, each tied to
 * the camera, the player or an ambient-sounds object, then three Faders that group those buses,
 * then ClipContainers loaded from Resources folders, each handed a bus. Buses must exist before
 * the faders and containers that take them, so the order inside Awake matters. Other scripts reach
 * everything through the public fields. PhysMat chooses a footstep container from the surface
 * under a target and plays it there.
 */
using UnityEngine;

public class AudioEngine : MonoBehaviour
{
	public void Awake()
	{
		// GameObject.Find only returns active objects, and each FindChild matches a name among
		// direct children, so renaming FPS, Main Camera, WeaponCamera or AmbientSounds, or nesting
		// them deeper, makes Awake throw a NullReferenceException before any bus exists.
		if (inGame)
		{
			player = GameObject.Find("FPS");
			cam = player.transform.FindChild("Main Camera").gameObject;
			wepcam = cam.transform.FindChild("WeaponCamera").gameObject;
			ambientsounds = player.transform.FindChild("AmbientSounds").gameObject;
		}
		else
		{
			// Outside the game every anchor is this object, so the buses and containers can still
			// be built in a scene without the player rig.
			player = gameObject;
			cam = gameObject;
			wepcam = gameObject;
			ambientsounds = gameObject;
		}
		// Each bus is created once here; replacing one later would leave the faders and containers
		// below still holding the old instance.
		Openings = new AudioBus("Openings", 12, 0.8f, cam, 5f, 500f, true, false);
		Music = new AudioBus("Music", 3, 1f, cam, 3f, 500f, false, true);
		Stingers = new AudioBus("Stingers", 2, 1f, cam, 3f, 500f, false, true);
		WorldInteractions = new AudioBus("WorldInteractions", 20, 0.5f, player, 5f, 500f, false, false);
		POIs = new AudioBus("POIs", 20, 0.5f, player, 1f, 500f, false, false);
		Lights = new AudioBus("Lights", 50, 1f, player, 20f, 500f, false, false);
		FoleySystem = new AudioBus("FoleySystem", 6, 0.6f, player, 8f, 500f, false, false);
		Sanity = new AudioBus("Sanity", 15, 0.8f, cam, 3f, 500f, false, false);
		NonPlayer = new AudioBus("NonPlayer", 15, 0.7f, player, 5f, 500f, false, false);
		Ambiance = new AudioBus("Ambiance", 3, 0.5f, ambientsounds, 20f, 500f, false, false);
		Player = new AudioBus("Player", 5, 1f, cam, 3f, 500f, false, false);
		LoudVO = new AudioBus("LoudVO", 5, 1f, player, 50f, 500f, false, false);
		LoudestVO = new AudioBus("LoudestVO", 5, 1f, player, 100f, 500f, false, false);
		// MusicAndStingers covers Music, Stingers and Sanity, exactly the three buses GameSounds
		// leaves out, so these two faders together reach all thirteen buses once each.
		MusicAndStingers = new Fader(new AudioBus[]
		{
			Music,
			Stingers,
			Sanity
		});
		// Every bus here is also in GameSounds, so Openings, POIs, Lights, Ambiance, LoudVO and
		// LoudestVO can be acted on through either fader.
		WorldSounds = new Fader(new AudioBus[]
		{
			Openings,
			POIs,
			Lights,
			Ambiance,
			LoudVO,
			LoudestVO
		});
		GameSounds = new Fader(new AudioBus[]
		{
			Openings,
			WorldInteractions,
			POIs,
			Lights,
			FoleySystem,
			NonPlayer,
			Ambiance,
			Player,
			LoudVO,
			LoudestVO
		});
		// Resources.LoadAll returns every asset under the folder, or an empty array when there is
		// none. Each container keeps the bus it is given, so moving a sound to another bus here
		// also changes which fader reaches it.
		POI = new ClipContainer(Resources.LoadAll("Sounds/World/POI"), Player, 1, new Vector2(-0.1f, 0.1f));
		camwind = new ClipContainer(Resources.LoadAll("Sounds/Camera/Foley/Wind"), Player, 1, new Vector2(-0.1f, 0.1f), true);
		zoom = new ClipContainer(Resources.LoadAll("Sounds/Player/Effects/Zoom"), Player, 1, new Vector2(-0.1f, 0.1f));
		pagePickup = new ClipContainer(Resources.LoadAll("Sounds/Player/Effects/PageGrab"), Player, 1, new Vector2(-0.1f, 0.1f));
		flashlight = new ClipContainer(Resources.LoadAll("Sounds/Player/Effects/flashlightclick"), Player, 2, new Vector2(-0.1f, 0.1f));
		scared = new ClipContainer(Resources.LoadAll("Sounds/Player/Scared/Scared"), Player, 1, new Vector2(0f, 0.1f), true);
		key = new ClipContainer(Resources.LoadAll("Sounds/Player/Effects/key"), Player, 1, new Vector2(0f, 0.1f));
		// The four static and glitch containers sit on Sanity, so they follow MusicAndStingers
		// rather than GameSounds.
		san1 = new ClipContainer(Resources.LoadAll("Sounds/Camera/staticlight"), Sanity, 1, new Vector2(0f, 0f), true);
		san2 = new ClipContainer(Resources.LoadAll("Sounds/Camera/staticmedium"), Sanity, 1, new Vector2(0f, 0f), true);
		san3 = new ClipContainer(Resources.LoadAll("Sounds/Camera/staticheavy"), Sanity, 1, new Vector2(0f, 0f), true);
		staticglitch = new ClipContainer(Resources.LoadAll("Sounds/Camera/Glitch"), Sanity, 1, new Vector2(-0.2f, 1f), true);
		sickness = new ClipContainer(Resources.LoadAll("Sounds/Camera/sickness"), Player, 1, new Vector2(0f, 0f), true);
		footstepsDirt = new ClipContainer(Resources.LoadAll("Sounds/Foley/Footsteps/Dirt"), FoleySystem, 3, new Vector2(-0.2f, 0.15f));
		footstepsWalkTile = new ClipContainer(Resources.LoadAll("Sounds/Foley/Footsteps/Tile/Walk"), FoleySystem, 3, new Vector2(-0.2f, 0.15f));
		footstepsRunTile = new ClipContainer(Resources.LoadAll("Sounds/Foley/Footsteps/Tile/Run"), FoleySystem, 5, new Vector2(-0.2f, 0.15f));
		proceduralFoley = new ClipContainer(Resources.LoadAll("Sounds/Foley/Clothing"), FoleySystem, 5, new Vector2(-0.1f, 0.1f));
		fallImpact = new ClipContainer(Resources.LoadAll("Sounds/Foley/FallImpact"), FoleySystem, 1, new Vector2(-0.1f, 0.1f));
		fallImpactLight = new ClipContainer(Resources.LoadAll("Sounds/Foley/FallImpactLight"), FoleySystem, 1, new Vector2(-0.1f, 0.1f));
		// The only container here built with the eight-argument constructor; it goes to the Player
		// bus on the camera, not to NonPlayer.
		charlieattack = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Charlie/CharlieAttack"), Player, 3, new Vector2(-0.1f, 0.1f), false, false, false, 10);
		slenderRoam = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Slender/Roaming"), NonPlayer, 1, new Vector2(0f, 0f), true);
		slendersight1 = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Slender/Far"), Lights, 1, new Vector2(0f, 0f));
		slendersight2 = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Slender/Medium"), Lights, 1, new Vector2(0f, 0f));
		slendersight3 = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Slender/Dramatic"), Lights, 1, new Vector2(0f, 0f));
		flare = new ClipContainer(Resources.LoadAll("Sounds/World/Flare"), POIs, 1, new Vector2(-0.1f, 0.1f), true);
		// AmbientScript starts and stops outsidewind and factorybass each cycle and checks
		// isPlaying first, so a new cycle does not restart one already running.
		outsidewind = new ClipContainer(Resources.LoadAll("Sounds/Ambiance/Forest/wind"), Ambiance, 1, new Vector2(-0.1f, 0.1f), true, true);
		outsidecommonday = new ClipContainer(Resources.LoadAll("Sounds/Ambiance/Forest/Common/Day"), Ambiance, 1, new Vector2(-0.1f, 0.1f));
		outsidecommonnight = new ClipContainer(Resources.LoadAll("Sounds/Ambiance/Forest/Common/Night"), Ambiance, 1, new Vector2(-0.1f, 0.1f));
		outsiderare = new ClipContainer(Resources.LoadAll("Sounds/Ambiance/Forest/Rare"), Ambiance, 1, new Vector2(-0.1f, 0.1f));
		// factorybass and bassambiance load the same folder into two separate containers on
		// Ambiance with different arguments; AmbientScript drives factorybass.
		factorybass = new ClipContainer(Resources.LoadAll("Sounds/Ambiance/Factory/bassambiance"), Ambiance, 1, new Vector2(-0.1f, 0.1f), true, true);
		bassambiance = new ClipContainer(Resources.LoadAll("Sounds/Ambiance/Factory/bassambiance"), Ambiance, 1, new Vector2(0f, 0f), true);
		factorycommon = new ClipContainer(Resources.LoadAll("Sounds/Ambiance/Factory/Common"), Ambiance, 1, new Vector2(-0.1f, 0.1f));
		factoryrare = new ClipContainer(Resources.LoadAll("Sounds/Ambiance/Factory/Rare"), Ambiance, 1, new Vector2(-0.1f, 0.1f));
		// flicker is the only container built here on WorldInteractions, so GameSounds reaches it
		// but WorldSounds does not.
		flicker = new ClipContainer(Resources.LoadAll("Sounds/World/FlickerLight"), WorldInteractions, 5, new Vector2(-0.1f, 0.1f));
		genericpickupsound = new ClipContainer(Resources.LoadAll("Sounds/Foley/pickup"), FoleySystem, 1, new Vector2(-0.1f, 0.1f));
		// echoes goes to the Music bus, so AmbientScript's one-off echoes follows MusicAndStingers
		// rather than GameSounds.
		echoes = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/echoes"), Music, 1, new Vector2(0f, 0f));
	}

	/// <summary>
	/// Casts a ray 50 units straight down from the target. On a hit it plays one footstep sound at
	/// the target and returns the hit transform; with no hit it plays nothing and returns null.
	/// </summary>
	public Transform PhysMat(GameObject target, bool running = false)
	{
		RaycastHit raycastHit = new RaycastHit();
		if (Physics.Raycast(target.transform.position, Vector3.down, out raycastHit, 50f))
		{
			// A case-sensitive substring test on the hit object's name: Terrain_01 counts as dirt,
			// terrain does not. Dirt ignores both running and which target walked.
			if (raycastHit.transform.name.IndexOf("Terrain") != -1)
			{
				footstepsDirt.Play(1f, target);
			}
			else if (target != player)
			{
				npfootstepsRunTile.Play(1f, target);
			}
			else if (running)
			{
				footstepsRunTile.Play(0.4f, target);
			}
			else
			{
				footstepsWalkTile.Play(0.15f, target);
			}
			return raycastHit.transform;
		}
		return null;
	}

	/// <summary>
	/// Serialized, so it can be set per scene in the Inspector; false selects the fallback branch
	/// in Awake.
	/// </summary>
	public bool inGame = true;

	/// <summary>
	/// NonSerialized keeps Unity from saving or showing these references: their values come from
	/// code at run time, and any Awake leaves unset start as null.
	/// </summary>
	[System.NonSerialized]
	public AudioBus Music;

	[System.NonSerialized]
	public AudioBus WorldInteractions;

	[System.NonSerialized]
	public AudioBus FoleySystem;

	[System.NonSerialized]
	public AudioBus Sanity;

	[System.NonSerialized]
	public AudioBus NonPlayer;

	[System.NonSerialized]
	public AudioBus Ambiance;

	[System.NonSerialized]
	public AudioBus Stingers;

	[System.NonSerialized]
	public AudioBus Lights;

	[System.NonSerialized]
	public AudioBus Player;

	[System.NonSerialized]
	public AudioBus POIs;

	[System.NonSerialized]
	public AudioBus Openings;

	[System.NonSerialized]
	public AudioBus LoudVO;

	[System.NonSerialized]
	public AudioBus LoudestVO;

	[System.NonSerialized]
	public ClipContainer crowsstart;

	[System.NonSerialized]
	public ClipContainer crowsloop;

	/// <summary>
	/// A Sequence takes a start, a loop and an optional end container and switches from start to
	/// loop by itself; Awake builds no Sequence.
	/// </summary>
	[System.NonSerialized]
	public Sequence crows;

	[System.NonSerialized]
	public ClipContainer charlierun;

	[System.NonSerialized]
	public ClipContainer death;

	[System.NonSerialized]
	public ClipContainer tentacles;

	[System.NonSerialized]
	public ClipContainer treecollapse;

	[System.NonSerialized]
	public ClipContainer randomfiresound;

	[System.NonSerialized]
	public ClipContainer jarringphone;

	[System.NonSerialized]
	public ClipContainer jarringpiano;

	[System.NonSerialized]
	public ClipContainer jarringpianohit;

	[System.NonSerialized]
	public ClipContainer jarringjukebox;

	[System.NonSerialized]
	public ClipContainer jarringjukeboxhit;

	[System.NonSerialized]
	public ClipContainer jarringcrashlarge;

	[System.NonSerialized]
	public ClipContainer jarringcrashsmall;

	[System.NonSerialized]
	public ClipContainer jarringchimes;

	[System.NonSerialized]
	public ClipContainer jarringknock;

	[System.NonSerialized]
	public ClipContainer flashbackhide;

	[System.NonSerialized]
	public ClipContainer flashbackintro;

	[System.NonSerialized]
	public ClipContainer flashbackinstruct;

	[System.NonSerialized]
	public ClipContainer flashbackdontgooutside;

	[System.NonSerialized]
	public ClipContainer POI;

	[System.NonSerialized]
	public ClipContainer POIWarped;

	[System.NonSerialized]
	public ClipContainer cardoor;

	[System.NonSerialized]
	public ClipContainer camfoley;

	[System.NonSerialized]
	public ClipContainer camwind;

	[System.NonSerialized]
	public ClipContainer zoom;

	[System.NonSerialized]
	public ClipContainer flare;

	/// <summary>
	/// Unrelated to AmbientScript's fire flag, which selects the ambientfire branch and never
	/// touches this container.
	/// </summary>
	[System.NonSerialized]
	public ClipContainer fire;

	[System.NonSerialized]
	public ClipContainer slenderRoam;

	[System.NonSerialized]
	public ClipContainer girlScream;

	[System.NonSerialized]
	public ClipContainer earthQuake;

	[System.NonSerialized]
	public ClipContainer scared;

	[System.NonSerialized]
	public ClipContainer hurt;

	[System.NonSerialized]
	public ClipContainer footstepsDirt;

	[System.NonSerialized]
	public ClipContainer footstepsWalkTile;

	[System.NonSerialized]
	public ClipContainer footstepsRunTile;

	[System.NonSerialized]
	public ClipContainer proceduralFoley;

	[System.NonSerialized]
	public ClipContainer fallImpact;

	[System.NonSerialized]
	public ClipContainer fallImpactLight;

	[System.NonSerialized]
	public ClipContainer wrestle;

	[System.NonSerialized]
	public ClipContainer pagePickup;

	[System.NonSerialized]
	public ClipContainer slidingDoor;

	[System.NonSerialized]
	public ClipContainer doorSlam;

	[System.NonSerialized]
	public ClipContainer doorSlamOpen;

	[System.NonSerialized]
	public ClipContainer doorClosed;

	[System.NonSerialized]
	public ClipContainer doorSqueak;

	[System.NonSerialized]
	public ClipContainer doorHandle;

	[System.NonSerialized]
	public ClipContainer lightson;

	[System.NonSerialized]
	public ClipContainer generatorstart;

	[System.NonSerialized]
	public ClipContainer generatorloop;

	[System.NonSerialized]
	public Sequence generator;

	[System.NonSerialized]
	public ClipContainer elevatording;

	[System.NonSerialized]
	public ClipContainer elevatordingloud;

	[System.NonSerialized]
	public ClipContainer elevatorstart;

	[System.NonSerialized]
	public ClipContainer elevatorloop;

	[System.NonSerialized]
	public ClipContainer elevatorend;

	[System.NonSerialized]
	public Sequence elevator;

	[System.NonSerialized]
	public ClipContainer flashlight;

	[System.NonSerialized]
	public ClipContainer dramatic;

	[System.NonSerialized]
	public ClipContainer breathing;

	[System.NonSerialized]
	public ClipContainer san1;

	[System.NonSerialized]
	public ClipContainer san2;

	[System.NonSerialized]
	public ClipContainer san3;

	[System.NonSerialized]
	public ClipContainer staticglitch;

	[System.NonSerialized]
	public ClipContainer chaserbreath;

	[System.NonSerialized]
	public ClipContainer chasergrunt;

	[System.NonSerialized]
	public ClipContainer chaserchase;

	[System.NonSerialized]
	public ClipContainer chaserscream;

	[System.NonSerialized]
	public ClipContainer chaserpunch;

	[System.NonSerialized]
	public ClipContainer chasercaught;

	[System.NonSerialized]
	public ClipContainer npfootstepsRunTile;

	[System.NonSerialized]
	public ClipContainer npproceduralFoley;

	/// <summary>
	/// Not assigned in Awake; AmbientScript null-checks it before stopping it in its normal branch.
	/// </summary>
	[System.NonSerialized]
	public ClipContainer ambientfire;

	[System.NonSerialized]
	public ClipContainer outsidewind;

	[System.NonSerialized]
	public ClipContainer outsidecommonday;

	[System.NonSerialized]
	public ClipContainer outsidecommonnight;

	[System.NonSerialized]
	public ClipContainer outsiderare;

	[System.NonSerialized]
	public ClipContainer factorybass;

	[System.NonSerialized]
	public ClipContainer bassambiance;

	[System.NonSerialized]
	public ClipContainer factorycommon;

	[System.NonSerialized]
	public ClipContainer factoryrare;

	[System.NonSerialized]
	public ClipContainer slendersight1;

	[System.NonSerialized]
	public ClipContainer slendersight2;

	[System.NonSerialized]
	public ClipContainer slendersight3;

	[System.NonSerialized]
	public ClipContainer piano;

	[System.NonSerialized]
	public ClipContainer pianoRare;

	[System.NonSerialized]
	public ClipContainer lake;

	[System.NonSerialized]
	public ClipContainer rainInside;

	[System.NonSerialized]
	public ClipContainer rainOutside;

	[System.NonSerialized]
	public ClipContainer thunder;

	[System.NonSerialized]
	public ClipContainer thunderRolling;

	[System.NonSerialized]
	public ClipContainer windowsmash;

	[System.NonSerialized]
	public ClipContainer openclosewindow;

	[System.NonSerialized]
	public ClipContainer fireEffect;

	[System.NonSerialized]
	public ClipContainer end;

	[System.NonSerialized]
	public ClipContainer key;

	[System.NonSerialized]
	public ClipContainer pickup;

	[System.NonSerialized]
	public ClipContainer flicker;

	[System.NonSerialized]
	public ClipContainer scamper;

	[System.NonSerialized]
	public ClipContainer girlCry;

	[System.NonSerialized]
	public ClipContainer creaking;

	[System.NonSerialized]
	public ClipContainer dropcam;

	[System.NonSerialized]
	public ClipContainer bodydrag;

	[System.NonSerialized]
	public ClipContainer charliebreathing;

	[System.NonSerialized]
	public ClipContainer cameraon;

	[System.NonSerialized]
	public ClipContainer gasp;

	[System.NonSerialized]
	public ClipContainer charliescreamfast;

	[System.NonSerialized]
	public ClipContainer charliescreamlong;

	[System.NonSerialized]
	public ClipContainer tentaclewrap;

	[System.NonSerialized]
	public ClipContainer crvoicemail;

	[System.NonSerialized]
	public ClipContainer vhstape;

	[System.NonSerialized]
	public ClipContainer echoes;

	[System.NonSerialized]
	public ClipContainer whatisthis;

	[System.NonSerialized]
	public ClipContainer distance;

	[System.NonSerialized]
	public ClipContainer glitch;

	[System.NonSerialized]
	public ClipContainer corrupted;

	[System.NonSerialized]
	public ClipContainer isolate;

	[System.NonSerialized]
	public ClipContainer tainted1;

	[System.NonSerialized]
	public ClipContainer tainted2;

	[System.NonSerialized]
	public Sequence tainted;

	[System.NonSerialized]
	public ClipContainer suspended;

	[System.NonSerialized]
	public ClipContainer suspended2;

	[System.NonSerialized]
	public ClipContainer nofriendsmusic;

	[System.NonSerialized]
	public ClipContainer menumusic;

	[System.NonSerialized]
	public ClipContainer chasermusic1;

	[System.NonSerialized]
	public ClipContainer chasermusic2;

	[System.NonSerialized]
	public ClipContainer music1;

	[System.NonSerialized]
	public ClipContainer music2;

	[System.NonSerialized]
	public ClipContainer music3;

	[System.NonSerialized]
	public ClipContainer music4;

	[System.NonSerialized]
	public ClipContainer withinsight;

	[System.NonSerialized]
	public ClipContainer ascrapbook;

	[System.NonSerialized]
	public ClipContainer sickness;

	[System.NonSerialized]
	public ClipContainer charlieattack;

	[System.NonSerialized]
	public ClipContainer charliesparentstalking1;

	[System.NonSerialized]
	public ClipContainer charliesparentstalking2;

	[System.NonSerialized]
	public Sequence charliesparentstalking;

	[System.NonSerialized]
	public ClipContainer charlieding;

	[System.NonSerialized]
	public ClipContainer charliedingwarped;

	[System.NonSerialized]
	public ClipContainer charliesparentsdistorted;

	[System.NonSerialized]
	public ClipContainer charlieparentshectic1_1;

	[System.NonSerialized]
	public ClipContainer charlieparentshectic1_2;

	[System.NonSerialized]
	public Sequence charlieparentshectic1;

	[System.NonSerialized]
	public ClipContainer charlieparentshectic2_1;

	[System.NonSerialized]
	public ClipContainer charlieparentshectic2_2;

	[System.NonSerialized]
	public Sequence charlieparentshectic2;

	[System.NonSerialized]
	public ClipContainer charlieparentshectic3;

	[System.NonSerialized]
	public ClipContainer charliesparentsshoutout;

	[System.NonSerialized]
	public ClipContainer whisperRiser;

	[System.NonSerialized]
	public ClipContainer churchStinger;

	[System.NonSerialized]
	public ClipContainer darkambiance;

	[System.NonSerialized]
	public ClipContainer fieldstinger;

	[System.NonSerialized]
	public ClipContainer fieldstinger2;

	[System.NonSerialized]
	public ClipContainer bushrustlerun;

	[System.NonSerialized]
	public ClipContainer bushrustleend;

	[System.NonSerialized]
	public Sequence bushrustle;

	[System.NonSerialized]
	public ClipContainer monsterinbarn;

	[System.NonSerialized]
	public ClipContainer chainpulleyloop;

	[System.NonSerialized]
	public ClipContainer chainpulleyend;

	[System.NonSerialized]
	public Sequence chainpulley;

	[System.NonSerialized]
	public ClipContainer cellarambiance;

	[System.NonSerialized]
	public ClipContainer charliegiggle;

	[System.NonSerialized]
	public ClipContainer barefootwetrun;

	[System.NonSerialized]
	public ClipContainer charliereadyattack;

	[System.NonSerialized]
	public ClipContainer homesteadintro;

	[System.NonSerialized]
	public ClipContainer homesteadopeningmusic;

	[System.NonSerialized]
	public ClipContainer crintro;

	[System.NonSerialized]
	public ClipContainer doombell;

	[System.NonSerialized]
	public ClipContainer charlierunloop;

	[System.NonSerialized]
	public ClipContainer charliescream;

	[System.NonSerialized]
	public ClipContainer runforyourlife;

	[System.NonSerialized]
	public ClipContainer cameraglitchbass;

	[System.NonSerialized]
	public ClipContainer genericpickupsound;

	[System.NonSerialized]
	public ClipContainer charlierunuptodoor;

	[System.NonSerialized]
	public ClipContainer padlock;

	[System.NonSerialized]
	public ClipContainer charlielockedinchurch;

	[System.NonSerialized]
	public ClipContainer originaldramatic;

	[System.NonSerialized]
	public ClipContainer EightK;

	[System.NonSerialized]
	public Fader WorldSounds;

	[System.NonSerialized]
	public Fader GameSounds;

	[System.NonSerialized]
	public Fader MusicAndStingers;

	/// <summary>
	/// Holds the FPS object, or this object when inGame is false; PhysMat compares its target with
	/// this to tell the player from anyone else.
	/// </summary>
	[System.NonSerialized]
	public GameObject player;

	/// <summary>
	/// Anchor for the Openings, Music, Stingers, Sanity and Player buses.
	/// </summary>
	[System.NonSerialized]
	public GameObject cam;

	[System.NonSerialized]
	public GameObject wepcam;

	/// <summary>
	/// Only the Ambiance bus takes this object.
	/// </summary>
	[System.NonSerialized]
	public GameObject ambientsounds;
}
