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
	public float intensity;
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
	public Color globalFogColor;
	public float startDistance;
	public float globalDensity;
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

public enum AAMode { DLAA }

public class AntialiasingAsPostEffect : MonoBehaviour
{
	public AAMode mode;
}

public class PlanarReflection : MonoBehaviour
{
}

public class GammaCorrectionEffect : MonoBehaviour
{
	public float gamma = 1f;
}
