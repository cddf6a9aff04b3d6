/*
 * Scrolls the renderer's main texture offset along the enabled axes. The offset advances 0.01 per
 * physics step and wraps to 0 once it passes 1, so a full cycle takes about 101 steps.
 */
using UnityEngine;

public class ScrollTexture : MonoBehaviour 
{
	public bool bScrollX = false;
	public bool bScrollY = true;
	public float fScrollSpeed = 0.3f;
	
	float fScrollY, fScrollX;
	
	float i;

	void FixedUpdate()
	{
		i += 0.01f;
		
		if ( i > 1 )
		{
			i = 0;
		}
		
		if( bScrollY )
		{
			fScrollY = i;
		}
		
		if( bScrollX )
		{
			fScrollX = i;
		}
		
		renderer.material.SetTextureOffset( "_MainTex", new Vector2( fScrollX, fScrollY ) );
	}
}
