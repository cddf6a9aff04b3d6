/*
 * Builds every sound container for the homestead level in one Awake pass, after AudioEngine's base
 * setup. The class derives from AudioEngine rather than IntroFlashbackSharedAudio, so it creates
 * its own doorHandle, doorSlam and jarringknock containers on buses chosen here. Three Sequence
 * objects group containers into start, loop and end slots. The generator has no end, while the
 * bush rustle and chain pulley have no start. Each container is assigned before the Sequence that
 * takes it, so no slot meant to be filled receives null.
 */
using UnityEngine;


public class HomesteadAudio : AudioEngine
{
    private void Awake()
    {
        // Runs AudioEngine's setup before any container is built; the bus fields passed below,
        // such as Player and Lights, are only read after it returns.
        base.Awake();

        pickup = new ClipContainer(Resources.LoadAll("Sounds/Player/Effects/Pickup"), Player, 2, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        camfoley = new ClipContainer(Resources.LoadAll("Sounds/Camera/Foley/Movement"), Player, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        doorHandle = new ClipContainer(Resources.LoadAll("Sounds/World/Door/Handle"), WorldInteractions, 5, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        scared = new ClipContainer(Resources.LoadAll("Sounds/Player/Scared/ScaredMale"), Player, 1, new Vector2(0, 0), true, false, false, 128, false);
        // Here doorSlam goes to Lights with a third argument of 1, whereas the shared
        // intro/flashback setup puts doorSlam on Sanity with 10. The two never meet, since this
        // class does not inherit that setup.
        doorSlam = new ClipContainer(Resources.LoadAll("Sounds/World/Door/Slam"), Lights, 1, new Vector2(0, 0), false, false, false, 128, false);
        doorSlamOpen = new ClipContainer(Resources.LoadAll("Sounds/World/Jarring/DoorSlamOpen"), Lights, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        // charlierun loads Charlierunfade here, a different asset from the charliecry clips that
        // IntroAudio stores in the same field.
        charlierun = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Charlie/Charlierunfade"), Lights, 1, new Vector2(0, 0), false, false, false, 128, false);
        // scared, creaking, charliebreathing, charlierunloop and charlielockedinchurch are the
        // only containers before the generator group built with the first flag true.
        creaking = new ClipContainer(Resources.LoadAll("Sounds/World/House/creaking"), Player, 1, new Vector2(0, 0), true, false, false, 128, false);
        dropcam = new ClipContainer(Resources.LoadAll("Sounds/Camera/popandrop"), FoleySystem, 1, new Vector2(0, 0), false, false, false, 128, false);
        charliebreathing = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Charlie/CharlieBreathe"), POIs, 1, new Vector2(0, 0), true, false, false, 128, false);
        cameraon = new ClipContainer(Resources.LoadAll("Sounds/Camera/on"), Player, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        charliegiggle = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Charlie/Giggle"), NonPlayer, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        barefootwetrun = new ClipContainer(Resources.LoadAll("Sounds/Foley/Footsteps/BarefootWet"), NonPlayer, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        jarringknock = new ClipContainer(Resources.LoadAll("Sounds/World/Jarring/Knock"), Lights, 2, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        scamper = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Charlie/Scamper"), WorldInteractions, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        charliereadyattack = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Charlie/ReadyToAttack"), NonPlayer, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        // homesteadintro is filled from the car EngineDoorExit folder, so the field name does not
        // match the loaded path.
        homesteadintro = new ClipContainer(Resources.LoadAll("Sounds/World/Car/EngineDoorExit"), Player, 1, new Vector2(0, 0), false, false, false, 128, false);
        crintro = new ClipContainer(Resources.LoadAll("Sounds/Player/VO/CR/crintro"), Player, 1, new Vector2(0, 0), false, false, false, 128, false);
        charlierunloop = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Charlie/charlierunloop"), NonPlayer, 1, new Vector2(0, 0), true, false, false, 128, false);
        charliescream = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Charlie/charliescream"), NonPlayer, 1, new Vector2(0, 0), false, false, false, 128, false);
        cameraglitchbass = new ClipContainer(Resources.LoadAll("Sounds/Camera/Glitch/cameraglitchbass"), Sanity, 1, new Vector2(0, 0), false, false, false, 128, false);
        padlock = new ClipContainer(Resources.LoadAll("Sounds/World/lock/unlock"), Player, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        charlierunuptodoor = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Charlie/charlieprechurchbreakin"), NonPlayer, 1, new Vector2(0, 0), false, false, false, 128, false);
        charlielockedinchurch = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Charlie/charlielockedinchurch"), NonPlayer, 1, new Vector2(0, 0), true, false, false, 128, false);
        //generator
        generatorstart = new ClipContainer(Resources.LoadAll("Sounds/World/Generator/generator_start"), WorldInteractions, 6, new Vector2(0, 0), false, false, false, 128, false);
        generatorloop = new ClipContainer(Resources.LoadAll("Sounds/World/Generator/generator_loop"), WorldInteractions, 6, new Vector2(0, 0), true, false, false, 128, false);
        // Built the same way as the generator in FacilityAudio: a start part plus a loop part,
        // with null as the end part.
        generator = new Sequence(generatorstart, generatorloop, null);
        //bushrustle
        bushrustlerun = new ClipContainer(Resources.LoadAll("Sounds/Foley/Footsteps/Bushes/bushrustlerun"), NonPlayer, 1, new Vector2(-0.1f, 0.1f), true, false, false, 128, false);
        bushrustleend = new ClipContainer(Resources.LoadAll("Sounds/Foley/Footsteps/Bushes/bushrustleend"), NonPlayer, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        // bushrustle has no start part: its slots hold null, the run container built with the
        // first flag true, and bushrustleend.
        bushrustle = new Sequence(null, bushrustlerun, bushrustleend);
        monsterinbarn = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Monster/monster"), WorldInteractions, 1, new Vector2(0, 0), true, false, false, 128, false);
        //chainpulley

        chainpulleyloop = new ClipContainer(Resources.LoadAll("Sounds/World/ChainPulley/pulleystart"), WorldInteractions, 1, new Vector2(0, 0), false, false, false, 128, false);
        chainpulleyend = new ClipContainer(Resources.LoadAll("Sounds/World/ChainPulley/pulleyend"), WorldInteractions, 1, new Vector2(0, 0), false, false, false, 128, false);
        // Like bushrustle, chainpulley passes null as its start part, so both of its containers
        // must exist before this line.
        chainpulley = new Sequence(null, chainpulleyloop, chainpulleyend);
        doombell = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/doombell"), Stingers, 1, new Vector2(0, 0), false, false, false, 128, false);
        //music
        whatisthis = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/WhatisThis"), Stingers, 1, new Vector2(0, 0), false, false, false, 128, false);
        homesteadopeningmusic = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/homesteadopening"), Stingers, 1, new Vector2(0, 0), false, false, false, 128, false);
        churchStinger = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/OpenChurchGate"), Stingers, 1, new Vector2(0, 0), false, false, false, 128, false);
        // cellarambiance sits on the Music bus with both flags set, while darkambiance sets only
        // the second.
        cellarambiance = new ClipContainer(Resources.LoadAll("Sounds/Ambiance/Cellar/cellarambiance"), Music, 1, new Vector2(0, 0), true, true, false, 128, false);
        darkambiance = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/darkambiance"), Music, 1, new Vector2(0, 0), false, true, false, 128, false);
        
        // The two field loops go to Music with only the first flag set. whatisthis,
        // homesteadopeningmusic, churchStinger, doombell and runforyourlife go to Stingers with
        // neither flag.
        fieldstinger = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/fieldloop1"), Music, 1, new Vector2(0, 0), true, false, false, 128, false);
        fieldstinger2 = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/fieldloop2"), Music, 1, new Vector2(0, 0), true, false, false, 128, false);
        runforyourlife = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/runforyourlife"), Stingers, 1, new Vector2(0, 0), false, false, false, 128, false);
    }
}
