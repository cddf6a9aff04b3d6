/*
 * A component that AudioBus adds at runtime and links to a single bus; it runs that bus's fades as
 * coroutines. Each public call first stops every coroutine on this component, so a new fade
 * cancels any fade already running on any channel of the bus. Each step changes volume by fadeRate
 * times the bus volume times the channel's target volume, every 0.04 s. At the default 0.01 a full
 * fade takes about 100 steps, or about 4 s.
 */
using System.Collections;
using UnityEngine;

public class Crossfade : MonoBehaviour
{
    [System.NonSerialized]
    public AudioBus audioBus;

    public float fadeRate = 0.01f;

    public void CrossFade(AudioChannel aFadeInChannel)
    {
        StopAllCoroutines();

        // The incoming channel starts silent before it is synced and faded in.
        aFadeInChannel.setChannelVolume(0);

        // Aligns the new channel's playback position with a channel already playing, so crossfaded
        // loops stay in step.
        SyncChannels(aFadeInChannel);

        StartCoroutine(fadeIn(aFadeInChannel));
        StartCoroutine(fadeOutAll(aFadeInChannel));
    }

    public void FadeInChannel(AudioChannel aFadeInChannel)
    {
        StopAllCoroutines();

        aFadeInChannel.setChannelVolume(0);
        StartCoroutine(fadeIn(aFadeInChannel));
    }

    public void FadeOutChannel(AudioChannel aFadeOutChannel)
    {
        StopAllCoroutines();

        StartCoroutine(fadeOutSingle(aFadeOutChannel));
    }

    IEnumerator fadeIn(AudioChannel fadeInChannel)
    {
        if (fadeInChannel != null)
        {
            // Rises until it reaches the bus volume times the target; the last step can go past
            // the target.
            while (fadeInChannel.audioSource.volume < (audioBus.busVolume * fadeInChannel.targetVolume))
            {
                fadeInChannel.audioSource.volume += fadeRate * audioBus.busVolume * fadeInChannel.targetVolume;

                yield return new WaitForSeconds(.04f);
            }
        }
    }

    /// <summary>
    /// Lowers every other playing channel on the bus each step and stops any that reach 0; it ends
    /// once a pass finds none still playing.
    /// </summary>
    IEnumerator fadeOutAll(AudioChannel fadeInChannel)
    {
        int activeChannels = 0;
        do
        {
            activeChannels = 0;
            for (int i = 0; i < audioBus.maxVoices; i++)
            {
                if (audioBus.AudioChannels[i] != null)
                {
                    if (fadeInChannel != null)
                    {
                        if (audioBus.AudioChannels[i] == fadeInChannel)
                        {
                            continue;
                        }
                    }
                    if (audioBus.AudioChannels[i].audioSource.isPlaying)
                    {
                        activeChannels++;
                        audioBus.AudioChannels[i].audioSource.volume -= fadeRate * audioBus.busVolume * audioBus.AudioChannels[i].targetVolume;

                        if (audioBus.AudioChannels[i].audioSource.volume <= 0)
                        {
                            audioBus.AudioChannels[i].audioSource.Stop();
                        }
                    }
                }
            }

            yield return new WaitForSeconds(.04f);

        } while (activeChannels > 0);
    }

    IEnumerator fadeOutSingle(AudioChannel fadeOutChannel)
    {
        if (fadeOutChannel != null)
        {
            // Volume drops only while the source is playing; the source is stopped once volume
            // reaches 0.
            while (fadeOutChannel.audioSource.volume > 0)
            {
                if (fadeOutChannel.audioSource.isPlaying)
                {
                    fadeOutChannel.audioSource.volume -= fadeRate * audioBus.busVolume * fadeOutChannel.targetVolume;
                }
                yield return new WaitForSeconds(.04f);
            }
            fadeOutChannel.audioSource.Stop();
        }
    }

    void SyncChannels(AudioChannel aFadeInChannel)
    {
        for (int i = 0; i < audioBus.maxVoices; i++)
        {
            if (audioBus.AudioChannels[i] != null)
            {
                if (audioBus.AudioChannels[i] == aFadeInChannel)
                {
                    continue;
                }
                if (audioBus.AudioChannels[i].audioSource.isPlaying)
                {
                    // If several channels are playing, the last one in slot order sets the
                    // position.
                    aFadeInChannel.clip.setClipTime(audioBus.AudioChannels[i].clip.getClipTime());
                }
            }
        }
    }
}
