/*
 * Prepares the intro scene's sounds in Awake. The shared intro/flashback setup runs first, then
 * this method fills inherited fields with containers. It also builds the tainted, crows and
 * generator Sequence objects, each from a start container and a looping container with no end
 * part. Some field names do not match their assets: lake holds the River clips and charlierun
 * holds the charliecry clips.
 */
using UnityEngine;

public class IntroAudio : IntroFlashbackSharedAudio
{
    private void Awake()
    {
        // Running the shared setup first gives this class JarringEffects and the shared door,
        // window, jukebox and piano containers, none of which this method replaces.
        base.Awake();
        //sfx---------
        lake = new ClipContainer(Resources.LoadAll("Sounds/World/Water/River"), WorldInteractions, 1, new Vector2(0, 0), true, false, false, 128, false);
        cardoor = new ClipContainer(Resources.LoadAll("Sounds/World/Car/Door"), Player, 1, new Vector2(0, 0), false, false, false, 128, false);
        girlScream = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Girl/scream"), Lights, 2, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        //needfriends
        //music
        nofriendsmusic = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/NoFriends"), Music, 1, new Vector2(0, 0), false, true, false, 128, false);
        charlierun = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Charlie/charliecry"), POIs, 1, new Vector2(0, 0), true, false, false, 128, false);
        scamper = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Charlie/Scamper"), POIs, 1, new Vector2(-0.1f, 0.1f), false, false, false, 128, false);
        crvoicemail = new ClipContainer(Resources.LoadAll("Sounds/World/Phone"), WorldInteractions, 1, new Vector2(0, 0), false, false, false, 128, false);
        //necleus
        ascrapbook = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/AScrapbook"), Stingers, 1, new Vector2(0, 0), false, false, false, 128, false);
        whatisthis = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/WhatisThis"), Stingers, 1, new Vector2(0, 0), false, false, false, 128, false);
        tainted1 = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/tainted1"), Stingers, 2, new Vector2(0, 0), false, false, false, 128, false);
        tainted2 = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/tainted2"), Stingers, 2, new Vector2(0, 0), true, false, false, 128, false);
        tainted = new Sequence(tainted1, tainted2, null);
        // The crows start and loop parts go to different buses, Lights and POIs, even though they
        // form one Sequence.
        crowsstart = new ClipContainer(Resources.LoadAll("Sounds/World/Crows/crows_start"), Lights, 2, new Vector2(0, 0), false, false, false, 128, false);
        crowsloop = new ClipContainer(Resources.LoadAll("Sounds/World/Crows/crows_loop"), POIs, 2, new Vector2(0, 0), true, false, false, 128, false);
        crows = new Sequence(crowsstart, crowsloop, null);
        //generator
        generatorstart = new ClipContainer(Resources.LoadAll("Sounds/World/Generator/generator_start"), WorldInteractions, 1, new Vector2(0, 0), false, false, false, 11, false);
        generatorloop = new ClipContainer(Resources.LoadAll("Sounds/World/Generator/generator_loop"), WorldInteractions, 6, new Vector2(0, 0), true, false, false, 10, false);
        generator = new Sequence(generatorstart, generatorloop, null);
    }
        }
