using UnityEngine;
#if (UNITY_IPHONE)
using iOS = UnityEngine.iOS;
#endif

public class AudioBus
{
	public string BusName;
	public GameObject channelTarget;
    public float[] spectrumData;
    public float minDistance;
    public float maxDistance;

    private int spectrumSamples = 32;
    private float dynamicMixerThreshold = 0.2f;

    public float busVolume = 1.0f;
	
	public AudioChannel[] AudioChannels;
	public int maxVoices;
	
	public Crossfade crossFader;

    public bool checkIfAllowed;
    private bool occlusion;

	public AudioBus(string aBusName, int amaxVoices, float abusVolume, GameObject achannelTarget, float aminDistance = 3.0f, float amaxDistance = 500.0f, bool aocclusion = false, bool acheckIfAllowed = false)
	{
		BusName = aBusName;
		channelTarget = achannelTarget;
		maxVoices = amaxVoices;

		busVolume = abusVolume;

        minDistance = aminDistance;
        maxDistance = amaxDistance;

        occlusion = aocclusion;

		AudioChannels = new AudioChannel[maxVoices];

        spectrumData = new float[spectrumSamples];

        checkIfAllowed = acheckIfAllowed;
	}
	
	public void playClip(ClipManager clipToPlay, bool crossfade, bool fade, GameObject customtarget, float time = 0)
	{
        if (checkIfAllowed && !Application.isEditor)
        {
#if (UNITY_ANDROID)
            return;
#endif
#if (UNITY_IPHONE)
             if (iOS.Device.generation == iOS.DeviceGeneration.iPad1Gen ||
                 iOS.Device.generation == iOS.DeviceGeneration.iPad2Gen ||
                 iOS.Device.generation == iOS.DeviceGeneration.iPodTouch1Gen ||
                 iOS.Device.generation == iOS.DeviceGeneration.iPhone ||
                 iOS.Device.generation == iOS.DeviceGeneration.iPhone3G ||
                 iOS.Device.generation == iOS.DeviceGeneration.iPhone3GS ||
                 iOS.Device.generation == iOS.DeviceGeneration.iPodTouch2Gen ||
                 iOS.Device.generation == iOS.DeviceGeneration.iPodTouch3Gen ||
                 iOS.Device.generation == iOS.DeviceGeneration.iPad1Gen ||
                 iOS.Device.generation == iOS.DeviceGeneration.iPhone4)
                 return;
#endif
        }
        //select next unused channel in bus:
        int channel = getUnusedChannel();

        if (channel != -1)
		{
            //create new audioChannel if it doesnt exist yet.
            if (AudioChannels[channel] != null)
            {
                if (customtarget != null)
                {
                    AudioChannels[channel].newChannel(this, customtarget, clipToPlay, minDistance, maxDistance);
                }
                else
                {
                    AudioChannels[channel].newChannel(this, channelTarget, clipToPlay, minDistance, maxDistance);
                }
            }
            else
            {
                if (customtarget != null)
                {
                    AudioChannels[channel] = new AudioChannel(this, customtarget, clipToPlay, minDistance, maxDistance);
                }
                else
                {
                    AudioChannels[channel] = new AudioChannel(this, channelTarget, clipToPlay, minDistance, maxDistance);
                }
            }

            //Add crossfader if needed:
            if (crossfade == true || fade == true)
            {
                if (crossFader == null)
                {
                    crossFader = GameObject.Find("Intro").AddComponent<Crossfade>();
                    crossFader.audioBus = this;
                }
                if (crossfade == true)
                {
                    crossFader.CrossFade(AudioChannels[channel]);
                }
                else
                {
                    crossFader.FadeInChannel(AudioChannels[channel]);
                }
            }

            //Set occlusion if applicable:
            if (occlusion)
            {
                AudioChannels[channel].Occlusion();
            }
            
            //Play the sound:
            AudioChannels[channel].Play();

            AudioChannels[channel].clip.setClipTime(time);
        }
        else
        {
            if (Debug.isDebugBuild)
            {
                Debug.LogWarning("Failed to create sound for: " + BusName);
            }
        }
    }


    private int getUnusedChannel()
    {
        //find unused or dead channel:
        float minTime = 10.0f;
        int minTimeIndex = -1;
        for (int i = 0; i < maxVoices; i++)
        {
            if (AudioChannels[i] == null)
            {
                return i;
            }
            else
            {
                if (AudioChannels[i].audioSource == null)
                {
                    return i;
                }
                else
                {
                    if (AudioChannels[i].audioSource.isPlaying == false)
                    {
                        return i;
                    }
                    else
                    {
                        //channel in use -> check time remaining of this channel:
                        float timeRemaining = AudioChannels[i].audioSource.clip.length - AudioChannels[i].audioSource.time;
                        if (timeRemaining < minTime)
                        {
                            minTime = timeRemaining;
                            minTimeIndex = i;
                        }
                    }
                }
            }
        }

        if (minTimeIndex != -1)
        {
            //channels are full -> return channel with shortest remaining channel length (and stop that channel fist)
            AudioChannels[minTimeIndex].audioSource.Stop();
            return minTimeIndex;
        }

        return -1;
    }

    //volume:
    public void Volume(float volume)
    {
        busVolume = volume;

        foreach (AudioChannel channel in AudioChannels)
        {
            if (channel != null && channel.audioSource != null)
            {
                channel.setChannelVolume(channel.targetVolume * busVolume);
            }
        }
    }

    //stop:
    public void Stop()
    {
        foreach (AudioChannel channel in AudioChannels)
        {
            if (channel != null && channel.audioSource != null)
            {
                if (channel.audioSource.isPlaying)
                {
                    if (crossFader != null)
                    {
                        crossFader.FadeOutChannel(channel);
                    }
                    else
                    {
                        channel.audioSource.Stop();
                    }
                }
            }
        }
    }

    public void mixChannel(AudioChannel channel, int channelPosition)
    {
        string specDebugMsg = string.Empty;

        spectrumData = new float[spectrumSamples];

        for (int i = 0; i < maxVoices; i++)
        {
            if (AudioChannels[i] != null)
            {
                if (AudioChannels[i].audioSource.isPlaying == true)
                {
                    for (int j = 0; j < spectrumSamples; j++)
                    {
                        spectrumData[j] += AudioChannels[i].getSpectrumData(j);
                    }
                }
            }
        }
        for (int j = 0; j < spectrumSamples; j++)
        {
            spectrumData[j] += channel.getSpectrumData(j);
            specDebugMsg += spectrumData[j] + "~";
            if (spectrumData[j] >= dynamicMixerThreshold)
            {
                channel.setChannelVolume(busVolume - (spectrumData[j] - dynamicMixerThreshold));
                break;
            }
        }

        AudioChannels[channelPosition] = channel;
    }
}
