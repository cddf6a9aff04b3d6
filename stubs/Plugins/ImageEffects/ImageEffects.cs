// Stand-in for Unity Pro's image effects (Standard Assets): camera components that keep their settings; nothing is drawn.
using UnityEngine;

public class SunShafts : MonoBehaviour
{
	public float sunShaftIntensity = 1f;
	public Color sunColor = Color.white;
}

public class Tonemapping : MonoBehaviour
{
}

public class Vignetting : MonoBehaviour
{
	public float intensity = 1f;
}

public class CameraMotionBlur : MonoBehaviour
{
}

public class GlowEffect : MonoBehaviour
{
	public float glowIntensity = 1f;
	public Color glowTint = Color.white;
}

public class GlobalFog : MonoBehaviour
{
	public Color globalFogColor = Color.grey;
	public float startDistance = 0f;
	public float globalDensity = 1f;
}

public class FastBloom : MonoBehaviour
{
	public float threshhold = 0.5f;
}

public class NoiseEffect : MonoBehaviour
{
}

public class Fisheye : MonoBehaviour
{
}

public enum AAMode { FXAA, DLAA }

public class AntialiasingAsPostEffect : MonoBehaviour
{
	public AAMode mode = AAMode.FXAA;
}

public class PlanarReflection : MonoBehaviour
{
}

public class GammaCorrectionEffect : MonoBehaviour
{
	public float gamma = 1f;
}
