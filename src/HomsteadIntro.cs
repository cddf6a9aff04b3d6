/*
 * Runs the level's opening sequence on a GameObject created on demand. The screen starts black
 * with player controls off while the intro music and audio play. The camera then turns on and
 * control returns. The music is ducked under a voice line and then restored, after which the
 * object destroys itself.
 */
using UnityEngine;
using System.Collections;

public class HomsteadIntro : MonoBehaviour {

	static HomsteadIntro instanceData;


	public static void StartHomeSteadIntro()
	{
		// Unity reports a destroyed object as null, so a new host object is created if a previous
		// sequence has finished.
		if(instanceData == null)
			instanceData = new GameObject("Homestead Opening Sequence").AddComponent<HomsteadIntro>();
		
		// Calling this again while a sequence is running starts a second one on the same object.
		instanceData.StartIntroSequence();
	}


	void StartIntroSequence()
	{
		Game.controls.pauseable = false;
		StartCoroutine(IntroSequence());
	}

	private IEnumerator IntroSequence()
	{
		// The black fade and the disabled controls hide the scene until the camera-on cue about
		// 5.5 seconds later.
		CameraTransitions.FadeTo(Color.black,0f);
		yield return new WaitForSeconds(0.01f);
		Game.controls.pauseable = false;
		Game.controls.TogglePlayerControls(false);
		Game.audioEngine.homesteadopeningmusic.Play(1f,null,string.Empty,500f);
		Game.audioEngine.homesteadintro.Play(1f,null,string.Empty,500f);
		yield return new WaitForSeconds(4.5f);
		Game.audioEngine.camfoley.Play(1f,null,string.Empty,500f);
		yield return new WaitForSeconds(1f);
		Game.audioEngine.cameraon.Play(1f,null,string.Empty,500f);
		yield return new WaitForSeconds(.15f);
		CameraTransitions.Stop(0f);
		Game.controls.pauseable = true;
		Game.controls.TogglePlayerControls(true);
		yield return new WaitForSeconds(.3f);
		Game.audioEngine.camfoley.Stop(string.Empty);
		yield return new WaitForSeconds(1.35f);
		// Waiting on the duck coroutine makes the voice line start only after the music reaches 35
		// percent.
		yield return StartCoroutine(DuckAudio(1f,0.35f,2f));
		Game.audioEngine.crintro.Play(1f,null,string.Empty,500f);
		yield return new WaitForSeconds(9.5f);
		yield return StartCoroutine(DuckAudio(0.35f,1f,2f));
		// Destroying the whole host object also clears the static reference.
		Destroy(this.gameObject);
	}

	/// <summary>
	/// Linearly moves the music volume from starting to ending over the given seconds. For example,
	/// ducking from 1 to 0.35 over 2 seconds gives 0.675 at 1 second. Lerp clamps its factor, so
	/// the value lands on ending and the Approximately check stops the loop.
	/// </summary>
	private IEnumerator DuckAudio(float starting, float ending, float time)
	{
		float startTime = Time.time;
		float value = starting;
		while(!Mathf.Approximately(value, ending))
		{
			value = Mathf.Lerp(starting,ending,((Time.time - startTime) / time));
			Game.audioEngine.homesteadopeningmusic.Volume(value);
			yield return null;
		}
	}
}
