/*
 * Blends camera, lighting, fog, skybox and post-effect settings from their values at activation
 * toward configured ending values as the view nears this object. Start records a starting value
 * for each enabled blend and resets the skybox blend and tint. Update turns the view's distance
 * into the shared factor lerp, then writes every enabled setting through GetTweenVal or
 * GetTweenColor. Start runs again on the first frame inside activationDistance, so the starting
 * values are the ones present at that moment. One-way tweens never move backward and switch off
 * once the factor passes completionPercentage.
 */
using UnityEngine;

public class camera_effects_tween : ImageEffectsBaseScript {
	/// <summary>
	/// Factor above which a one-way tween switches itself off after writing that frame's values.
	/// Ending values are fully reached only if that frame's factor was already 1 or more.
	/// </summary>
	public float completionPercentage = 0.95f;
	/// <summary>
	/// Outer radius: at or beyond this distance Update returns without writing anything. The factor
	/// reaches 1 at fullyActivatedDistance.
	/// </summary>
	public float activationDistance;
	public float fullyActivatedDistance;
	
	/// <summary>
	/// Distance used for the factor. It is measured from the view each frame unless
	/// distanceOverride is set, and a value of -1 becomes 0, which forces the full blend.
	/// </summary>
	public float currentDistance;
	
	/// <summary>
	/// When false, the factor may only grow (tracked in lerpCache) and the component switches off
	/// near completion. When true, the blend follows the distance both ways.
	/// </summary>
	public bool twoWay;
	
	public bool blendedColor3;
	public float blendedColor3Amount = 1f;
	
	public bool blendedFog;
	public Color endingFogColor;
	public float endingDensity;
	public float endingDistanceNear;
	public float endingDistanceFar;
	
	public bool blendedDesaturate;
	public float endingDesaturation;
	
	public bool blendedSkyboxTexture;
	public bool blendedSkybox;
	public Color startingSkyboxColor;
	public Color endingSkyboxColor;
	/// <summary>
	/// Target for the skybox shader's _Blend float. Start resets _Blend to 0, and the tween runs
	/// from startingBlend to this value.
	/// </summary>
	[HideInInspector]
	public float endingBlend = 1f;

	public bool blendedLight;
	public float endingLight;
	
	public bool blendedLightColor;
	public Color endingLightColor;	
	
	public bool blendedShafts;
	public float endingshaftIntensity;
	
	public bool blendedShaftColor;
	public Color endingShaftColor;
	
	public bool blendedGlow;
	public Color endingGlowColor;
	public float endingGlowIntensity;
	
	public bool blendedAmbientLight;
	public Color endingAmbientLightColor;
	
	public bool blendedAmbientLightNoShadows;
	public Color blendedAmbientLightIfNoShadowsColor;

	public bool changeShadowDistance;
	public float endingShadowRatio;
	
	public bool blendedSSAORange;
	public float endingSSAORange;
	
	public bool blendedLightScatter;
	public Color blendedLightScatterColor;
	
	public bool blendedFastBloom;
	public float blendedFastBloomEndingThreshold;
	
	[HideInInspector]
	public float startingFastBloomThreshold;
	
	[HideInInspector]
	public Color startingBlendedLightScatterColor;
	
	[HideInInspector]
	public float startingBlendedColor3Amount;
	
	[HideInInspector]
	public Color startingFogColor;
	[HideInInspector]
	public float startingDensity;
	[HideInInspector]
	public float startingDistanceNear;
	[HideInInspector]
	public float startingDistanceFar;
	[HideInInspector]
	public float startingDesaturation;
	[HideInInspector]
	public float startingLight;
	
	[HideInInspector]
	public Color startingLightColor;
	
	[HideInInspector]
	public float startingshaftIntensity;
	[HideInInspector]
	public Color startingshaftColor;
	
	[HideInInspector]
	public float startingGlowIntensity;
	[HideInInspector]
	public Color startingGlowColor;
	
	[HideInInspector]
	public Color startingAmbientLightColor;
	
	[HideInInspector]
	public float startingShadowDistance;
	
	[HideInInspector]
	public float startingSSAORange;
	
	/// <summary>
	/// Shared factor for the current frame, read by GetTweenVal. It exceeds 1 inside
	/// fullyActivatedDistance, but Mathf.Lerp clamps it.
	/// </summary>
	private float lerp;
	/// <summary>
	/// Highest factor applied so far. It is used only to keep one-way tweens from reversing.
	/// </summary>
	private float lerpCache;
	
	[HideInInspector]
	public float startingBlend;
	
	private float maxDistance;
	
	private GameObject skyboxmesh;
	
	/// <summary>
	/// When true, Update keeps whatever currentDistance another script assigned instead of
	/// measuring from the view.
	/// </summary>
	[HideInInspector]
	public bool distanceOverride;
	
	/// <summary>
	/// Set on the first frame inside activationDistance, so Start runs once more to capture
	/// starting values at that point.
	/// </summary>
	[HideInInspector]
	public bool activated;
	
	private Sunshine sunshine;
	private FastBloom fastbloom;
	
	private GlobalFog globalfog;
	
	private Camera VRCamLeft, VRCamRight;	

	// Use this for initialization
	void Start () 
	{
		// Used only when RenderSettings.skybox is null; then the child renderers of this object
		// carry the skybox materials.
		skyboxmesh				= GameObject.Find("Skybox");
		if(GameManager.VREnabled())
		{
			SetCamera(GameObject.Find("OVRWeaponCamera"));
		}

		if( changeShadowDistance )
		{
			startingShadowDistance					= QualitySettings.shadowDistance;
		}
		
		if(sunshafts != null)
		{
			if( blendedShafts )
			{
				startingshaftIntensity				= sunshafts.sunShaftIntensity;
			}
			
			if( blendedShaftColor ) 
			{
				startingshaftColor					= sunshafts.sunColor;
			}
		}
		
		if( blendedGlow && glow != null)
		{
			startingGlowColor						= glow.glowTint;
			startingGlowIntensity					= glow.glowIntensity;
		}
		
		// With no skybox material in RenderSettings, the mesh children get _Color; otherwise the
		// skybox material gets _Tint. In both cases _Blend is reset to 0.
		if(blendedSkybox || blendedSkyboxTexture)
		{
			if(RenderSettings.skybox == null)
			{
				foreach(Transform s in skyboxmesh.transform)
				{
					if( blendedSkyboxTexture ) 
					{
						s.renderer.material.SetFloat("_Blend", 0f);
					}
					if( blendedSkybox )
					{
						s.renderer.material.SetColor("_Color", startingSkyboxColor);
					}
				}	
			}
			else
			{
				if( blendedSkyboxTexture )
				{
					RenderSettings.skybox.SetFloat("_Blend", 0f);
				}
				if( blendedSkybox )
				{
					RenderSettings.skybox.SetColor("_Tint", startingSkyboxColor);	
				}
			}
		}
		
		// Light scatter and fast bloom clear their own flags when the object or component is
		// missing, so Update never touches a null sunshine or fastbloom.
		if(blendedLightScatter)
		{
			GameObject sunshinego = GameObject.Find("Sunshine");
			
			if(sunshinego != null)
			{
				sunshine = sunshinego.GetComponent<Sunshine>();
				
				if(sunshine != null)
				{
					startingBlendedLightScatterColor	= sunshine.ScatterColor;
				}
				else
				blendedLightScatter						= false;
			}
			else
			blendedLightScatter							= false;
		}
		
		if(blendedFastBloom)
		{
			fastbloom = cam.GetComponent<FastBloom>();
			
			if(fastbloom == null)
			{
				blendedFastBloom						= false;
			}
			else
			{
				startingFastBloomThreshold				= fastbloom.threshhold;
			}
		}
		
		if( blendedLight && sun != null )
		{
			startingLight							= sun.intensity;
		}
		
		if( blendedLightColor && sun != null ) 
		{
			startingLightColor						= sun.color;
		}
		
		// desaturate
		if( blendedDesaturate && desaturation != null) 
		{
			startingDesaturation					= desaturation.desaturateAmount;
		}
		
		// cache fog values
		if(blendedFog) 
		{
			startingFogColor						= RenderSettings.fogColor;
			startingDensity							= RenderSettings.fogDensity;
			startingDistanceNear					= RenderSettings.fogStartDistance;
			startingDistanceFar						= RenderSettings.fogEndDistance;
		}
		
		// Looked up whether or not blendedFog is set. Update uses it only inside the fog branch
		// and skips it when the camera has no GlobalFog.
		globalfog									= cam.GetComponent<GlobalFog>();
		if(blendedAmbientLight || blendedAmbientLightNoShadows)
		{
			startingAmbientLightColor				= RenderSettings.ambientLight;
		}

		if(GameManager.VREnabled())
		{
			// In VR, the current camera's first child is taken as the right eye and its second
			// child as the left. Update drives the sun shafts on both.
			VRCamRight = CameraManager.GetCurrentCamera(Game.cam).transform.GetChild(0).camera;
			VRCamLeft = CameraManager.GetCurrentCamera(Game.cam).transform.GetChild(1).camera;
		}
	}
	
	public void Update() 
	{
		// grab distance from view
		if(currentDistance == -1)
		currentDistance = 0;
		else if(!distanceOverride)
		currentDistance				= Vector3.Distance(view.transform.position, transform.position);
			
		// Outside the activation radius nothing is written, so settings keep the values from the
		// last frame inside it.
		if(currentDistance >= activationDistance) 
		{
			return;
		}
		
		if(!activated)
		{
			activated = true;
			Start();
		}
		
		// Simplifies to (activationDistance - currentDistance) / (activationDistance -
		// fullyActivatedDistance). With activation 20, fully activated 5 and distance 10 it gives
		// 10/15 = 0.67. At distance 5 it is 1, and closer still it exceeds 1.
		lerp				= (activationDistance - fullyActivatedDistance - (currentDistance - fullyActivatedDistance)) / (activationDistance - fullyActivatedDistance);
		
		//2-way
		if(!twoWay && lerpCache > lerp)
		return;
		else
		lerpCache 			= lerp;
		
		// color 3
		if( blendedColor3 && color3 != null ) 
		{
			color3.BlendAmount							= GetTweenVal(startingBlendedColor3Amount, blendedColor3Amount);
		}
		
		// fog
		if(blendedFog) 
		{
			RenderSettings.fogColor						= GetTweenColor(startingFogColor, endingFogColor);
			RenderSettings.fogDensity					= GetTweenVal(startingDensity, endingDensity);
			RenderSettings.fogStartDistance				= GetTweenVal(startingDistanceNear, endingDistanceNear);
			RenderSettings.fogEndDistance				= GetTweenVal(startingDistanceFar, endingDistanceFar);

			// global fog
			if(globalfog != null)
			{
				globalfog.globalFogColor				= GetTweenColor(startingFogColor, endingFogColor);
				// Global fog starts at a third of the tweened far distance, clamped to 50..200.
				// For example, a far distance of 900 gives 300, which is clamped to 200. Density
				// is fixed at 0.1 whenever fog blending runs.
				globalfog.startDistance					= Mathf.Clamp(GetTweenVal(startingDistanceFar / 3, endingDistanceFar / 3), 50, 200);
				globalfog.globalDensity					= 0.1f;
			}
		}
		
		// desaturate
		if( blendedDesaturate && desaturation != null) 
		{
			desaturation.desaturateAmount				= GetTweenVal(startingDesaturation, endingDesaturation);
		}
		
		// skybox shader
		if(blendedSkybox || blendedSkyboxTexture)
		{
			if(RenderSettings.skybox == null)
			{
				foreach(Transform s in skyboxmesh.transform)
				{
					if( blendedSkyboxTexture )
					{
						s.renderer.material.SetFloat("_Blend", GetTweenVal(startingBlend, endingBlend));
					}	

					if( blendedSkybox )
					{
						s.renderer.material.SetColor("_Color", GetTweenColor(startingSkyboxColor, endingSkyboxColor));
					}	
				}	
			}
			else
			{
					if( blendedSkyboxTexture )
					{
						RenderSettings.skybox.SetFloat("_Blend", GetTweenVal(startingBlend, endingBlend));
					}	
					
					if( blendedSkybox )
					{
						RenderSettings.skybox.SetColor("_Tint", GetTweenColor(startingSkyboxColor, endingSkyboxColor));
					}	
			}
		}
		
		if( blendedGlow && glow != null)
		{
			glow.glowIntensity							= GetTweenVal(startingGlowIntensity, endingGlowIntensity);
			glow.glowTint								= GetTweenColor(startingGlowColor, endingGlowColor);
		}

		// sun
		if( blendedLight && sun != null )
		{
			// Intensity is held between 0.01 and the larger of the two endpoints, so even an
			// ending value of 0 leaves the sun at 0.01.
			sun.intensity 								= Mathf.Clamp(GetTweenVal(startingLight, endingLight), 0.01f, Mathf.Max(startingLight, endingLight));
		}
		
		if( blendedLightColor && sun != null ) 
		{
			Color c										= GetTweenColor(startingLightColor, endingLightColor);
			
			// When the blended red channel drops below 0.004, the whole colour is replaced by a
			// uniform 0.004 grey. A light tweened toward black therefore keeps a tiny non-zero
			// colour.
			if(c.r < 0.004f)
			c											= new Color(0.004f, 0.004f, 0.004f, 1f);
			
			sun.color 									= c;
		}
		
		// fast bloom
		if(blendedFastBloom)
		{
			fastbloom.threshhold 						= GetTweenVal(startingFastBloomThreshold, blendedFastBloomEndingThreshold);
		}
		
		// light scatter
		if(blendedLightScatter)
		{
			sunshine.ScatterColor						= GetTweenColor(startingBlendedLightScatterColor, blendedLightScatterColor);
		}
		
		// shafts
		if( sunshafts != null || GameManager.VREnabled())
		{
			if(GameManager.VREnabled())
			{
				if(VRCamLeft != null && VRCamRight != null)
				{
						SunShafts leftShafts			= VRCamLeft.GetComponent<SunShafts>();
						SunShafts rightShafts			= VRCamRight.GetComponent<SunShafts>();
						if(leftShafts != null)
						{
							if( blendedShafts )
							{
								leftShafts.sunShaftIntensity	= GetTweenVal(startingshaftIntensity, endingshaftIntensity);
								rightShafts.sunShaftIntensity	= GetTweenVal(startingshaftIntensity, endingshaftIntensity);
							}
							
							if( blendedShaftColor ) 
							{
								leftShafts.sunColor				= GetTweenColor(startingshaftColor, endingShaftColor);
								rightShafts.sunColor			= GetTweenColor(startingshaftColor, endingShaftColor);
							}
						}
					
				}
			}
			else
			{
				if( blendedShafts )
				{
					sunshafts.sunShaftIntensity				= GetTweenVal(startingshaftIntensity, endingshaftIntensity);
				}
				
				if( blendedShaftColor ) 
				{
					sunshafts.sunColor						= GetTweenColor(startingshaftColor, endingShaftColor);
				}
			}
		}
		
		// Ambient light blends toward endingAmbientLightColor only when GameManager.shadows is
		// true. Otherwise, if blendedAmbientLightNoShadows is set, it blends toward the no-shadows
		// colour. Both start from the same cached ambient colour.
		if( blendedAmbientLight && GameManager.shadows) 
		{
			RenderSettings.ambientLight					= GetTweenColor(startingAmbientLightColor, endingAmbientLightColor);
		}
		else if( blendedAmbientLightNoShadows ) 
		{
			RenderSettings.ambientLight					= GetTweenColor(startingAmbientLightColor, blendedAmbientLightIfNoShadowsColor);
		}

		if( changeShadowDistance )
		{
			// The ending shadow distance is relative: a ratio of 0.5 with a starting distance of
			// 150 blends toward 75.
			QualitySettings.shadowDistance 				= GetTweenVal(startingShadowDistance, startingShadowDistance * endingShadowRatio);
		}

		// Only one-way tweens switch off; two-way tweens keep updating so they can blend back.
		if(lerp > completionPercentage && !twoWay)
		this.enabled 									= false;
	}
	
	/// <summary>
	/// Mathf.Lerp clamps lerp to 0..1, so no value overshoots its ending value when the view is
	/// inside fullyActivatedDistance.
	/// </summary>
	private float GetTweenVal(float StartVal, float EndVal)
	{
		return Mathf.Lerp(StartVal, EndVal, lerp);
	}
	
	private Color GetTweenColor(Color startingColor, Color endingColor)
	{
		// Blends each channel, alpha included, by the same shared factor.
		return new Color(GetTweenVal(startingColor.r, endingColor.r), GetTweenVal(startingColor.g, endingColor.g), GetTweenVal(startingColor.b, endingColor.b), GetTweenVal(startingColor.a, endingColor.a));
	}
	
	void OnDrawGizmosSelected()
	{
		// The two radius spheres are drawn only when no TweenVolume is attached to this object.
		if(GetComponent<TweenVolume>() == null)
		{
			Gizmos.DrawWireSphere(transform.position, activationDistance);
			Gizmos.DrawWireSphere(transform.position, fullyActivatedDistance);
		}
	}
}
