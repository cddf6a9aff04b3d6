/*
 * Plays ambient audio on a self-rescheduling timer. PlaySound moves this object to a random spot
 * near the player. It then takes the fire, storm or normal branch from the flags at the bottom and
 * starts or stops containers on audioEngine. Storm cycles can also run LightningFlash, which turns
 * sun on for single frames. ToggleOutside cancels pending timers and runs PlaySound at once.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class AmbientScript : BaseScript
{
	private void OnEnable()
	{
		// Only the storm and normal branches schedule the next PlaySound, so after a fire or lost
		// cycle nothing runs until ToggleOutside or a re-enable.
		Invoke("PlaySound", 0.5f);
	}

	public void PlaySound()
	{
		if (!view.lost)
		{
			Vector3 direction = Random.insideUnitCircle.normalized;
			// Int Random.Range gives 0 to 44, drawn separately per axis, so the offset has no
			// fixed radius; height stays the player's.
			transform.position = player.transform.position + new Vector3(direction.x * Random.Range(0, 45), 0f, direction.y * Random.Range(0, 45));
			if (fire)
			{
				if (audioEngine.outsidewind.isPlaying())
				{
					audioEngine.outsidewind.Stop();
				}
				if (audioEngine.factorybass.isPlaying())
				{
					audioEngine.factorybass.Stop();
				}
				if (!audioEngine.ambientfire.isPlaying())
				{
					audioEngine.ambientfire.Play(0.8f);
				}
			}
			else if (storm)
			{
				if (audioEngine.outsidewind.isPlaying())
				{
					audioEngine.outsidewind.Stop();
				}
				if (!audioEngine.rainInside.isPlaying())
				{
					audioEngine.rainInside.Play();
				}
				// About 10% of storm cycles get thunder plus a flash; a fresh draw gives rolling
				// thunder on half the rest, about 45% overall.
				if (Random.value > 0.9f)
				{
					audioEngine.thunder.Play();
					Lightning();
				}
				else if (Random.value > 0.5f)
				{
					audioEngine.thunderRolling.Play();
				}
				float delay = Random.Range(5, 25);
				// delay is a whole 5 to 24 seconds and the flash lands 0 to 4 seconds earlier,
				// e.g. 5 minus 4 fires it after 1 second.
				Invoke("Lightning", delay - Random.Range(0, 5));
				Invoke("PlaySound", delay);
			}
			else
			{
				if (audioEngine.ambientfire != null && audioEngine.ambientfire.isPlaying())
				{
					audioEngine.ambientfire.Stop();
				}
				if (outside)
				{
					if (!audioEngine.outsidewind.isPlaying())
					{
						audioEngine.outsidewind.Play(windvolume);
					}
					if (Random.value > 0.8 && playRareSounds)
					{
						audioEngine.outsiderare.Play(1f, gameObject);
					}
					else if (daytime)
					{
						if (sun.intensity >= 0.4f)
						{
							audioEngine.outsidecommonday.Play(1f, gameObject);
						}
					}
					else
					{
						audioEngine.outsidecommonnight.Play(0.7f, gameObject);
					}
					// The flag is static, so once echoes plays for any instance it blocks this
					// roll for all of them; each outside cycle has about a 1% chance.
					if (!playedCreepySound && Random.value > 0.99f)
					{
						audioEngine.echoes.Play(0.5f);
						playedCreepySound = true;
					}
				}
				else if (!audioEngine.factorybass.isPlaying())
				{
					audioEngine.factorybass.Play();
				}
				// Drops every pending Invoke on this script, including a leftover storm Lightning,
				// before the next PlaySound 3 to 14 seconds out.
				CancelInvoke();
				Invoke("PlaySound", Random.Range(3, 15));
			}
		}
		else
		{
			audioEngine.outsidewind.Stop();
		}
	}

	public void Lightning()
	{
		int fstrikes = Random.Range(1, 4);
		StartCoroutine(LightningFlash(fstrikes));
	}

	private System.Collections.IEnumerator LightningFlash(int fstrikes)
	{
		while (fstrikes > 0)
		{
			yield return new WaitForSeconds(Random.Range(0f, 0.1f));
			lightning = true;
			sun.shadows = LightShadows.None;
			sun.enabled = true;
			sun.intensity = 10f;
			fstrikes--;
			yield return null;
			lightning = false;
			sun.enabled = false;
			sun.intensity = 0f;
			yield return null;
		}
	}

	public void ToggleOutside(bool toggle)
	{
		outside = toggle;
		CancelInvoke();
		PlaySound();
	}

	public static bool playedCreepySound;

	public bool playRareSounds = true;

	public bool daytime = true;

	public bool outside = true;

	public float windvolume = 0.3f;

	public bool storm;

	public bool fire;

	[System.NonSerialized]
	public bool lightning;
}
