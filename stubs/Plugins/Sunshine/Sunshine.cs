// Stand-in for Sunshine (Sunshine shadows asset): keeps the light-scatter and shadow settings that are set; draws nothing.
using UnityEngine;

public enum SunshineShadowFilters { PCF3x3 }

public enum SunshineUpdateInterval { EveryFrame, AfterXMovement }

public enum SunshineShaderSets { MobileShaders }

public class Sunshine : MonoBehaviour
{
	public bool ScatterEnabled;
	public Color ScatterColor = Color.white;
	public float ScatterIntensity = 1f;
	public SunshineShadowFilters ShadowFilter;
	public SunshineUpdateInterval UpdateInterval;
	public float UpdateIntervalMovement;
	public float CustomLightDistance;
	public int CustomLightmapResolution;
	public float TerrainLODTweak;
	public SunshineShaderSets ShaderSet;
}

public class SunshineCamera : MonoBehaviour
{
	public void RequestRefresh()
	{
	}
}
