/*
 * Holds the sound setup that IntroAudio, FlashbackAudio and FacilityAudio inherit, adding the
 * JarringEffects bus and the door, window, jukebox and piano containers on top of AudioEngine.
 * Those subclasses call this Awake through base.Awake before their own assignments, so everything
 * created here already exists when their containers are built.
 */
using UnityEngine;

public class IntroFlashbackSharedAudio : AudioEngine
{
    /// <summary>
    /// NonSerialized keeps Unity from serializing this public field, so it cannot be filled in the
    /// Inspector and stays null until Awake creates the bus.
    /// </summary>
    [System.NonSerialized]
    public AudioBus JarringEffects;

    protected void Awake()
    {
        base.Awake();
        //factory
        JarringEffects = new AudioBus("JarringEffects", 20, 1f, ambientsounds, 20f, 500, true, false);
        //SFX--------------
        doorHandle = new ClipContainer(Resources.LoadAll("Sounds/World/Door/Handle"), WorldInteractions, 5, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        doorSqueak = new ClipContainer(Resources.LoadAll("Sounds/World/Door/Squeak"), WorldInteractions, 5, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        doorClosed = new ClipContainer(Resources.LoadAll("Sounds/World/Door/Closed"), WorldInteractions, 5, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        doorSlam = new ClipContainer(Resources.LoadAll("Sounds/World/Door/Slam"), Sanity, 10, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        openclosewindow = new ClipContainer(Resources.LoadAll("Sounds/World/windows"), WorldInteractions, 10, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        // jarringjukebox uses JarringEffects with the first flag set, while jarringjukeboxhit goes
        // to Player with that flag off.
        jarringjukebox = new ClipContainer(Resources.LoadAll("Sounds/World/Jarring/Jukebox"), JarringEffects, 1, new Vector2(0, 0), true, false, false, 128, false);
        jarringjukeboxhit = new ClipContainer(Resources.LoadAll("Sounds/World/Jarring/JukeboxFinished"), Player, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        //piano
        piano = new ClipContainer(Resources.LoadAll("Sounds/World/Piano/Common"), Music, 1, new Vector2(0, 0), false, false, false, 128, false);
        pianoRare = new ClipContainer(Resources.LoadAll("Sounds/World/Piano/Rare"), Music, 1, new Vector2(0, 0), false, false, false, 128, false);
    }
}
