/*
 * Adds chaser, glitch-music and fire sounds to the set built by the shared intro/flashback base,
 * after that base's own Awake.
 */
using UnityEngine;

public class CreepypastaAudio : IntroFlashbackSharedAudio
{
	private void Awake()
	{
		// The base setup runs first, so the bus fields passed below are already in place when each
		// container stores them.
		base.Awake();
        glitch = new ClipContainer(Resources.LoadAll("Sounds/Music/Game/glitch"), Music, 1, new Vector2(0, 0), true, true);
        // Each chaser container draws a pitch between 0.9 and 1.1 per play.
        chaserbreath = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Chaser/Breathing"), NonPlayer, 1, new Vector2(-0.1f, 0.1f));
        chasergrunt = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Chaser/Grunting"), NonPlayer, 1, new Vector2(-0.1f, 0.1f));
        chaserscream = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Chaser/Scream"), NonPlayer, 1, new Vector2(-0.1f, 0.1f));
        chaserchase = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Chaser/Chasing"), NonPlayer, 1, new Vector2(-0.1f, 0.1f));
        chaserpunch = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Chaser/Punch"), NonPlayer, 1, new Vector2(-0.1f, 0.1f));
        chasercaught = new ClipContainer(Resources.LoadAll("Sounds/NonPlayer/Chaser/Caught"), NonPlayer, 1, new Vector2(-0.1f, 0.1f));

        // Looping with crossfade on the ambiance bus, so each new play fades out the ambiance
        // bus's other channels.
        ambientfire = new ClipContainer(Resources.LoadAll("Sounds/Ambiance/Mountains/fire"), Ambiance, 1, new Vector2(0, 0), true, true);
	}	
}
