/*
 * Builds the facility level's sound set once, in Awake. The shared intro/flashback setup runs
 * first. Then inherited fields each receive a ClipContainer holding every asset that
 * Resources.LoadAll finds under one Resources path, bound to one of the inherited buses. The
 * generator and elevator containers are then grouped into Sequence objects as start, loop and end
 * parts, so each container has to be assigned before the Sequence line that takes it. Otherwise
 * that Sequence would receive null in its slot. Every container here passes the same trailing 128
 * and false.
 */
using UnityEngine;

public class FacilityAudio : IntroFlashbackSharedAudio
{
    private void Awake()
    {
        // Runs IntroFlashbackSharedAudio.Awake first, which creates JarringEffects and the shared
        // door, window, jukebox and piano containers. They keep their values because this method
        // assigns none of those fields.
        base.Awake();
        //sfx
        pickup = new ClipContainer(Resources.LoadAll("Sounds/Player/Effects/Pickup"), Player, 2, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        camfoley = new ClipContainer(Resources.LoadAll("Sounds/Camera/Foley/Movement"), Player, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        slidingDoor = new ClipContainer(Resources.LoadAll("Sounds/World/SlidingDoor"), Lights, 5, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        lightson = new ClipContainer(Resources.LoadAll("Sounds/World/Lights"), Lights, 10, new Vector2(0, 0), false, false, false, 128, false);
        //generator
        generatorstart = new ClipContainer(Resources.LoadAll("Sounds/World/Generator/generator_start"), WorldInteractions, 6, new Vector2(0, 0), false, false, false, 128, false);
        generatorloop = new ClipContainer(Resources.LoadAll("Sounds/World/Generator/generator_loop"), WorldInteractions, 6, new Vector2(0, 0), true, false, false, 128, false);
        // The third slot is null, so the generator Sequence holds only a start part and a loop
        // part. The loop container is the one built with its first flag set to true.
        generator = new Sequence(generatorstart, generatorloop, null);
        //elevator
        elevatordingloud = new ClipContainer(Resources.LoadAll("Sounds/World/Elevator/elevatording"), Lights, 1, new Vector2(0, 0), false, false, false, 128, false);
        elevatording = new ClipContainer(Resources.LoadAll("Sounds/World/Elevator/elevatording"), WorldInteractions, 1, new Vector2(0, 0), false, false, false, 128, false);
        elevatorstart = new ClipContainer(Resources.LoadAll("Sounds/World/Elevator/elevator_start"), WorldInteractions, 1, new Vector2(0, 0), false, false, false, 128, false);
        elevatorloop = new ClipContainer(Resources.LoadAll("Sounds/World/Elevator/elevator_loop"), WorldInteractions, 1, new Vector2(0, 0), true, false, false, 128, false);
        elevatorend = new ClipContainer(Resources.LoadAll("Sounds/World/Elevator/elevator_end"), WorldInteractions, 1, new Vector2(0, 0), false, false, false, 128, false);
        // Unlike the generator, the elevator Sequence fills all three slots, and only the middle
        // elevatorloop was built with the first flag true.
        elevator = new Sequence(elevatorstart, elevatorloop, elevatorend);
        //npc sounds
        chaserbreath = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Chaser/Breathing"), NonPlayer, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        chasergrunt = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Chaser/Grunting"), NonPlayer, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        chaserscream = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Chaser/Scream"), NonPlayer, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        chaserchase = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Chaser/Chasing"), NonPlayer, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        chaserpunch = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Chaser/Punch"), NonPlayer, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        chasercaught = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Chaser/Caught"), NonPlayer, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        //foley
        npfootstepsRunTile = new ClipContainer(Resources.LoadAll("Sounds/Foley/Footsteps/Tile/Run"), NonPlayer, 3, new Vector2(-0.2f, 0.15f), false, false, false, 128, false);
        npproceduralFoley = new ClipContainer(Resources.LoadAll("Sounds/Foley/Clothing"), NonPlayer, 2, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        //music
        music1 = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/sm_music_1"), Music, 1, new Vector2(0, 0), true, true, false, 128, false);
        music2 = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/sm_music_2"), Music, 1, new Vector2(0, 0), true, true, false, 128, false);
        music3 = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/sm_music_3"), Music, 1, new Vector2(0, 0), true, true, false, 128, false);
        music4 = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/sm_music_4"), Music, 1, new Vector2(0, 0), true, true, false, 128, false);
        // wrestle sits under the music heading but goes to FoleySystem, and distance goes to
        // Stingers. The bus argument, not the comment heading, is what separates them from the
        // Music containers.
        wrestle = new ClipContainer(Resources.LoadAll("Sounds/Foley/Wrestle"), FoleySystem, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        distance = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/distance1"), Stingers, 1, new Vector2(0, 0), false, false, false, 128, false);
        chasermusic1 = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/sm_chaser1"), Music, 1, new Vector2(0, 0), true, false, false, 128, false);
        chasermusic2 = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/sm_chaser2"), Music, 1, new Vector2(0, 0), true, false, false, 128, false);
    }
}
