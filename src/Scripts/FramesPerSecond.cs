/*
 * Counts frames over windows of at least half a second of real time and shows the latest rate as a
 * label in the top-left corner while enabled.
 */
using UnityEngine;

//The FPS overlay of the debug console: hidden until DebugScript.ShowFPS toggles it.
public class FramesPerSecond : MonoBehaviour
{
	private const float updateInterval = 0.5f;

	private float intervalStart;
	private int frames;
	private float fps;

	private void Awake()
	{
		enabled = false;
	}

	private void OnEnable()
	{
		// Restarting the window here keeps the time spent disabled out of the next average.
		intervalStart = Time.realtimeSinceStartup;
		frames = 0;
	}

	private void Update()
	{
		frames++;
		float elapsed = Time.realtimeSinceStartup - intervalStart;
		if(elapsed >= updateInterval)
		{
			fps = frames / elapsed;
			frames = 0;
			intervalStart = Time.realtimeSinceStartup;
		}
	}

	private void OnGUI()
	{
		GUI.Label(new Rect(10, 10, 200, 30), "FPS: " + Mathf.RoundToInt(fps));
	}
}
