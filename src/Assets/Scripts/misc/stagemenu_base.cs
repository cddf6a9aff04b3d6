/*
 * Base for stage-select buttons: a stage stays clickable only if the full version is licensed and
 * isEnabled is still true at Start, getting a hover texture, otherwise a locked texture.
 */
using UnityEngine;

public class stagemenu_base : menu_base
{

    public void Start()
    {
        // Licensing overrides any unlock a subclass sets in Awake, which runs before this Start.
        if(!LicenseManager.IsFullVersion()){
            isEnabled = false;
        }

        if (isEnabled)
        {
            base.Start();
            mouseovertex = Resources.Load("Textures/Menu/stagemenuover") as Texture2D;
        } else {
            transform.renderer.material.SetTexture("_MainTex", Resources.Load("Textures/Menu/stagemenulocked") as Texture2D);
        }
    }

    public override void OnMouseOver()
    {
        if(isEnabled){
            renderer.material.mainTexture = mouseovertex;
            renderer.material.color = Color.white;
            hovered = true;
        }
    }

    public override void OnMouseExit()
    {
        if(isEnabled){
            base.OnMouseExit();
        }
    }

    /// <summary>
    /// Does nothing for a locked stage, so subclasses can call it without checking.
    /// </summary>
    protected void Load(int i, LoadingScreen.loadScreens loadScreen = LoadingScreen.loadScreens.DEFAULT, bool fadeVolume = true, float fadeSpeed = 0.01f, float delay = 0, bool displayTip = true)
    {
        if (isEnabled)
        {
            loader.Load(i, loadScreen, fadeVolume, fadeSpeed, delay, displayTip, string.Empty);
        }
    }
}
