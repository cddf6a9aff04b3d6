/*
 * While the channel plays, a line cast from the listener to the source sets a target of 0.3 or
 * full. The occlusion factor steps toward that target by 0.05 each frame and scales the channel's
 * volume with the bus and target volumes. The listener is found lazily.
 */
using UnityEngine;

//Muffles an audio channel while something solid stands between the listener and the sound.
public class Occluder : MonoBehaviour
{
	public AudioChannel occludeChannel;
	public AudioBus occludeBus;

	private const float occludedVolume = 0.3f;
	private const float fadeRate = 0.05f;

	private AudioListener listener;
	private float occlusion = 1f;

	public void Initialize()
	{
		listener = FindObjectOfType(typeof(AudioListener)) as AudioListener;
	}

	private void Update()
	{
		if(occludeChannel == null || occludeChannel.audioSource == null || !occludeChannel.audioSource.isPlaying)
			return;

		if(listener == null)
		{
			Initialize();
			if(listener == null)
				return;
		}

		float target = IsOccluded() ? occludedVolume : 1f;
		// Writes nothing while fully clear. Going from 1 to 0.3 takes 14 frames.
		if(occlusion == 1f && target == 1f)
			return;

		occlusion = Mathf.MoveTowards(occlusion, target, fadeRate);
		occludeChannel.setChannelVolume(occludeBus.busVolume * occludeChannel.targetVolume * occlusion);
	}

	private bool IsOccluded()
	{
		Transform source = occludeChannel.audioSource.transform;
		RaycastHit hit;

		if(Physics.Linecast(listener.transform.position, source.position, out hit))
		{
			//The sounding object's own colliders do not hide it.
			return hit.transform != source && !hit.transform.IsChildOf(source) && !source.IsChildOf(hit.transform);
		}
		return false;
	}
}
