/*
 * Plays a start container, then a coroutine on the AudioEngine found on Intro checks each frame
 * and starts loop once start ends. With no start, loop plays at once. Stop halts both, bumps stops
 * and plays end if set.
 */
using System.Collections;
using UnityEngine;

public class Sequence
{
	public Sequence(ClipContainer astart, ClipContainer aloop, ClipContainer aend = null)
	{
		audioEngine = GameObject.Find("Intro").GetComponent<AudioEngine>();
		start = astart;
		loop = aloop;
		end = aend;
	}

	public void Play(float avolume = 1f, GameObject acustomTarget = null)
	{
		volume = avolume;
		customTarget = acustomTarget;
		if (start != null)
		{
			start.Play(volume, customTarget);
			audioEngine.StartCoroutine(PlayLoop());
		}
		else
		{
			loop.Play(volume, customTarget);
		}
	}

	public IEnumerator PlayLoop()
	{
		float avolume = volume;
		GameObject target = customTarget;
		int played = stops;
		// The captured count lets Stop end this wait, so a stopped Sequence never starts loop
		// late.
		while (stops == played)
		{
			if (!start.isPlaying())
			{
				loop.Play(avolume, target);
				yield break;
			}
			yield return null;
		}
	}

	public void Stop()
	{
		if (start != null)
		{
			start.Stop();
		}
		loop.Stop();
		stops++;
		if (end != null)
		{
			end.Play(volume, customTarget);
		}
	}

	private AudioEngine audioEngine;

	private GameObject customTarget;

	private ClipContainer start;

	private ClipContainer loop;

	private ClipContainer end;

	private float volume;

	private int stops;
}
