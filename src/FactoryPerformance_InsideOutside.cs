/*
 * A pair of triggers that switches level content when the object named FPS passes between two
 * areas. Entering one trigger disables its own collider and enables its pair's, so only the next
 * crossing point stays armed. About a second later, the terrains, objects, light and script are
 * set active or inactive to match onEnterSetTo. Optional flashlight, ambience, sun culling and
 * skybox changes happen on entry.
 */
using UnityEngine;
using System.Collections;

public class FactoryPerformance_InsideOutside : MonoBehaviour
{    
    /// <summary>
    /// The opposite trigger; it also supplies script and ambiance when this one has none.
    /// </summary>
    public FactoryPerformance_InsideOutside pair;
    
    public bool activateFlashlight = true,
                togglePlayerlighting = false,
                toggleAmbience = false,
                toggleSkybox = false;
                
    public Terrain terrain1, terrain2, terrain3;
    public GameObject gameObject1, gameObject2;
    public Light directionalLight;
    public bool onEnterSetTo;
    public Behaviour script;
    private GameObject facilityHighTerrain;
    private AmbientScript ambiance;

    /// <summary>
    /// terrain1 is dropped if it is inactive at enable time, so it is never toggled later. The
    /// skybox blend is reset to 0 each time this component is enabled.
    /// </summary>
    void OnEnable()
    {
        if(terrain1 != null && !terrain1.gameObject.activeInHierarchy)
        {
            terrain1 = null;
        }
        if(script == null && pair != null)
        {
            script = pair.script;
        }
        ambiance = GameObject.Find("FPS/AmbientSounds").GetComponent<AmbientScript>();
        if(toggleSkybox && RenderSettings.skybox != null)
        {
            RenderSettings.skybox.SetFloat("_Blend", 0);
        }
    }
    
    void OnTriggerEnter(Collider other) {
        if(other.name == "FPS")
        {
            if(Game.values != null)
            {
                // The flashlight is forced on only when entering hides the content, and only if it
                // is currently off.
                if(!onEnterSetTo)
                {
                    if(activateFlashlight)
                    {
                        if(!Game.flashlight.isOn())
                        {
                            Game.flashlight.ToggleFlashlight();
                        }
                    }
                }
            }
            if(pair != null)
            {
                pair.collider.enabled = true;
            }
            this.collider.enabled = false;
            StartCoroutine(SetToBool(onEnterSetTo));
            if(toggleAmbience)
            {
				if(ambiance == null && pair != null) {
					ambiance = pair.ambiance;
				}
                // Flips the current outside state rather than setting it from onEnterSetTo, so the
                // two triggers must be crossed alternately for it to stay in step.
                ambiance.ToggleOutside(!ambiance.outside);
            }
            if(togglePlayerlighting)
            {
                // Each direction gives the sun one of two fixed culling masks.
                if(!onEnterSetTo)
                {
                    Game.sun.cullingMask = -134295553;
                }
                else
                {
                    Game.sun.cullingMask = -77825;
                }
            }
        }
    }
    
    /// <summary>
    /// The wait gives a one-second delay. After the state is applied once, StopAllCoroutines ends
    /// this and any other coroutine on the component, so the loop never repeats.
    /// </summary>
    private IEnumerator SetToBool(bool active)
    {
        for(;;)
        {
            yield return new WaitForSeconds(1f);
            if(terrain1 != null)
            {
                terrain1.gameObject.SetActive(active);
            }
            if(terrain2 != null)
            {
                terrain2.gameObject.SetActive(active);
            }
            if(terrain3 != null)
            {
                terrain3.gameObject.SetActive(active);
            }
            if(gameObject1 != null)
            {
                gameObject1.gameObject.SetActive(active);
            }
            if(gameObject2 != null)
            {
                gameObject2.gameObject.SetActive(active);
            }
            if(directionalLight != null)
            {
                directionalLight.gameObject.SetActive(active);
            }
            if(script != null)
            {
                script.enabled = active;
            }
            if(toggleSkybox && RenderSettings.skybox != null)
            {
                // The skybox blend follows the inverse of active.
                RenderSettings.skybox.SetFloat("_Blend", BaseScript.BoolToInt(!active));
            }
            StopAllCoroutines();
            yield return null;
        }
    }
}
