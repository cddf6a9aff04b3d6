/*
 * Wraps one AudioSource that a bus reuses for one clip after another. newChannel rebinds it to a
 * new ClipManager and target, Play starts it, and the spectrum and RMS readers measure what it
 * outputs. Occlusion attaches a single Occluder that keeps references to this channel and its bus.
 */
using UnityEngine;

public class AudioChannel
{
    public AudioBus bus;

	public ClipManager clip;
	public AudioSource audioSource;

    public float[] spectrumData;

    public float targetVolume;

    public Occluder occluder;

	public AudioChannel(AudioBus abus, GameObject target, ClipManager aclip, float aminDistance, float amaxDistance, int aspectrumSamples = 64)
	{
        newChannel(abus, target, aclip, aminDistance, amaxDistance, aspectrumSamples);
	}
	
	public void newChannel(AudioBus abus, GameObject target, ClipManager aclip, float aminDistance, float amaxDistance, int aspectrumSamples = 64)
	{
        if (audioSource == null)
        {
            // The source is created on first use on the target GameObject and reused afterwards.
            audioSource = target.AddComponent<AudioSource>();
        }
        else if (audioSource.gameObject != target)
        {
            // If the target changed, the old source is destroyed and a new one is added, so the
            // sound comes from the new object.
            GameObject.Destroy(audioSource);
            audioSource = target.AddComponent<AudioSource>();
        }

		bus = abus;
		clip = aclip;
		// This back link lets ClipManager.isPlaying check channel.clip == this; once a later clip
		// reuses the channel, the older manager no longer matches.
		clip.channel = this;

        targetVolume = clip.volume;
        audioSource.clip = clip.clip;
        audioSource.volume = abus.busVolume * targetVolume;
        // The clip's offset is added to 1, e.g. an offset of -0.05 gives pitch 0.95.
        audioSource.pitch = 1.0f + clip.pitchVariance;
		audioSource.loop = clip.looping;

        audioSource.dopplerLevel = 0;
        audioSource.minDistance = aminDistance;
        // The max distance comes from the clip, as set in ClipContainer.Play, and not from the
        // amaxDistance argument.
        audioSource.maxDistance = clip.maxDistance;

        audioSource.priority = clip.priority;

        audioSource.playOnAwake = false;

        spectrumData = new float[aspectrumSamples];
	}

    public float getSpectrumData(int index)
    {
        // The spectrum is refreshed only when index 0 is read, so callers must read index 0 first
        // in each pass, as mixChannel's loop does.
        if (index == 0)
        {
            audioSource.GetSpectrumData(spectrumData, 0, FFTWindow.Triangle);
        }
        // Scales by 10 and rounds to two decimals: 0.01234 becomes round(12.34)/100 = 0.12.
        return Mathf.Round(spectrumData[index] * 1000) / 100;
    }
	
	public void setChannelVolume(float volume)
    {
        // Negative volumes are clamped to 0, since mixChannel can subtract more than busVolume.
        if (volume < 0)
        {
            volume = 0;
        }
        audioSource.volume = volume;
	}
	
	public void Play()
	{
        if (clip.oneShot == false)
        {
            // A channel that is already playing is not restarted.
            if (audioSource.isPlaying == false)
            {
                audioSource.Play();
            }
        }
        else
        {
            // One-shot clips skip the isPlaying check, so repeated calls overlap on the same
            // source.
            audioSource.PlayOneShot(clip.clip, bus.busVolume * targetVolume);
        }
	}



    public void Occlusion()
    {
        if (occluder == null)
        {
            occluder = audioSource.gameObject.AddComponent<Occluder>();
            occluder.occludeChannel = this;
            occluder.occludeBus = bus;
            occluder.Initialize();
        }
    }

    public float GetRMS()
    {
        float rms = 0.0f;
        float totalSamples = 0.0f;

        //get samples:
        float[] dataSmp = new float[128];
        // Takes 128 output samples from channel 0; RMS is the square root of their mean square,
        // e.g. all samples at 0.5 give 0.5.
        audioSource.GetOutputData(dataSmp, 0);
        for (int cnt = 0; cnt < dataSmp.Length; cnt++)
        {
            totalSamples += (dataSmp[cnt] * dataSmp[cnt]);
        }
        rms = totalSamples / dataSmp.Length;

        //take sqrt
        rms = Mathf.Sqrt(rms);

        return rms;
    }
}
