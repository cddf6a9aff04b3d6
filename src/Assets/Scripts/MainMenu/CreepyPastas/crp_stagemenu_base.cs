using UnityEngine;
using System.Collections;

/// <summary>
/// stage entry driven by CreepyPastaStates.menustate, not by a save flag like the other stage
/// entries
/// </summary>
public class crp_stagemenu_base : stagemenu_base {

    protected Camera guicam;
    protected Camera maincam;
    protected GUIManager gui;
    public Texture missingboyposter;

    void Start()
    {
        guicam = GameObject.Find("GUICam").camera;
        maincam = GameObject.Find("Intro").camera;
        gui = GameObject.Find("GUITextCam").GetComponent<GUIManager>();
        loader = GameObject.Find("Loader").GetComponent<LoadingScreen>();

        // state 0 locks the entry and state 1 shows the poster; any other value leaves the
        // material as it is
        switch (CreepyPastaStates.menustate)
        {
            case 0: // first locked
                isEnabled = false;
                transform.renderer.material.SetTexture("_MainTex", Resources.Load("Textures/Menu/stagemenulocked") as Texture2D);
                break;
            case 1: // free missing boy poster
                // offset and scale are reset so the whole poster fills the quad, whatever tiling
                // the material had
                renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
                renderer.material.SetTextureScale("_MainTex", new Vector2(1f, 1f));
                transform.renderer.material.SetTexture("_MainTex", missingboyposter);
                break;
        }
    }

    public override void OnMouseOver()
    {
    }

    public override void OnMouseExit()
    {
    }

    public override void OnMouseDown()
    {
        if (GameManager.loading)
        {
            return;
        }

        // only state 1 reacts to a click
        switch (CreepyPastaStates.menustate)
        {
            case 1: // free missing boy poster
                base.OnMouseExit();
                // first we need to set the house to lobby, load the stage, then after plunk him into the lobby (house)
                loader.Load(CreepyPastaStates.lvl_house, LoadingScreen.loadScreens.BLACK, true, 0.01f, 0f, true, string.Empty);
                // we need to then remove the laptop found overlay and load in the final surprise
                StartCoroutine(StopLoading());    
                // moving past 1 sends later clicks to default, so this sequence runs once
                CreepyPastaStates.menustate += 1;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// polls every frame until the loader fade passes 0.9, then hides both cameras before the
    /// overlay shows
    /// </summary>
    IEnumerator StopLoading()
    {
        while(true)
        {
            if (loader.alphaFadeValue > 0.9f)
            {

                loader.loading = false;
                guicam.enabled = false;
                maincam.enabled = false;

                // integer Random.Range excludes the max, so this waits 1 or 2 seconds; the later
                // wait is 4 or 5
                yield return new WaitForSeconds(UnityEngine.Random.Range(1, 3));

                // end of level #3
                gui.InitializeGUI("crp_findyou", 3f,GUIManager.displayanimations.FADEINOUT,1);

                yield return new WaitForSeconds(UnityEngine.Random.Range(4,6));

                // load menu style, we should never reach here...
                loader.Load(CreepyPastaStates.lvl_house, LoadingScreen.loadScreens.BLACK, true, 0.01f, 0f, true, string.Empty);

                // ends this coroutine at its next yield; otherwise the loop would run again while
                // the fade stays high
                StopAllCoroutines();

            }
            yield return null;
        }
    }
    
}
