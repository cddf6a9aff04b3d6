/*
 * Applies saved graphics settings from SaveManager to the loaded level: frame pacing, shadows,
 * terrain and tree detail, texture resolution, anisotropic filtering and camera effects.
 * TerrainDetail() walks the scene's non-background terrains. For each one it applies the low tree
 * settings, then the per-terrain TerrainDetail(terrain). That method swaps in high-detail terrain
 * data or background objects while the "TerrainDetail" setting is below 2, and undoes the swap at
 * 2. The static fields hold what was swapped out or spawned: original terrain data, background
 * terrain, hidden low-detail objects, the detail layer and the player shadow. Later calls depend
 * on them to avoid duplicates and to restore the scene.
 */
using UnityEngine;

public static class GraphicsOptions
{
	/// <summary>
	/// Background terrain spawned from Resources at high detail; while it is non-null the level-2
	/// branch shows the low objects again and destroys it.
	/// </summary>
	static GameObject	BGTerrain;
	/// <summary>
	/// Panorama object hidden while BGTerrain exists; only the flashback and mountains levels set
	/// it, so it stays null for the facility.
	/// </summary>
	static GameObject	pano;
	/// <summary>
	/// Low-detail background hidden while BGTerrain exists; every branch that spawns BGTerrain also
	/// sets this.
	/// </summary>
	static GameObject	bgLow;
	
	/// <summary>
	/// Terrain data that was on the terrain before a "High" asset replaced it, kept so the level-2
	/// branch can put it back.
	/// </summary>
	static TerrainData terrainDataCache;
	
	/// <summary>
	/// Scene object named "Detail Layer"; it is deactivated while the prefab copy in
	/// detailLayerGood stands in for it.
	/// </summary>
	static GameObject	detailLayer;
	static GameObject	detailLayerGood;
	/// <summary>
	/// Shadow prefab instance parented to the player; non-null blocks a second copy.
	/// </summary>
	static GameObject	playerShadow;
	
	public static void Vsync()
	{
		// vSyncCount 2 waits for two vertical blanks per frame, which gives 30 fps on a 60 Hz
		// display and matches the target frame rate below.
		QualitySettings.vSyncCount = 2;
		Application.targetFrameRate = 30;
	}
	
    public static void Shadows()
    {
		// The sun always gets soft shadows; the Sunshine tweaks and the player shadow apply only
		// when a "Sunshine" object carrying a Sunshine component is found.
		GameManager.shadows = true;
        Game.sun.shadows = LightShadows.Soft;
		
		GameObject sunshineObject = GameObject.Find("Sunshine");		
		Sunshine sunshine = null;
		if (sunshineObject != null)
		{
			sunshine = sunshineObject.GetComponent<Sunshine>();
		}
		if(sunshine != null)
		{
			sunshine.ScatterEnabled 		= false;
			sunshine.TerrainLODTweak 	= 0.861f;
			
		   	CreatePlayerShadow();
			
			sunshine.UpdateInterval = SunshineUpdateInterval.EveryFrame;
		    sunshine.ShaderSet = SunshineShaderSets.MobileShaders;
		}
	}

	// TERRAIN DETAIL ----------------------------------------------------------
	
	public static void TerrainDetail()
    {
		// Finds every Terrain in the scene, including inactive-free duplicates such as background
		// terrains, which are filtered out next.
		Terrain[] terrains = (Terrain[])Object.FindObjectsOfType(typeof(Terrain));
		
		foreach (Terrain terrain in terrains)
        {
			// Case-sensitive substring match: terrains whose name contains "Background" keep all
			// their settings.
			if (terrain.name.IndexOf("Background") != -1)
            {
				continue;
			}
			
            terrain.basemapDistance 		= 200;

			// A basemap distance of 0 makes "Wooden" terrains render with the low-resolution
			// basemap at every distance, while the others switch to it beyond 200.
			if (terrain.name.IndexOf("Wooden") != -1)
            {
				terrain.basemapDistance = 0;
			}

           	// Maximum LOD 0 keeps the full heightmap resolution available, and a pixel error of 20
           	// lets Unity use coarser patches sooner.
           	terrain.heightmapMaximumLOD 	= 0;
           	terrain.heightmapPixelError 	= 20;
           	terrain.castShadows 			= false;
			
			TreeDetailLow(terrain);
			// May replace terrain.terrainData, so the RefreshPrototypes and Flush calls below act
			// on the new data.
			TerrainDetail(terrain);
			
			PlanarReflection[] reflections = terrain.GetComponentsInChildren<PlanarReflection>();
			foreach (PlanarReflection reflection in reflections)
			{
				reflection.enabled = false;
			}
			
			// Overwritten for each terrain, so after the loop it holds the density of the last
			// terrain processed.
			GameManager.detailDensity = terrain.detailObjectDensity;
			
			terrain.terrainData.RefreshPrototypes();
        	terrain.Flush();
		}
	}
	
	/// <summary>
	/// Per-level tree settings keyed on Application.loadedLevel; a case that leaves out a property
	/// keeps the terrain's current value, e.g. forest2 only sets distance and full-LOD count, and
	/// facility keeps its existing tree distance.
	/// </summary>
	public static void TreeDetailHigh(Terrain terrain)
    {
		switch(Application.loadedLevel)
		{
		case GameManager.lvl_forest:
			terrain.treeCrossFadeLength 	= 50;
			terrain.treeBillboardDistance 	= 60;
			terrain.treeDistance 			= 250;
			terrain.treeMaximumFullLODCount 	= 80;

			break;
			
		case GameManager.lvl_forest2:
			terrain.treeDistance 			= 250;
			terrain.treeMaximumFullLODCount 	= 60;
			
			break;
			
		case GameManager.lvl_flashback:
			terrain.treeMaximumFullLODCount 	= 80;
			terrain.treeCrossFadeLength 	= 50;
			terrain.treeBillboardDistance 	= 60;
			terrain.treeDistance 			= 450;

			break;
			
		case GameManager.lvl_facility:
			terrain.treeMaximumFullLODCount 	= 80;
			terrain.treeCrossFadeLength 	= 50;
			terrain.treeBillboardDistance 	= 60;

			break;
			
		case GameManager.lvl_mountains:
			terrain.treeMaximumFullLODCount 	= 80;
			terrain.treeCrossFadeLength 	= 50;
			terrain.treeBillboardDistance 	= 60;
			terrain.treeDistance 			= 250;
			
			break;
			
		case GameManager.lvl_intro:
			terrain.treeMaximumFullLODCount 	= 80;
			terrain.treeCrossFadeLength 	= 20;
			terrain.treeBillboardDistance 	= 80;
			terrain.treeDistance 			= 350;
			
			break;

		case GameManager.lvl_kate:
			terrain.treeMaximumFullLODCount 	= 80;
			terrain.treeCrossFadeLength 	= 20;
			terrain.treeBillboardDistance 	= 80;
			terrain.treeDistance 			= 500;

			break;
			
		case GameManager.lvl_charlie:
			terrain.treeMaximumFullLODCount 	= 80;
			terrain.treeCrossFadeLength 	= 20;
			terrain.treeBillboardDistance 	= 80;
			terrain.treeDistance 			= 450;

			break;
			
		case GameManager.lvl_homestead:
			terrain.treeMaximumFullLODCount 	= 80;
			terrain.treeCrossFadeLength 	= 50;
			terrain.treeBillboardDistance 	= 200;
			terrain.treeDistance 			= 750;
			
			break;
			
		default:
			terrain.treeMaximumFullLODCount 	= 80;
			terrain.treeCrossFadeLength 	= 50;
			terrain.treeBillboardDistance 	= 200;
			terrain.treeDistance 			= 750;
			
			break;
		}
	}
	
	// TREE DETAIL ---------------------------------------------------------
	public static void TreeDetailLow(Terrain terrain)
    {
		// Same layout as TreeDetailHigh with mostly lower full-LOD counts (50 instead of 80, 20
		// for lvl_kate). Billboards start much closer in forest and mountains: 5 instead of 60.
		switch(Application.loadedLevel)
		{
		case GameManager.lvl_forest:
			terrain.treeCrossFadeLength 	= 50;
			terrain.treeBillboardDistance 	= 5;
			terrain.treeDistance 			= 250;
			terrain.treeMaximumFullLODCount 	= 50;

			break;
			
		case GameManager.lvl_forest2:
			terrain.treeDistance 			= 250;
			terrain.treeMaximumFullLODCount 	= 50;
			
			break;
			
		case GameManager.lvl_flashback:
			terrain.treeMaximumFullLODCount 	= 50;
			terrain.treeCrossFadeLength 	= 50;
			terrain.treeBillboardDistance 	= 60;
			terrain.treeDistance 			= 450;

			break;
			
		case GameManager.lvl_facility:
			terrain.treeMaximumFullLODCount 	= 50;
			terrain.treeCrossFadeLength 	= 50;
			terrain.treeBillboardDistance 	= 60;
			terrain.treeDistance 			= 300;
			
			break;
			
		case GameManager.lvl_mountains:
			terrain.treeMaximumFullLODCount 	= 50;
			terrain.treeCrossFadeLength 	= 50;
			terrain.treeBillboardDistance 	= 5;
			terrain.treeDistance 			= 250;
			
			break;
			
		case GameManager.lvl_intro:
			terrain.treeMaximumFullLODCount 	= 50;
			terrain.treeCrossFadeLength 	= 20;
			terrain.treeBillboardDistance 	= 60;
			terrain.treeDistance 			= 250;
			
			break;

		case GameManager.lvl_kate:
			terrain.treeMaximumFullLODCount 	= 20;
			terrain.treeCrossFadeLength 	= 20;
			terrain.treeBillboardDistance 	= 60;
			terrain.treeDistance 			= 500;

			break;
			
		case GameManager.lvl_charlie:
			terrain.treeMaximumFullLODCount 	= 50;
			terrain.treeCrossFadeLength 	= 20;
			terrain.treeBillboardDistance 	= 60;
			terrain.treeDistance 			= 450;

			break;
			
		case GameManager.lvl_homestead:
			terrain.treeMaximumFullLODCount 	= 100;
			terrain.treeCrossFadeLength 	= 50;
			terrain.treeBillboardDistance 	= 200;
			terrain.treeDistance 			= 750;
			
			break;
			
		default:
			terrain.treeMaximumFullLODCount 	= 100;
			terrain.treeCrossFadeLength 	= 50;
			terrain.treeBillboardDistance 	= 200;
			terrain.treeDistance 			= 750;
			
			break;
		}
	}
	
	// LEVEL SPECIFIC OPTIONS ----------------------------------------------
	
	public static void TerrainDetail(Terrain terrain)
    {
		// TERRAIN DETAIL
        if(SaveManager.GetInt("TerrainDetail") < 2)
        {
			// ENABLE OBJECTS
        	switch(Application.loadedLevel)
            {
			// Settings 0 and 1 get the high-detail version of the level: forest and homestead swap
			// in a "High" terrain data asset, while facility, flashback and mountains spawn a
			// large background terrain and hide their low-detail background.
			case GameManager.lvl_forest: // WALKABLE FOREST
				// The name check keeps a repeated call from caching the "High" asset itself, so
				// the original data is what gets restored at setting 2.
				if(terrain.terrainData.name.IndexOf("High") == -1) terrainDataCache = terrain.terrainData;
				terrain.terrainData = Resources.Load("Terrain/Terrain_02_Forest_Walkable_High", typeof(TerrainData)) as TerrainData;
                break;
			case GameManager.lvl_homestead:
				// Only the terrain named "Terrain_Base" is swapped on homestead; other terrains
				// there keep their data.
				if(terrain.name == "Terrain_Base")
				{
					if(terrain.terrainData.name.IndexOf("High") == -1) terrainDataCache = terrain.terrainData;
					terrain.terrainData = Resources.Load("Terrain/New Terrain 8 High", typeof(TerrainData)) as TerrainData;
				}
				break;
			case GameManager.lvl_facility: // FACILITY
				// A non-null BGTerrain means the high background was already spawned, so repeated
				// calls for several terrains or repeated settings changes create just one copy.
				if(BGTerrain != null) break;
				BGTerrain 	= Object.Instantiate(Resources.Load("Terrain/FacilityTerrainHigh", typeof(GameObject)), new Vector3(148.8069f,-10.41748f,-260.4801f), Quaternion.identity) as GameObject;;
				bgLow 		= GameObject.Find("Tree Hill 1");
				bgLow.SetActive(false);
				
				// The two lookups differ only in the case of the final letter; GameObject.Find is
				// case-sensitive, so these are two separate objects and both receive the new
				// terrain.
				GameObject.Find("Performance_InsideOutside_B").GetComponent<FactoryPerformance_InsideOutside>().terrain3 = BGTerrain.GetComponent<Terrain>();
				GameObject.Find("Performance_InsideOutside_b").GetComponent<FactoryPerformance_InsideOutside>().terrain3 = BGTerrain.GetComponent<Terrain>();
				break;
			case GameManager.lvl_flashback: // FLASHBACK
				if(BGTerrain != null) break;
				// Flashback and mountains spawn the same prefab at the same position but hide
				// different low-detail objects.
				BGTerrain 	= Object.Instantiate(Resources.Load("Terrain/Terrain_04_Flashback_Background Terrain Large", typeof(GameObject)), new Vector3(-400.0f,-300.0f,0), Quaternion.identity) as GameObject;;
				pano	 	= GameObject.Find("Pano");
				pano.SetActive(false);
				bgLow	 	= GameObject.Find("Flashback Background Low");
				bgLow.SetActive(false);
				break;
			case GameManager.lvl_mountains: // MOUNTAIN
				if(BGTerrain != null) break;
				
				BGTerrain 	= Object.Instantiate(Resources.Load("Terrain/Terrain_04_Flashback_Background Terrain Large", typeof(GameObject)), new Vector3(-400.0f,-300.0f,0), Quaternion.identity) as GameObject;;
				pano	 	= GameObject.Find("Pano");
				pano.SetActive(false);
				bgLow		= GameObject.Find("Mountain Background Low");
				bgLow.SetActive(false);
				break;
			// IF WE DON't want to do anything special, we want to explicitly set these to null so that we can be sure that we're not disabling the background terrain unnecessarily
			default:
				// bgLow and the detail-layer fields are left as they are here; only the
				// swap-tracking fields are cleared.
				terrainDataCache = null;
				BGTerrain = null;
				pano = null;
				BGTerrain = null;
				break;
			}
		}
		else
		{
			// only disable objects if we need to
			if(BGTerrain != null)
			{
				// Facility never sets pano, hence the null check; bgLow needs none because every
				// spawn path also assigned it.
				if(pano != null)
				{
					pano.SetActive(true);
				}
				bgLow.SetActive(true);
				// Destroy takes effect at the end of the frame; afterwards Unity's overloaded null
				// check treats BGTerrain as null, so a later call below 2 can spawn it again.
				Object.Destroy(BGTerrain);
			}
			else if(terrainDataCache != null)
			{
				// Only a terrain named "Terrain_Base" gets the cached data back; terrainDataCache
				// itself is kept.
				if(terrain.name == "Terrain_Base") terrain.terrainData = terrainDataCache;
			}
		}
		
		// DETAIL LAYER
		switch(SaveManager.GetInt("TerrainDetail"))
        {
        // Settings 0 and 1 behave identically: swap in the detail layer prefab, clear fire
        // sprites, density 0.3 up to 100 units.
        case 0:
			SpawnDetailLayer();
			SpawnParticleFire();
			terrain.detailObjectDensity 		= 0.3f;
			terrain.detailObjectDistance 		= 100;

			break;
		
		case 1:
			SpawnDetailLayer();
			SpawnParticleFire();
			terrain.detailObjectDensity 		= 0.3f;
			terrain.detailObjectDistance 		= 100;
			
			break;
			
        case 2:
			// At setting 2, forest and homestead keep a sparse detail layer (density 0.01 out to
			// 150 units); other levels drop detail objects entirely. A value above 2 matches no
			// case and leaves detail settings untouched.
			DestroyDetailLayer();
			
			if(Application.loadedLevel != GameManager.lvl_forest && Application.loadedLevel != GameManager.lvl_homestead)
			{
				terrain.detailObjectDensity = 0;
			}
			else
			{
				terrain.detailObjectDensity = 0.01f;
				terrain.detailObjectDistance = 150;
			}
			
			break;
		}
		
		GameManager.detailDensity = terrain.detailObjectDensity;
	}
	
	// TEXTURES
	public static void Textures()
    {
		// masterTextureLimit 0 uses full-resolution textures and 1 drops one mip level, halving
		// each dimension; any saved value other than 1 gives the reduced textures.
		if(SaveManager.GetInt("TextureQuality") == 1)
        {
        	QualitySettings.masterTextureLimit 		= 0;
		}
		else
        {
        	QualitySettings.masterTextureLimit 		= 1;
		}
	}
	
	// ANISO
	public static void Aniso()
    {
		// Only a saved value of 1 forces anisotropic filtering on; any other value disables it.
		if(SaveManager.GetInt("Aniso") == 1)
        {
        	QualitySettings.anisotropicFiltering 	= AnisotropicFiltering.ForceEnable;
		}
		else
        {
        	QualitySettings.anisotropicFiltering 	= AnisotropicFiltering.Disable;
		}
	}
	
	// LIGHTING FX
	public static void LightFX()
    {
		// Glow, sun shafts or Sunshine scatter, and tonemapping all follow the single "Bloom"
		// setting.
		EnableGlowEffect();
		
		GameObject sunshineObject = GameObject.Find("Sunshine");		
		Sunshine sunshine = null;
		if (sunshineObject != null)
		{
			sunshine = sunshineObject.GetComponent<Sunshine>();
		}
		// Bloom
		SunShafts sunShaft = Game.cam.gameObject.GetComponent<SunShafts>();
		// Sun shafts on the camera take priority; Sunshine scattering is only changed when the
		// camera has no SunShafts component.
		if(sunShaft != null)
		{
			sunShaft.enabled = Game.IntToBool(SaveManager.GetInt("Bloom"));
		}
		else
		{
			if(sunshine != null)
			{
				sunshine.ScatterEnabled = Game.IntToBool(SaveManager.GetInt("Bloom"));
			}
		}
		
		if(Game.IntToBool(SaveManager.GetInt("Bloom")))
		{
			Tonemapping tm = GameObject.FindObjectOfType<Tonemapping>();
			// HDR and tonemapping are switched together, and never on lvl_charlie, where both keep
			// whatever state they had.
			if(tm != null && Application.loadedLevel != GameManager.lvl_charlie)
			{
				Game.cam.GetComponent<Camera>().hdr = true;
				tm.enabled = true;
			}
		}
		else if(GameObject.FindObjectOfType<Tonemapping>() != null && Application.loadedLevel != GameManager.lvl_charlie)
		{
			Game.cam.GetComponent<Camera>().hdr = false;
			GameObject.FindObjectOfType<Tonemapping>().enabled = false;
		}
    }
	
	// DOF
	public static void Vignette()
    {
		// The saved "DOF" value switches vignetting, and the intensity is reset to 5 whenever the
		// component exists.
		Vignetting vn = Game.cam.gameObject.GetComponent<Vignetting>();
		if(vn != null)
        {
			vn.enabled 		= Game.IntToBool(SaveManager.GetInt("DOF"));
			vn.intensity = 5;
		}
	}
	
	// MOTION BLUR
	public static void MotionBlur()
    {
		// Disables the first CameraMotionBlur found, whatever the saved settings say.
		CameraMotionBlur motionBlur = (CameraMotionBlur)Object.FindObjectOfType(typeof(CameraMotionBlur));
		
		if(motionBlur != null)
		{
			motionBlur.enabled = false;
		}
		return;
	}
		
	public static void SpawnDetailLayer()
    {
		// Once the prefab copy exists, further calls do nothing.
		if(detailLayerGood != null) return;
		
		// GameObject.Find returns only active objects, which is why DestroyDetailLayer reactivates
		// the original before a later respawn can find it.
		detailLayer = GameObject.Find("Detail Layer");
		if(detailLayer != null)
		{
			// The prefab copy is placed 1.15 units along x and replaces the original, which is
			// then hidden.
			detailLayerGood = Object.Instantiate(Resources.Load("Prefabs/Detail Layer", typeof(GameObject)), new Vector3(-1.15f,0,0), Quaternion.identity) as GameObject;
			detailLayer.SetActive(false);
		}
	}
	
	public static void DestroyDetailLayer()
    {
		// Nothing happens unless SpawnDetailLayer found the original earlier; the destroyed copy's
		// field then reads as null, letting the spawn run again.
		if(detailLayer != null)
		{
			detailLayer.SetActive(true);
			if(detailLayerGood != null) Object.Destroy(detailLayerGood);
		}
	}
	
	public static void SpawnParticleFire()
    {
		// Clears the SpriteFire reference on every FirePoints in the scene.
		FirePoints[] firePoints = (FirePoints[])Object.FindObjectsOfType(typeof(FirePoints));
		foreach(FirePoints fire in firePoints)
		{
			fire.SpriteFire = null;
		}
	}
	
	public static void EnableGlowEffect()
    {
		GlowEffect glowEffect = Game.cam.GetComponent<GlowEffect>();
		if(glowEffect != null)
        {
			// Tracks the "Bloom" setting, so this can also disable the glow.
			glowEffect.enabled 	=  Game.IntToBool(SaveManager.GetInt("Bloom"));
		}
	}
	
	public static void CreatePlayerShadow()
    {
		// One shadow per player; after DestroyPlayerShadow the destroyed object reads as null and
		// a new one can be made.
		if(playerShadow != null) return;
		
		if(Application.loadedLevel != GameManager.lvl_charlie)
		{
			// Placed one unit below the player, turned 180 degrees about y from the player's
			// heading, and parented so it follows the player.
			playerShadow 				= Object.Instantiate(Resources.Load("Prefabs/Shadow", typeof(GameObject)), Game.player.transform.position - new Vector3(0,1,0), Quaternion.Euler(0, Game.player.transform.rotation.eulerAngles.y+180, 0)) as GameObject;
			playerShadow.name 			= "Shadow";
			playerShadow.transform.parent = Game.player.transform;
			
			if(Application.loadedLevel == GameManager.lvl_homestead)
			{
				// On homestead the child light "Flashlight_Rig:Tarch_Light" inside the shadow
				// prefab is switched off.
				playerShadow.transform.Find("Flashlight_Rig:Tarch_Light").gameObject.SetActive(false);
			}
		}
	}
	
	public static void DestroyPlayerShadow()
    {
		if(playerShadow != null)
        {
			// The field is not cleared, but Unity's null check treats the destroyed object as
			// null.
			Object.Destroy(playerShadow);
		}
	}
}
