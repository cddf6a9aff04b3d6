/*
 * A SlenderMan variant that, each physics step while unpaused and the game isn't lost, faces the
 * player and, when not hidden, lowers view.Sanity by one and calls LowerSanity. Once sanity is
 * below 20 while visible, it resets sanity, glitches, disables itself and starts BlackScreen. That
 * coroutine blacks out light and sound, switches to the endgame camera, locks the controls, shows
 * a message and loads the menu level, advancing the CreepyPastaStates counters on the first play.
 */
using UnityEngine;
using System.Collections;

public class CreepySlender : SlenderMan
{

    void Start()
    {
        base.Start();
        audioEngine.slenderRoam.Stop();
    }

    void FixedUpdate()
    {
        if (!controls.isPaused() && !view.lost)
        {
            center = new Vector3(transform.position.x, transform.position.y + 0.99f, transform.position.z);
            dist = Vector3.Distance(transform.position, player.transform.position);

            if (!isHidden())
            {
                if (view.Sanity < 20f)
                {
                    view.Sanity = 99.8f;
                    glitch.GlitchEffect(0.3f, 500f);
                    StartCoroutine(BlackScreen());
                    // Disabling the component stops FixedUpdate but not the BlackScreen coroutine
                    // just started.
                    enabled = false;
                    view.cansee = false;
                }
                // Runs after the reset as well, so that step leaves sanity at 98.8.
                view.Sanity--;

                lookAtPlayer();
                LowerSanity();
            }
            else
            {
                lookAtPlayer();
            }
        }
    }

    IEnumerator BlackScreen()
    {
        yield return new WaitForSeconds(0.3f);
        RenderSettings.ambientLight = new Color(0, 0, 0, 0);
        AudioListener.volume = 0;
        sun.enabled = false;
        endgame.spotlight.intensity = 0;
        view.Sanity = 100f;
        audioEngine.Music.Volume(0f);
        audioEngine.slenderRoam.Stop();
        view.lost = true;
        CameraManager.ToggleCamera(endgame.camera, true);
        crosscam.camera.enabled = false;
        guicam.camera.enabled = false;
        wepcam.camera.enabled = false;
        CameraManager.ToggleCamera(cam.camera, false);
        controls.TogglePlayerControls(false);
        controls.pauseable = false;
        // The integer Random.Range excludes its max, so this waits 2, 3 or 4 seconds.
        yield return new WaitForSeconds(Random.Range(2, 5));
        // gamestate 0 shows crp_game and goes on; otherwise crp_notyet shows, the menu loads at
        // once and StopAllCoroutines ends this coroutine at its next yield, so the counters below
        // don't advance.
        if (CreepyPastaStates.gamestate == 0)
        {
            gamegui.InitializeGUI("crp_game", 3f, GUIManager.displayanimations.FADEINOUT, 1);
        }
        else
        {
            gamegui.InitializeGUI("crp_notyet", 3f, GUIManager.displayanimations.FADEINOUT, 1);
            Load(CreepyPastaStates.lvl_menu, LoadingScreen.loadScreens.BLACK, true, .01f, 0, true);
            StopAllCoroutines();
        }
        // Waits 4 or 5 seconds, since the max is excluded.
        yield return new WaitForSeconds(Random.Range(4, 6));
        CreepyPastaStates.gamestate++;
        CreepyPastaStates.menustate++;
        CreepyPastaStates.doors = 0;
        Load(CreepyPastaStates.lvl_menu, LoadingScreen.loadScreens.BLACK, true, .01f, 0, true);
    }

}
