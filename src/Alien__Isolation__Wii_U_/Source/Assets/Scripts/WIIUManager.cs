using UnityEngine;
using System.Collections;

public class WIIUManager : MonoBehaviour {
    public Texture2D splashScreen;

    /// <summary>
    /// Awake runs before the Start of objects loaded with the scene, so the gamepad manager and the
    /// suspend/resume handlers are in place before other scripts start.
    /// </summary>
    void Awake()
    {
        //Assign Gamepad Manager and listen for Application suspension status
        WiiUGamepadManager.Init();
        WiiUNotification.OnResume += OnResumeApplication;
        WiiUNotification.OnSuspend += OnSuspendApplication;
    }

    /// <summary>
    /// Disabling this component also stops OnGUI, so the splash screen stays hidden until a suspend
    /// turns it back on.
    /// </summary>
    void Start()
    {
        //Display FPS in debug mode
        if (Debug.isDebugBuild)
            DebugScript.ShowFPS();

        //Disable us
        enabled = false;
    }

    /// <summary>
    /// The events are static and outlive this object, so the handlers must be removed here or they
    /// would be called on a destroyed component.
    /// </summary>
    void OnDestroy()
    {
        WiiUNotification.OnResume -= OnResumeApplication;
        WiiUNotification.OnSuspend -= OnSuspendApplication;
    }

    void OnResumeApplication(WiiUNotification.EventReason reason)
    {
        //Remove splash screen
        StartCoroutine(RemoveSplashScreen());
    }

    /// <summary>
    /// Enabling the component is what shows the splash, because OnGUI only runs on enabled
    /// behaviours.
    /// </summary>
    void OnSuspendApplication(WiiUNotification.EventReason reason)
    {
        //Draw the splash screen when the application is suspended
        enabled = true;
    }

    /// <summary>
    /// Uses realtimeSinceStartup because scaled time may barely move (PauseGame sets timeScale to
    /// 0.0001). The splash therefore stays up for at least 1 s of wall-clock time.
    /// </summary>
    IEnumerator RemoveSplashScreen()
    {
        //Get the time the Wii U closed the home menu
        float startRealTime = Time.realtimeSinceStartup;

        //Set min amount of time to show the splash screen
        float duration = 1.0f;

        //Refresh all terrain prototypes and sunshine
        if (Game.values != null)
        {
            Terrain[] terrains = FindObjectsOfType<Terrain>();
            for (int i = 0; i < terrains.Length; i++)
            {
                terrains[i].terrainData.RefreshPrototypes();
            }

            //Request a sunshine refresh
            SunshineCamera sunShine = FindObjectOfType<SunshineCamera>();
            if (sunShine != null)
                sunShine.RequestRefresh();
        }
        

        //remove splash when the game has resumed
        while (startRealTime + duration > Time.realtimeSinceStartup)
            yield return null;

        //Disable ourselves
        enabled = false;
    }

    void OnGUI()
    {
        // Draws 5 pixels past the right edge. ScaleAndCrop keeps the texture's aspect ratio and
        // crops whatever overflows.
        GUI.DrawTexture(new Rect(0, 0, Screen.width + 5, Screen.height), splashScreen, ScaleMode.ScaleAndCrop);
    }
}
