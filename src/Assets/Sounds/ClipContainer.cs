/*
 * Holds the pool of clips for one sound event and the voices currently playing it. Play picks a
 * random clip that differs from the last one when possible, wraps it in a new ClipManager, stores
 * it in a queue slot and passes it to the bus. The bus then chooses an AudioChannel. Stop,
 * isPlaying, Volume and isAudible scan the queue and can be narrowed to voices with a given name.
 */
using UnityEngine;
using System;

public class ClipContainer
{
    private ClipManager[] clipsInQueue;
	private AudioBus clipAudioBus;
    private AudioClip[] clips;
	private int clipVoices;
	private Vector2 pitchVariance;

	private bool looping;
    private bool crossfade;
    private bool fade;
    private bool randomStartTime;
    private int priority;

    private int randomIndex;

    public ClipContainer(UnityEngine.Object[] aclips, AudioBus aclipAudioBus, int aclipVoices, Vector2 apitchVariance, bool alooping = false, bool acrossfade = false, bool afade = false, int apriority = 128, bool arandomStartTime = false)
    {
        randomStartTime = arandomStartTime;
        priority = apriority;
        fade = afade;
        looping = alooping;
        crossfade = acrossfade;
        clipAudioBus = aclipAudioBus;
        clipVoices = aclipVoices;
        
        clips = new AudioClip[aclips.Length];
        // Copies the loaded Objects into a typed AudioClip array.
        System.Array.Copy(aclips, clips, aclips.LongLength);

        pitchVariance = apitchVariance;

        //dynamic clip voice pool
        clipsInQueue = new ClipManager[clipVoices];

        // Only a debug-build error is logged here; construction still goes on with several voices.
        if (crossfade == true)
        {
            if (clipVoices > 1)
            {
                if (Debug.isDebugBuild)
                {
                    Debug.LogError("AudioEngine Error: Multiple clip voices are not allowed when crossfading");
                }
            }
        }
    }

    //play a random clip in the clip array
    public void Play(float volume = 1.0f, GameObject customTarget = null, string name = "", float maxDistance = 500, bool oneShot = false)
    {
        // An empty folder yields no clips, so Play logs in debug builds and returns without sound.
        if (clips.Length <= 0)
        {
            if (Debug.isDebugBuild)
            {
                Debug.LogError("AudioEngine: Event was called but clipcontainer has no clips to play!");
            }
            return;
        }

        int queueIndex = getFreeQueueIndex();
        if (crossfade == true)
        {
            // Crossfading always reuses slot 0, overwriting the previous manager in that slot.
            queueIndex = 0;
        }
        if (queueIndex != -1)
        {
            int oldIndex = randomIndex;
            // Redraws until the index differs from the last one, e.g. with 3 clips and a last
            // index of 1, it draws until it gets 0 or 2; with a single clip it accepts the only
            // index.
            do
            {
                randomIndex = UnityEngine.Random.Range(0, clips.Length);
            } while (randomIndex == oldIndex && clips.Length > 1);
            // The manager draws its pitch offset and records its start time now.
            ClipManager clip = new ClipManager(clips[randomIndex], pitchVariance, volume, looping);
            clipsInQueue[queueIndex] = clip;
            clip.name = name;
            clip.maxDistance = maxDistance;
            clip.oneShot = oneShot;
            clip.priority = priority;
            float randomClipTime = 0.0f;
            if (randomStartTime == true)
            {
                // Random.Range with ints excludes 10, so the offset is length/2 down to length/9.
                randomClipTime = clip.clip.length / UnityEngine.Random.Range(2, 10);
            }
            // The bus picks or evicts a channel, applies any fade or crossfade, starts playback
            // and then seeks to randomClipTime.
            clipAudioBus.playClip(clip, crossfade, fade, customTarget, randomClipTime);
        }
    }

    public void Stop(string name = "")
    {
        for (int i = 0; i < clipVoices; i++)
        {
            if (clipsInQueue[i] != null)
            {
                if (clipsInQueue[i].isPlaying() == true)
                {
                    if (name == string.Empty || clipsInQueue[i].name == name)
                    {
                        // Containers with a fade or crossfade fade out through the bus's Crossfade
                        // when one exists; otherwise the voice stops at once.
                        if (clipAudioBus.crossFader != null && (crossfade == true||fade == true))
                        {
                            clipAudioBus.crossFader.FadeOutChannel(clipsInQueue[i].channel);
                        }
                        else if (name == string.Empty || clipsInQueue[i].name == name)
                        {
                            clipsInQueue[i].stopPlaying();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Because ClipManager.isPlaying also counts elapsed time against clip length, this can report
    /// true for a while after the source stops or is reused.
    /// </summary>
    public bool isPlaying(string name = "")
    {
        for (int i = 0; i < clipVoices; i++)
        {
            if (clipsInQueue[i] != null)
            {
                if (name == string.Empty || clipsInQueue[i].name == name)
                {
                    if (clipsInQueue[i].isPlaying())
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public float Volume(float volume = -1, string name = "")
    {
        for (int i = 0; i < clipVoices; i++)
        {
            if (clipsInQueue[i] != null)
            {
                if (clipsInQueue[i].channel != null)
                {
                    if (name == string.Empty || clipsInQueue[i].name == name)
                    {
                        if (clipsInQueue[i].isPlaying())
                        {
                            // -1 means read only. Otherwise the target volume is stored and the
                            // source is set to volume times busVolume, e.g. 0.5 with a bus at 0.8
                            // gives 0.4.
                            if (volume != -1)
                            {
                                clipsInQueue[i].channel.targetVolume = volume;
                                clipsInQueue[i].channel.audioSource.volume = volume * clipAudioBus.busVolume;
                            }
                            // Returns the source volume of the first matching playing voice, or 0
                            // if none matches.
                            return clipsInQueue[i].channel.audioSource.volume;
                        }
                    }
                }
            }
        }
        return 0;
    }

    public bool isAudible(string name = "")
    {
        for (int i = 0; i < clipVoices; i++)
        {
            if (clipsInQueue[i] != null)
            {
                if (name == string.Empty || clipsInQueue[i].name == name)
                {
                    if (clipsInQueue[i].isPlaying() == true)
                    {
                        // Audible means output RMS above 0.001 and a source volume above 0, so
                        // silent passages or a muted source count as inaudible.
                        if (clipsInQueue[i].channel.GetRMS() > .001f)
                        {
                            if (clipsInQueue[i].channel.audioSource.volume > 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the first empty or finished slot; if every voice is busy, it returns the slot with
    /// the least remaining time, e.g. remaining times [2.5, 0.7] give slot 1.
    /// </summary>
    private int getFreeQueueIndex() 
    {
        float[] remainingTimes = new float[clipVoices];

        for (int i = 0; i < clipVoices; i++)
        {
            if (clipsInQueue[i] == null)
            {
                return i;
            }
            else
            {
                if (clipsInQueue[i].isPlaying() == false)
                {
                    return i;
                }
                else
                {
                    //count remaining time for each queued clip
                    remainingTimes[i] = clipsInQueue[i].getRemainingTime();
                }
            }
        }

        // no free space, execute clip with least remaining playback time
        float minRemainingTime = remainingTimes[0];
        int minRemainingTimeIndex = 0;
        for (int i = 0; i < clipVoices; i++)
        {
            if (remainingTimes[i] < minRemainingTime)
            {
                minRemainingTime = remainingTimes[i];
                minRemainingTimeIndex = i;
            }
        }
        return minRemainingTimeIndex;
    }
}
