using UnityEngine;

//Keeps a GUI camera at 16:9, letterboxed or pillarboxed inside the screen.
public class CameraAspect : MonoBehaviour
{
	private const float targetAspect = 16f / 9f;

	private void Start()
	{
		RefreshCameraAspect();
	}

	public void RefreshCameraAspect()
	{
		float scale = ((float)Screen.width / Screen.height) / targetAspect;

		if(scale < 1f)
			camera.rect = new Rect(0f, (1f - scale) / 2f, 1f, scale);
		else
			camera.rect = new Rect((1f - 1f / scale) / 2f, 0f, 1f / scale, 1f);
	}
}
