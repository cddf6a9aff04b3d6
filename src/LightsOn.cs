/*
 * Keeps most scene lights off and turns a share of them back on in proportion to objective
 * progress. Start shuffles every Light and disables those that are not excluded; excluded entries
 * are nulled so later passes skip them. TurnLightsOn starts a coroutine that enables the lights
 * one by one, each with a sound.
 */
using UnityEngine;
using System.Collections;

public class LightsOn : BaseScript
{
   /* Exceptional lights that require other types of logic */
   public Light[] exceptions;
   
   private Light[] lights;
   
   public float delay = 0.5f;
   
   void Start()
   {
        lights = SpawnController.ShuffleArrayObject(GameObject.FindObjectsOfType(typeof(Light))) as Light[];
        for(int i = 0; i < lights.Length; i++)
        {
            // && binds tighter than ||, so a light with no parent is always switched off unless it
            // is in exceptions. A parented light is spared when its parent is named ElevatorLights
            // or tagged Switch.
            if(!isException(lights[i]) && (lights[i].transform.parent == null || lights[i].transform.parent.name != "ElevatorLights" &&
                lights[i].transform.parent.tag != "Switch"))
            {
                lights[i].enabled = false;
            }
            else
            {
                lights[i] = null;
            }
        }
   }
   
   public void TurnLightsOn()
   {
        StartCoroutine(TurnLightOn());
   }
   
   IEnumerator TurnLightOn()
   {
        // The loop bound is recomputed from progress on each pass: 40 lights at 3 of 8 objectives
        // gives 15 slots. Nulled and already lit entries still use up slots, and lit ones are
        // passed without waiting, so a later call only lights the newly earned share.
        for(int i = 0; i < Mathf.Clamp((int)(lights.Length * ((float)view.progress / view.necessaryprogress)), 0, lights.Length); i++)
        {
            if(lights[i] != null)
            {
                if(!lights[i].enabled)
                {
                    Transform child = null;
                    // Half a second passes before each light comes on.
                    yield return new WaitForSeconds(0.5f);
                    lights[i].enabled = true;
                    lights[i].renderMode = LightRenderMode.ForcePixel;
                    if(lights[i].transform.childCount > 0)
                    {
                        child = lights[i].transform.GetChild(0);
                    }
                    if(child != null)
                    {
                        child.light.enabled = true;
                    }
                    // With shadow quality 0, the light and its first child lose their shadows.
                    if(SaveManager.GetInt("ShadowQuality") == 0)
                    {
                        lights[i].shadows = LightShadows.None;
                        if(child != null)
                        {
                            child.light.shadows = LightShadows.None;
                        }
                    }
                    if(lights[i].gameObject.activeInHierarchy)
                    {
                        audioEngine.lightson.Play (1f, lights[i].gameObject, string.Empty, 500f, false);
                    }
                }
            }
        }
   }
   
   private bool isException(Light light)
   {
        foreach(Light exception in exceptions)
        {
            if(light == exception)
            {
                return true;
            }
        }
       return false;
   }
}
