using UnityEngine;

//Camera effect that drains the colour from the view (0 = full colour, 1 = grey); the renderer reads the amount.
public class DesaturationEffect : MonoBehaviour
{
	public float desaturateAmount;

	//The camera's effect, added (switched off) where the camera has none yet.
	public static DesaturationEffect Find(GameObject camera)
	{
		DesaturationEffect effect = camera.GetComponent<DesaturationEffect>();
		if(effect == null)
		{
			effect = camera.AddComponent<DesaturationEffect>();
			effect.enabled = false;
		}
		return effect;
	}
}
