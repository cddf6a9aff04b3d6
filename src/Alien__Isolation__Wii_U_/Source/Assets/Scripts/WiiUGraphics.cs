/*
 * Applies fixed rendering settings to the scene that is loaded when it is called. It caps the
 * frame rate at 30 and removes shadows from every light except Game.sun. When Game.values is set,
 * it also adjusts terrain LOD and detail per level, camera effects and Sunshine shadow options. It
 * reads global Game and GameManager objects and changes only objects that exist at call time.
 */
using UnityEngine;

public static class WiiUGraphics
{
    public static void ApplyGraphicsSettings()
    {
        // vSyncCount 2 waits for every second vertical blank. Together with targetFrameRate 30,
        // this holds a 60 Hz display at 30 fps.
        QualitySettings.vSyncCount = 2;
        Application.targetFrameRate = 30;
        QualitySettings.masterTextureLimit = 0;
        GameManager.shadows = false;
        QualitySettings.shadowDistance = 0f;

        // Lights and shadows
        Light[] lights = Object.FindObjectsOfType(typeof(Light)) as Light[];

        for (int i = 0; i < lights.Length; i++)
        {
            // The sun is skipped here. When Game.values is set it gets soft shadows below;
            // otherwise it keeps whatever shadow mode it had.
            if (lights[i] == Game.sun)
                continue;

            lights[i].shadows = LightShadows.None;
        }

        if (Game.values != null)
        {
            Game.sun.shadows = LightShadows.Soft;

            Game.guicam.GetComponent<CameraAspect>().RefreshCameraAspect();
            Game.textcam.GetComponent<CameraAspect>().RefreshCameraAspect();

            QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;

            // Only the forest level changes here, by disabling the sun after its shadows were set.
            // The flashback and mountains cases do nothing, and no other level changes.
            switch (Application.loadedLevel) //tweak for desert
            {
                case GameManager.lvl_forest:

                    Game.sun.enabled = false;
                    break;

                case GameManager.lvl_flashback: // tweak station
                case GameManager.lvl_mountains: // and city
                    break;
            }

            Terrain[] terrains = Object.FindObjectsOfType(typeof(Terrain)) as Terrain[];

            for (int i = 0; i < terrains.Length; i++)
            {
                // Terrains whose name contains Background are left untouched. Names containing
                // Wooden get a basemapDistance of 0 instead of 150.
                if (terrains[i].name.IndexOf("Background") != -1)
                    continue;


                terrains[i].basemapDistance = 150f;

                if (terrains[i].name.IndexOf("Wooden") != -1)
                    terrains[i].basemapDistance = 0f;

                // Sets tree LOD per level. Any level not listed uses the default case, which has
                // the largest values: treeDistance 750, a full-LOD count of 100 and a billboard
                // distance of 200.
                switch (Application.loadedLevel)
                {
                    case GameManager.lvl_forest: //desert
                        terrains[i].treeCrossFadeLength = 50f;
                        terrains[i].treeBillboardDistance = 5f;
                        terrains[i].treeDistance = 150f;
                        terrains[i].treeMaximumFullLODCount = 50;
                        break;

                    case GameManager.lvl_forest2: //derelict
                        terrains[i].treeDistance = 250f;
                        terrains[i].treeMaximumFullLODCount = 50;

                        break;

                    case GameManager.lvl_flashback: //station
                        terrains[i].treeMaximumFullLODCount = 50;
                        terrains[i].treeCrossFadeLength = 50f;
                        terrains[i].treeBillboardDistance = 60f;
                        terrains[i].treeDistance = 450f;
                        break;

                    case GameManager.lvl_facility: //atrium

                        terrains[i].treeMaximumFullLODCount = 50;
                        terrains[i].treeCrossFadeLength = 5f;
                        terrains[i].treeBillboardDistance = 50f;
                        terrains[i].treeDistance = 250f;
                        break;

                    case GameManager.lvl_mountains: //city
                        terrains[i].treeMaximumFullLODCount = 50;
                        terrains[i].treeCrossFadeLength = 50f;
                        terrains[i].treeBillboardDistance = 5f;
                        terrains[i].treeDistance = 250f;

                        break;

                    case GameManager.lvl_intro: //savvas
                        terrains[i].treeMaximumFullLODCount = 50;
                        terrains[i].treeCrossFadeLength = 20f;
                        terrains[i].treeBillboardDistance = 60f;
                        terrains[i].treeDistance = 250f;
                        break;

                    case GameManager.lvl_kate: //sevastopol
                        terrains[i].treeMaximumFullLODCount = 20;
                        terrains[i].treeCrossFadeLength = 20f;
                        terrains[i].treeBillboardDistance = 60f;
                        terrains[i].treeDistance = 500f;
                        break;

                    case GameManager.lvl_charlie: //ishimura
                        terrains[i].treeMaximumFullLODCount = 50;
                        terrains[i].treeCrossFadeLength = 20f;
                        terrains[i].treeBillboardDistance = 60f;
                        terrains[i].treeDistance = 450f;
                        break;

                    default: //prometheus
                        terrains[i].treeMaximumFullLODCount = 100;
                        terrains[i].treeCrossFadeLength = 50f;
                        terrains[i].treeBillboardDistance = 200f;
                        terrains[i].treeDistance = 750f;

                        break;
                }

                // Detail objects are kept only on the forest and homestead levels, at density 0.01
                // within 150 units. Every other level sets the density to 0.
                if (Application.loadedLevel == GameManager.lvl_forest || Application.loadedLevel == GameManager.lvl_homestead)
                {
                    terrains[i].detailObjectDensity = 0.01f;
                    terrains[i].detailObjectDistance = 150f;
                }
                else
                    terrains[i].detailObjectDensity = 0f;

                // A maximum LOD of 0 leaves the full heightmap resolution available, while a pixel
                // error of 20 allows coarser simplification.
                terrains[i].heightmapMaximumLOD = 0;
                terrains[i].heightmapPixelError = 20f;
                terrains[i].castShadows = false;

                PlanarReflection[] reflections = terrains[i].GetComponentsInChildren<PlanarReflection>();

                for (int j = 0; j < reflections.Length; j++)
                {
                    reflections[j].enabled = false;
                }

                // This is overwritten for each terrain, so the last processed terrain decides the
                // final value.
                GameManager.detailDensity = terrains[i].detailObjectDensity;

                // Refreshes the prototypes and flushes the terrain so the settings changed above
                // take effect.
                terrains[i].terrainData.RefreshPrototypes();
                terrains[i].Flush();
            }

            Game.guicam.camera.enabled = true;
            Game.crosscam.camera.enabled = true;
            Game.endgame.GetComponent<NoiseEffect>().enabled = true;
            Game.endgame.GetComponent<Fisheye>().enabled = true;


            Game.textcam.GetComponent<GammaCorrectionEffect>().enabled = false;
            Game.cam.GetComponent<GammaCorrectionEffect>().enabled = true;
            Game.cam.GetComponent<AntialiasingAsPostEffect>().enabled = false;
            Game.cam.GetComponent<AntialiasingAsPostEffect>().mode = AAMode.DLAA;

            // SunShafts and Tonemapping may be absent, hence the null checks. The other components
            // fetched above must exist, or accessing them throws.
            SunShafts sunshaft = Game.cam.GetComponent<SunShafts>();

            if(sunshaft != null)
                sunshaft.enabled = false;

            Tonemapping tonemapping = Game.cam.GetComponent<Tonemapping>();

            if (tonemapping != null)
                tonemapping.enabled = false;

            Game.cam.camera.hdr = false;

            // These settings apply only if a GameObject named Sunshine exists. Scattering is
            // turned off, shadows use 3x3 PCF, and the update interval is AfterXMovement with 8
            // units of movement.
            GameObject obj = GameObject.Find("Sunshine");

            if (obj != null)
            {
                Sunshine sunshine = obj.GetComponent<Sunshine>();
                sunshine.ScatterEnabled = false;
                sunshine.ShadowFilter = SunshineShadowFilters.PCF3x3;
                sunshine.UpdateInterval = SunshineUpdateInterval.AfterXMovement;
                sunshine.UpdateIntervalMovement = 8f;
                sunshine.CustomLightDistance = 40f;
                sunshine.CustomLightmapResolution = 0;
            }
        }
    }
}
