using UnityEngine;

//Camera colour grading blended over the view by BlendAmount (0..1); the renderer reads the amount.
public class ColorBlendEffect : MonoBehaviour
{
	public float BlendAmount;
}
