/*
 * Loads the forest level's stinger, looping world sounds and music into inherited fields when
 * Awake runs, after AudioEngine's own setup. The class derives from AudioEngine directly, so this
 * level gets no JarringEffects bus and no shared door or piano containers.
 */
using UnityEngine;

public class ForestAudio : AudioEngine
{
    private void Awake()
    {
        base.Awake();
        //music
        dramatic = new ClipContainer(Resources.LoadAll("Sounds/Camera/dramatic"), Stingers, 1, new Vector2(0, 0), false, false, false, 128, false);
        // lake and fire set only the first flag, and music1 to music4 set both. dramatic, although
        // loaded from a Camera folder, goes to the Stingers bus.
        lake = new ClipContainer(Resources.LoadAll("Sounds/World/Water/Lake"), WorldInteractions, 1, new Vector2(0, 0), true, false, false, 128, false);
        fire = new ClipContainer(Resources.LoadAll("Sounds/World/Fire"), POIs, 1, new Vector2(-0.1f, 0.1f), true, false, false, 128, false);
        music1 = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/sm_music_1"), Music, 1, new Vector2(0, 0), true, true, false, 128, false);
        music2 = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/sm_music_2"), Music, 1, new Vector2(0, 0), true, true, false, 128, false);
        music3 = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/sm_music_3"), Music, 1, new Vector2(0, 0), true, true, false, 128, false);
        music4 = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/sm_music_4"), Music, 1, new Vector2(0, 0), true, true, false, 128, false);
    }
}
