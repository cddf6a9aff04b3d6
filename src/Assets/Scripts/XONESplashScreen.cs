/*
 * Component that only holds a splash texture set in the Inspector.
 */
using UnityEngine;

public class XONESplashScreen : MonoBehaviour 
{
	
	public Texture2D splashScreen;

}
