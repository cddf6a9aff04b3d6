/*
 * Caches a camera's glow, sun shafts, desaturation and colour-blend effects for subclasses to
 * tween. Awake does so for the base's cam, and SetCamera can switch cameras later.
 */
using UnityEngine;

//Base of the scripts that tween the camera's image effects.
public class ImageEffectsBaseScript : BaseScript
{
	protected GlowEffect glow;
	protected SunShafts sunshafts;
	protected DesaturationEffect desaturation;
	public ColorBlendEffect color3;

	protected new void Awake()
	{
		base.Awake();
		SetCamera(cam);
	}

	public void SetCamera(GameObject camera)
	{
		if(camera == null)
			return;

		// Missing effects stay null, except desaturation, which is added switched off.
		glow = camera.GetComponent<GlowEffect>();
		sunshafts = camera.GetComponent<SunShafts>();
		desaturation = DesaturationEffect.Find(camera);
		color3 = camera.GetComponent<ColorBlendEffect>();
	}
}
