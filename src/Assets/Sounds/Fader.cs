/*
 * Groups buses so they can be set or faded as one. The constructor snapshots each bus volume as
 * the baseline. Volume sets or averages the group, Reset restores the baseline at once, and FadeTo
 * and FadeReset are per-frame coroutines that the caller must run.
 */
using System.Collections;
using UnityEngine;

public class Fader 
{
    private AudioBus[] audioBusses;
    private float[] volumes;

    public Fader(AudioBus[] paudioBusses)
    {
        audioBusses = paudioBusses;

        volumes = new float[audioBusses.Length];
        for (int i = 0; i < volumes.Length; i++)
        {
            volumes[i] = audioBusses[i].busVolume;
        }
    }

    public float Volume(float volume = -1)
    {
        float nspVolume = 0.0f;
        // -1 reads instead: returns the mean bus volume, e.g. buses at 1.0 and 0.5 give 0.75.
        if (volume == -1)
        {
            foreach (AudioBus bus in audioBusses)
            {
                nspVolume += bus.busVolume;
            }
            nspVolume = nspVolume / audioBusses.Length;
        }
        else
        {
            foreach (AudioBus bus in audioBusses)
            {
                bus.Volume(volume);
                nspVolume = volume;
            }
        }
        return nspVolume;
    }

    public void Reset()
    {
        for (int i = 0; i < volumes.Length; i++)
        {
            audioBusses[i].Volume(volumes[i]);
        }
    }

    public IEnumerator FadeTo(float volume, float time)
    {
        float startTime = Time.time;
        // FadeTo lerps from the baseline, not from the current volume, and ends once the fraction
        // reaches 1. The last volume set is whatever the final frame produced, which can fall just
        // short of the target.
        while ((Time.time - startTime) / time < 1.0f)
        {
            for (int i = 0; i < volumes.Length; i++)
            {
                audioBusses[i].Volume(Mathf.Lerp(volumes[i], volume, (Time.time - startTime) / time));
            }
            yield return null;
        }
    }

    public IEnumerator FadeReset(float time)
    {
        // FadeReset starts from the current volumes and lerps back to the baseline.
        float[] initialvolumes = new float[volumes.Length];
        for (int i = 0; i < volumes.Length; i++)
        {
            initialvolumes[i] = audioBusses[i].busVolume;
        }

        float startTime = Time.time;
        while ((Time.time - startTime) / time < 1.0f)
        {
            for (int i = 0; i < volumes.Length; i++)
            {
                audioBusses[i].Volume(Mathf.Lerp(initialvolumes[i], volumes[i], (Time.time - startTime) / time));
            }
            yield return null;
        }
    }
}
