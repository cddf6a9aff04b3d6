/*
 * Describes one play of one clip: the clip, its drawn pitch offset, its settings and the channel
 * it ended up on. Timing is tracked from Time.time, measured against a recorded start, and not
 * read from the AudioSource. setClipTime shifts that start and seeks the source together, and the
 * bus must link a channel before that call.
 */
using UnityEngine;

public class ClipManager
{
    public AudioClip clip;
    public float pitchVariance;
    public float maxDistance;
    public AudioChannel channel;
    public float volume;
    public bool looping;
    public string name;
    public bool oneShot;
    public int priority;

    private float startTime;

    public ClipManager(AudioClip setClip, Vector2 apitchVariance, float avolume, bool alooping)
    {
        clip = setClip;
        volume = avolume;
        looping = alooping;
        // Drawn once per play from the container's pitch range.
        pitchVariance = UnityEngine.Random.Range(apitchVariance.x, apitchVariance.y);
        startTime = Time.time;
    }

    public bool isPlaying()
    {
        if (channel != null)
        {
            if (channel.audioSource != null && channel.clip == this)
            {
                if (channel.audioSource.isPlaying)
                {
                    return true;
                }
            }
        }
        // The timing fallback keeps a manager "playing" until its clip length has elapsed, even
        // after its channel moves on to another clip.
        if (Time.time - startTime <= clip.length)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public float getRemainingTime()
    {
        return (clip.length - (Time.time - startTime));
    }

    public float getClipTime()
    {
        // The modulo wraps for looping clips, e.g. 25 s elapsed on a 10 s clip gives 5 s.
        return ((Time.time - startTime) % clip.length);
    }

    public void setClipTime(float ptime)
    {
        startTime = Time.time - ptime;
        channel.audioSource.time = ptime;
    }

    public void stopPlaying()
    {
        if (channel != null)
        {
            // Looping is turned off first, then Stop is repeated until the source reports it is no
            // longer playing.
            channel.audioSource.loop = false;
            while (channel.audioSource.isPlaying)
            {
                channel.audioSource.Stop();
            }
        }
    }
}
