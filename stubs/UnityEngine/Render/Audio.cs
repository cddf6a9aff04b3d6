// Stand-in for Unity's audio (UnityEngine): sources keep their settings and play silently for their clip's length.
using System;

namespace UnityEngine
{
	public enum AudioSpeakerMode
	{
		Stereo = 2,
		Surround = 4
	}

	public enum FFTWindow
	{
		Triangle = 1
	}

	public sealed class AudioClip : Object
	{
		// A placeholder clip lasts 1 s; the player may give a clip its real length.
		public float length = 1f;
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public sealed class AudioSettings
	{
		public static AudioSpeakerMode speakerMode = AudioSpeakerMode.Stereo;
	}

	// isPlaying holds for the clip's length (for ever while loop), in real time as Unity's mixer does; AudioListener.pause
	// holds the time still but the source still reports playing.
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public int priority = 128;
		public float dopplerLevel = 1f;
		public float minDistance = 1f;
		public float maxDistance = 500f;
		bool playing, woke, updated;
		float position, oneShotLeft, lastRealtime;

		public bool isPlaying
		{
			get { return playing || oneShotLeft > 0f; }
		}

		public float time
		{
			get { return position; }
			set { position = Mathf.Max(0f, value); }
		}

		public void Play()
		{
			woke = true;
			playing = true;
			position = 0f;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
		{
			if (clip == null)
				return;
			woke = true;
			oneShotLeft = Mathf.Max(oneShotLeft, clip.length);
		}

		public void Stop()
		{
			playing = false;
			position = 0f;
			oneShotLeft = 0f;
		}

		public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
		{
			Array.Clear(samples, 0, samples.Length);
		}

		public void GetOutputData(float[] samples, int channel)
		{
			Array.Clear(samples, 0, samples.Length);
		}

		protected internal override void EngineUpdate()
		{
			float now = Time.realtimeSinceStartup;
			float dt = updated ? now - lastRealtime : 0f;
			lastRealtime = now;
			updated = true;
			if (!woke)
			{
				woke = true;
				if (playOnAwake && clip != null)
					Play();
			}
			if (AudioListener.pause || !playing && oneShotLeft <= 0f)
				return;
			oneShotLeft -= dt;
			if (!playing)
				return;
			float len = clip != null ? clip.length : 0f;
			position += dt * Mathf.Abs(pitch);
			if (position < len)
				return;
			if (loop && len > 0f)
				position %= len;
			else
			{
				playing = false;
				position = 0f;
			}
		}
	}
}
