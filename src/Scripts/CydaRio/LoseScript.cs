/*
 * Runs the player's death. PlayerLost freezes the game view and controls, switches to this
 * object's camera, and then either plays a flickering glitch sequence or goes straight to the
 * retry menu. After the sequence it loads a requested level, or shows the retry menu while fading
 * all audio and waiting for the menu key to return to the main menu. Start requires RetryMenu and
 * Spotlight children.
 */
using System.Collections;
using UnityEngine;

public class LoseScript : BaseScript
{
    public float duration = 2f;
    [System.NonSerialized]
    public Light spotlight;
    protected bool noisetoggle;
    protected float starttime;
    protected GameObject retryMenu;
    /// <summary>
    /// PlayerLost leaves this at -9999 when called with its default loadlevel of 9999, meaning
    /// nothing to load afterwards.
    /// </summary>
    private int loadOnceComplete = -9999; // Number for nothing

    protected void Start()
    {
        retryMenu = transform.FindChild("RetryMenu").gameObject;
        spotlight = transform.FindChild("Spotlight").light;

        spotlight.intensity = 0f;

        CameraManager.ToggleCamera(camera, false);
        retryMenu.SetActive(false);
    }

    IEnumerator ToggleRetryMenu(bool toggle)
    {
        if (Application.loadedLevel == GameManager.lvl_facility)
        {
            GameManager.timesKilled++;

            // The saved key lets the achievement fire only once, on the third or later death in
            // the facility level.
            if (GameManager.timesKilled >= 3 && !SaveManager.HasKey("GotYouTriedAchievement"))
            {
                SaveManager.SetInt("GotYouTriedAchievement", 1);
                AchievementManager.SetAchievement("YOUTRIED_ACHIEVEMENT_1", true);
            }
        }

        yield return new WaitForSeconds(1f);
        retryMenu.SetActive(toggle);
    }

    IEnumerator Quit()
    {
        while (true)
        {
            if (input_manager.MenuKeyDown())
                Load(GameManager.lvl_mainMenu, LoadingScreen.loadScreens.DEFAULT, true, 0.01f, 0f, true);

            // Volume drops by 0.05 per frame, so full volume fades out in about 20 frames.
            if (AudioListener.volume > 0f)
                AudioListener.volume -= 0.05f;

            yield return null;
        }
    }

    public virtual void PlayerLost(bool effect = true, int loadlevel = 9999)
    {
        RenderSettings.ambientLight = new Color(0f, 0f, 0f, 0f);

        view.Sanity = 100f;
        audioEngine.Music.Volume(0f);
        audioEngine.slenderRoam.Stop();
        view.lost = true;

        crosscam.camera.enabled = false;

        CameraManager.ToggleCamera(this.camera, true);
        CameraManager.ToggleCamera(guicam.camera, false);

        wepcam.camera.enabled = false;

        CameraManager.ToggleCamera(cam.camera, false);

        glitch.sound = false;
        view.enabled = false;
        controls.TogglePlayerControls(false);

        if (slender != null)
            slender.isEnabled(false);

        glitch.SetCamera(gameObject);

        // A random delay of up to 2 seconds before the flicker begins.
        if (effect)
            Invoke("StartLostEffect", Random.Range(0f, 2f));
        else
            LostNoEffect();

        if (sun != null)
            sun.enabled = false;

        if (loadlevel != 9999)
            loadOnceComplete = loadlevel;
    }

    public void StartLostEffect()
    {
        starttime = Time.time;
        InvokeRepeating("LostEffect", 0f, 0.02f);
        glitch.GlitchEffect(duration, 75f);
    }

    public void LostEffect()
    {
        // Called every 0.02 s: during duration the noise is on for about 70% of calls, and
        // afterwards it stays off.
        if (Time.time > starttime + duration)
        {
            view.Sanity = 95f;
            noisetoggle = false;
        }
        else if (Random.value < 0.7)
            noisetoggle = true;
        else
            noisetoggle = false;

        spotlight.intensity = BoolToInt(noisetoggle);

        audioEngine.san1.Volume(BoolToInt(noisetoggle));
        audioEngine.san2.Volume(BoolToInt(noisetoggle));
        audioEngine.san3.Volume(BoolToInt(noisetoggle));

        // With duration 2, this fires 3 s after the start. A stored level loads; otherwise the
        // retry menu appears a second later and Quit begins. CancelInvoke ends the repetition.
        if (Time.time > starttime + (duration + (duration / 2)))
        {
            if (loadOnceComplete != -9999)
                base.Load(loadOnceComplete);
            else
            {
                StartCoroutine(ToggleRetryMenu(true));
                StartCoroutine("Quit");
            }
            CancelInvoke();
        }
    }

    public void LostNoEffect()
    {
        view.Sanity = 95f;
        glitch.GlitchEffect(0.2f, 500f);
        StartCoroutine(ToggleRetryMenu(true));
        StartCoroutine("Quit");
    }
}
