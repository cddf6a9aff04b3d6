/*
 * Sets up the flashback scene's sounds when Awake runs. The shared intro/flashback setup goes
 * first, then each inherited field receives a ClipContainer filled from one Resources path and
 * bound to a bus. Several containers use JarringEffects, the bus that the base class creates,
 * which is why base.Awake must precede them. No Sequence objects are built here: looping sources
 * are marked only by the first flag on their own containers.
 */
using UnityEngine;

public class FlashbackAudio : IntroFlashbackSharedAudio
{
    private void Awake()
    {
        // Must stay first. JarringEffects is null until IntroFlashbackSharedAudio.Awake assigns
        // it, and the jarring containers below would otherwise receive null as their bus.
        base.Awake();
        //SFX
        whisperRiser = new ClipContainer(Resources.LoadAll("Sounds/Ambiance/Whispers"), Player, 1, new Vector2(0, 0), false, false, false, 128, false);
        flashbackhide = new ClipContainer(Resources.LoadAll("Sounds/Scenes/FlashbackScene/flashbackhide"), Player, 2, new Vector2(0, 0), false, false, false, 128, false);
        flashbackintro = new ClipContainer(Resources.LoadAll("Sounds/Scenes/FlashbackScene/flashbackintro"), Player, 2, new Vector2(0, 0), false, false, false, 128, false);
        flashbackinstruct = new ClipContainer(Resources.LoadAll("Sounds/Scenes/FlashbackScene/flashbackinstruct"), Player, 2, new Vector2(0, 0), false, false, false, 128, false);
        flashbackdontgooutside = new ClipContainer(Resources.LoadAll("Sounds/Scenes/FlashbackScene/flashbackdontgooutside"), Player, 2, new Vector2(0, 0), false, false, false, 128, false);
        windowsmash = new ClipContainer(Resources.LoadAll("Sounds/World/Window"), Player, 2, new Vector2(0, 0), false, false, false, 128, false);
        cameraon = new ClipContainer(Resources.LoadAll("Sounds/Camera/on"), Player, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        vhstape = new ClipContainer(Resources.LoadAll("Sounds/World/VHS"), Player, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        jarringphone = new ClipContainer(Resources.LoadAll("Sounds/World/Jarring/Phone"), Player, 2, new Vector2(0, 0), false, false, false, 128, false);
        // jarringpiano is the only jarring container here with the first flag set.
        // jarringpianohit, loaded from PianoFinished, is a separate container with that flag false
        // rather than a Sequence part.
        jarringpiano = new ClipContainer(Resources.LoadAll("Sounds/World/Jarring/Piano"), JarringEffects, 2, new Vector2(0, 0), true, false, false, 128, false);
        jarringpianohit = new ClipContainer(Resources.LoadAll("Sounds/World/Jarring/PianoFinished"), JarringEffects, 2, new Vector2(0, 0), false, false, false, 128, false);
        jarringcrashlarge = new ClipContainer(Resources.LoadAll("Sounds/World/Jarring/Crash"), JarringEffects, 2, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        jarringcrashsmall = new ClipContainer(Resources.LoadAll("Sounds/World/Jarring/Crash"), JarringEffects, 2, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        jarringchimes = new ClipContainer(Resources.LoadAll("Sounds/World/Jarring/Chimes"), JarringEffects, 2, new Vector2(0, 0), false, false, false, 128, false);
        jarringknock = new ClipContainer(Resources.LoadAll("Sounds/World/Jarring/Knock"), JarringEffects, 2, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        //thunderstorm
        thunder = new ClipContainer(Resources.LoadAll("Sounds/Ambiance/Thunderstorm/Thunder/Crash"), Lights, 2, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        thunderRolling = new ClipContainer(Resources.LoadAll("Sounds/Ambiance/Thunderstorm/Thunder/Rolling"), Lights, 2, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        rainInside = new ClipContainer(Resources.LoadAll("Sounds/Ambiance/Thunderstorm/Inside"), Ambiance, 2, new Vector2(0, 0), true, false, false, 128, false);
        // rainOutside passes 8 as its third argument, more than any other container in this
        // method, where the rest use 1 or 2.
        rainOutside = new ClipContainer(Resources.LoadAll("Sounds/Ambiance/Thunderstorm/Outside"), Openings, 8, new Vector2(0, 0), true, false, false, 128, false);
        //music
        isolate = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/isolate"), Music, 1, new Vector2(0, 0), false, true, false, 128, false);
        suspended = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/suspended"), Music, 1, new Vector2(0, 0), true, true, false, 128, false);
        suspended2 = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/suspended2"), Music, 1, new Vector2(0, 0), true, true, false, 128, false);
    }
}
