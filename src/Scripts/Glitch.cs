/*
 * Gives a moment of screen static. Awake builds three 16×16 textures of random grey. While
 * Time.time is before glitchEnd, OnGUI stretches a random one of them over the screen at a
 * flickering alpha. GlitchEffect starts or lengthens a burst and plays the static sound, with an
 * Invoke that stops it at glitchEnd. It also starts the scared sound, which Update fades out once
 * the burst is over.
 */
using UnityEngine;

//Camera glitch: screen noise and the static sound for a moment (Slender sightings, teleports, losing).
public class Glitch : MonoBehaviour
{
	public bool sound = true;
	public bool scaredsound = true;
	public bool visuals = true;

	[System.NonSerialized]
	public DesaturationEffect desaturation;

	private AudioEngine audioEngine;
	private Texture2D[] noise;
	private float glitchEnd;
	private float alpha;
	private bool scared;

	private void Awake()
	{
		audioEngine = GetComponent<AudioEngine>();
		if(audioEngine == null)
			audioEngine = FindObjectOfType(typeof(AudioEngine)) as AudioEngine;

		GameObject cam = GameObject.Find("FPS/Main Camera");
		SetCamera(cam != null ? cam : gameObject);

		noise = new Texture2D[3];
		for(int i = 0; i < noise.Length; i++)
		{
			noise[i] = new Texture2D(16, 16, TextureFormat.ARGB32, false);
			for(int x = 0; x < 16; x++)
			{
				for(int y = 0; y < 16; y++)
				{
					float grey = Random.value;
					noise[i].SetPixel(x, y, new Color(grey, grey, grey, 1f));
				}
			}
			noise[i].Apply();
		}
	}

	//The effects that follow the view (desaturation) sit on this camera.
	public void SetCamera(GameObject cam)
	{
		desaturation = DesaturationEffect.Find(cam);
	}

	public void GlitchEffect(float duration, float intensity = 500f)
	{
		// A shorter call never cuts a running glitch short, because the later end time wins.
		glitchEnd = Mathf.Max(glitchEnd, Time.time + duration);
		// Intensity is mapped from 0..100 onto 0..1, so the default 500 gives full alpha 1 and 50
		// gives 0.5.
		alpha = Mathf.Clamp01(intensity / 100f);

		if(audioEngine == null)
			return;

		if(sound && audioEngine.staticglitch != null && duration > 0f)
		{
			audioEngine.staticglitch.Play(alpha);
			// The earlier stop is cancelled so that the sound lasts until the latest glitchEnd.
			CancelInvoke("StopSound");
			Invoke("StopSound", glitchEnd - Time.time);
		}

		if(scaredsound && audioEngine.scared != null && !audioEngine.scared.isPlaying())
		{
			audioEngine.scared.Play(1f);
			scared = true;
		}
	}

	private void StopSound()
	{
		audioEngine.staticglitch.Stop();
	}

	private void Update()
	{
		//The scared breathing dies away once the glitch is over.
		if(scared && Time.time > glitchEnd)
		{
			// The volume falls by 0.01 each frame, so from a volume of 1 it takes about 100 frames
			// to stop.
			float volume = audioEngine.scared.Volume() - 0.01f;
			if(volume <= 0f)
			{
				audioEngine.scared.Stop();
				scared = false;
			}
			else
				audioEngine.scared.Volume(volume);
		}
	}

	private void OnGUI()
	{
		if(!visuals || Time.time > glitchEnd || alpha <= 0f)
			return;

		GUI.color = new Color(1f, 1f, 1f, alpha * Random.Range(0.5f, 1f));
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), noise[Random.Range(0, noise.Length)]);
		GUI.color = Color.white;
	}
}
