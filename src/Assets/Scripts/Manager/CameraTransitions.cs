/*
 * Draws a full-screen colour that fades in or out. A hidden instance is made on first use and kept
 * across scene loads. Fade sets the target and rate, Update moves alpha toward the target, and
 * OnGUI paints it.
 */
using UnityEngine;

public class CameraTransitions : MonoBehaviour {

	static CameraTransitions instanceData;
	static CameraTransitions instance
	{
		get
		{
			if(instanceData == null)
			{
				GameObject obj = new GameObject("Camera Transitions");
				obj.hideFlags = HideFlags.HideInHierarchy;
				instanceData = obj.AddComponent<CameraTransitions>();
				DontDestroyOnLoad(obj);
			}
			return instanceData;
		}
	}

	private Texture2D texture;
	private Color color = Color.black;
	private float alpha;
	private float target;
	private float speed;

	//Fades a full-screen colour in over the given seconds (0 is at once).
	public static void FadeTo(Color color, float seconds)
	{
		instance.Fade(color, 1f, seconds);
	}

	//Fades the colour out again.
	public static void Stop(float seconds)
	{
		// Keeps the current colour and only lowers the target to 0.
		instance.Fade(instance.color, 0f, seconds);
	}

	void Fade(Color newcolor, float newtarget, float seconds)
	{
		texture = TextureBuilder.CreateColoredTexture(newcolor);
		color = newcolor;
		target = newtarget;
		// Rate in alpha per second: 0.5 s gives 2, so alpha goes from 0 to 1 in half a second.
		// Zero or negative seconds jump straight to the target.
		speed = seconds > 0f ? 1f / seconds : 0f;
		if(speed == 0f)
			alpha = target;
	}

	void Update()
	{
		alpha = Mathf.MoveTowards(alpha, target, speed * Time.deltaTime);
	}

	void OnGUI()
	{
		if(alpha <= 0f)
			return;

		GUI.depth = -2;
		GUI.color = new Color(1f, 1f, 1f, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture);
		GUI.color = Color.white;
	}
}
