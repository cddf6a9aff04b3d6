/*
 * Darkens the scene fog while the player is inside this trigger and restores the fog values cached
 * in Awake when they leave. While inside, a coroutine now and then enables the component for a
 * single frame so OnGUI flashes a random full-screen image. Entering and exiting both stop all
 * running coroutines first, so a darkening and a restoring loop never run at once.
 */
using UnityEngine;
using System.Collections;
public class CharlieVolume : MonoBehaviour
{
    
    public float fogNear = 5;
    public float fogFar = 25;
    
    public Texture[] Images;
    private float fogNearCache;
    private float fogFarCache;
    public float speed = 0.1f;
	
	private Color fogColorCache;

	public void Awake()
	{
		fogNearCache = RenderSettings.fogStartDistance;
		fogFarCache = RenderSettings.fogEndDistance;
		fogColorCache = RenderSettings.fogColor;

	} 

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == Game.player)
        {
			StopAllCoroutines();
            StartCoroutine(FlashImages());
            StartCoroutine(Darkness(true));
        }
    }
    
    public void OnTriggerExit(Collider other)
    {
        
        if (other.gameObject == Game.player)
        {
            StopAllCoroutines();
            StartCoroutine(Darkness(false));
        }
    }
    private IEnumerator FlashImages()
    {
        while(true)
        {
            // The int overload excludes the maximum, so waits last 10 to 59 seconds, and only
            // about one in five of them shows an image.
            yield return new WaitForSeconds(Random.Range(10, 60));
            if (Random.value > 0.8f)
                enabled = true;
            yield return null;
            // Disabled again after one frame so the image appears as a single flash.
            enabled = false;
        }
    }
    private void OnGUI()
    {
        StereoGUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Images[Random.Range(0, Images.Length)], ScaleMode.StretchToFill, true, 0);
    }
    private IEnumerator Darkness(bool toggle)
    {
        if(toggle == true)
        {
            // Each frame the fog start drops by speed, the end by ten times speed and each colour
            // channel by a hundredth of speed; with speed 0.1 the end falls one unit a frame, so
            // going from 100 to 25 takes 75 frames. Distances can land up to one step below their
            // targets.
            while (RenderSettings.fogStartDistance > fogNear || RenderSettings.fogEndDistance > fogFar || RenderSettings.fogColor != Color.black)
            {
                if (RenderSettings.fogStartDistance > fogNear)
                    RenderSettings.fogStartDistance -= speed;
                if (RenderSettings.fogEndDistance > fogFar)
                    RenderSettings.fogEndDistance -= speed * 10;
                if (RenderSettings.fogColor != Color.black)
                    RenderSettings.fogColor = new Color(Mathf.Clamp01(RenderSettings.fogColor.r - speed * 0.01f), Mathf.Clamp01(RenderSettings.fogColor.g - speed * 0.01f), Mathf.Clamp01(RenderSettings.fogColor.b - speed * 0.01f));
                yield return null;
            }
        }
        else
        {
            // Restoring climbs at speed for the start and five times speed for the end, while
            // colour channels are clamped at the cached values.
            while (RenderSettings.fogStartDistance < fogNearCache || RenderSettings.fogEndDistance < fogFarCache || RenderSettings.fogColor != fogColorCache)
            {
                if (RenderSettings.fogStartDistance < fogNearCache)
                    RenderSettings.fogStartDistance += speed;
                if (RenderSettings.fogEndDistance < fogFarCache)
                    RenderSettings.fogEndDistance += speed * 5;
                if (RenderSettings.fogColor != fogColorCache)
			  	RenderSettings.fogColor = new Color(Mathf.Clamp (RenderSettings.fogColor.r + speed * 0.01f, 0,fogColorCache.r),Mathf.Clamp (RenderSettings.fogColor.g + speed * 0.01f, 0,fogColorCache.g),Mathf.Clamp (RenderSettings.fogColor.b + speed * 0.01f, 0,fogColorCache.b));
                yield return null;
            }
        }
    }
}
