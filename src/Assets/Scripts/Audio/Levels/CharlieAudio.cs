/*
 * Builds the sound set for one level when the component wakes. Each ClipContainer loads every
 * asset under a Resources folder and ties it to a bus, along with a voice count, a pitch range and
 * playback flags. Some start and loop parts are paired into a Sequence. Playing and stopping
 * happen later through these containers, which keep the bus references they receive here.
 */
using UnityEngine;

public class CharlieAudio : AudioEngine
{
	private void Awake()
	{
		// The base Awake runs before any container is built, because each container stores the bus
		// reference passed below and keeps using it.
		base.Awake();

        // Looping and crossfaded: ClipContainer forces every play into queue slot 0, and the bus's
        // Crossfade fades out the bus's other channels as this one fades in.
        music1 = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/sm_music_1"), Music, 1, new Vector2(0, 0), true, true);
        whisperRiser = new ClipContainer(Resources.LoadAll("Sounds/Ambiance/Whispers"), Player, 1, new Vector2(0, 0));
        // The pitch offset is drawn per play from this range, so pitch lands between 0.9 and 1.1.
        POIWarped = new ClipContainer(Resources.LoadAll("Sounds/World/POIWarped"), Player, 1, new Vector2(-0.1f, 0.1f));
        lake = new ClipContainer(Resources.LoadAll("Sounds/World/Water/Lake"), WorldInteractions, 1, new Vector2(0, 0), true);
        charliesparentsdistorted = new ClipContainer(Resources.LoadAll("Sounds/Ambiance/DistortedReverb"), WorldInteractions, 1, new Vector2(0, 0), true, true);
        // The trailing arguments turn crossfade and fade off, keep the default priority of 128,
        // and start at a random offset: a 6 s clip starts at 6 divided by an integer from 2 to 9,
        // that is 3 s down to about 0.67 s.
        charlieding = new ClipContainer(Resources.LoadAll("Sounds/World/Toys/ding"), Lights, 1, new Vector2(0, 0), true, false, false, 128, true);
        charliedingwarped = new ClipContainer(Resources.LoadAll("Sounds/World/Toys/dingWarped"), Lights, 1, new Vector2(0, 0), true);
        // Two voices let two plays overlap; a third play replaces the voice with the least
        // remaining time.
        tentaclewrap = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Slender/Wrap"), Lights, 2, new Vector2(0, 0));

        charlieparentshectic1_1 = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/CharlieParents/charliesparents1-1"), Lights, 1, new Vector2(0, 0));
        // Only the second part loops; the first part plays once.
        charlieparentshectic1_2 = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/CharlieParents/charliesparents1-2"), Lights, 1, new Vector2(0, 0), true);
        charlieparentshectic1 = new Sequence(charlieparentshectic1_1, charlieparentshectic1_2);

        charlieparentshectic2_1 = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/CharlieParents/charliesparents2-1"), LoudVO, 1, new Vector2(0, 0));
        charlieparentshectic2_2 = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/CharlieParents/charliesparents2-2"), LoudVO, 1, new Vector2(0, 0), true);
        charlieparentshectic2 = new Sequence(charlieparentshectic2_1, charlieparentshectic2_2);

        charlieparentshectic3 = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/CharlieParents/charliesparents3"), LoudestVO, 1, new Vector2(0, 0));

        charliesparentstalking1 = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/CharlieParents/charliesparents0-0"), Lights, 1, new Vector2(0, 0));
        charliesparentstalking2 = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/CharlieParents/CharlieParentsTalking"), WorldInteractions, 1, new Vector2(0, 0), true);
        charliesparentstalking = new Sequence(charliesparentstalking1, charliesparentstalking2);
        charliesparentsshoutout = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/CharlieParents/charliesparents0-2"), Lights, 1, new Vector2(0, 0));

        scared = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Charlie/scaredboy"), Player, 1, new Vector2(0, 0.1f), true);
        // A range whose ends are equal gives a fixed offset, so every play runs at pitch 1.1.
        charliescreamfast = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Charlie/ScreamFast"), Player, 1, new Vector2(0.1f, 0.1f));
        charliescreamlong = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Charlie/ScreamLong"), Player, 1, new Vector2(0.1f, 0.1f));
    }	
}
