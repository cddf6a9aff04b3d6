/*
 * Turns the outdoor level into the dark interior the moment the player enters this trigger. Awake
 * and Start cache the view distortion, the battery GUI objects, the camera tween and a static
 * scream clip. The trigger then silences audio, strips fire, sun, skybox and terrain, disables
 * Slender, forces the flashlight on, swings the door shut, and schedules a blinking battery and
 * possible knocks. The collider is disabled inside the handler so this runs once.
 */
using System.Collections;
using UnityEngine;

public class EnterBuilding : MonoBehaviour
{
    public GameObject fakeBackground;
    public GameObject dust;
    public GameObject hinge;
    public GameObject fire1, fire2, fire3;
    public GameObject terrain, terrain2, terrain3;
    public GameObject backgroundTerrain;

    private GameObject[] battery;
    private camera_effects_tween tween;
    private ClipContainer scream;
    private GameObject playerViewDistortion;

    void Awake()
    {
        playerViewDistortion = Game.cam.transform.FindChild("PlayerViewDistortion").gameObject;
        playerViewDistortion.renderer.material.SetFloat("alpha", 0f);
        scream = new ClipContainer(Resources.LoadAll("Sounds/Camera/staticscream"), Game.audioEngine.Sanity, 1, new Vector2(0f, 0f), true, false, false, 128, false);
    }

    void Start()
    {
        battery = new GameObject[2];

        battery[0] = Game.guicam.transform.FindChild("GUI_Bat").gameObject;
        battery[1] = Game.guicam.transform.FindChild("GUI_BatLife").gameObject;

        tween = GetComponent<camera_effects_tween>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == Game.player)
        {
            // Runs before the scream starts, so only sounds already playing are stopped.
            foreach (AudioSource i in FindObjectsOfType(typeof(AudioSource)) as AudioSource[])
                i.Stop();

            foreach (AnimatedTextureUV i in FindObjectsOfType(typeof(AnimatedTextureUV)) as AnimatedTextureUV[])
                i.gameObject.SetActive(false);

            playerViewDistortion.SetActive(false);

            // PlayWithTime is the component CollapseRocks adds to the player; it is removed only
            // if present.
            if (Game.player.GetComponent<PlayWithTime>() != null)
                Game.player.GetComponent<PlayWithTime>().Destroy();

            // The old san3 is stopped before its reference is replaced, since afterwards it could
            // no longer be reached.
            Game.audioEngine.san3.Stop();
            Game.audioEngine.san3 = scream;
            Game.audioEngine.san3.Play(0f);

            dust.SetActive(false);

            ObjectiveManager.SetObjective(ObjectiveManager.objectives.FINDKATESHORT, false);

            fakeBackground.SetActive(false);

            fire1.SetActive(false);
            fire2.SetActive(false);
            fire3.SetActive(false);

            tween.twoWay = false;
            tween.currentDistance = -1f;

            Game.sun.light.enabled = false;

            collider.enabled = false;
            Game.slender.isEnabled(false);
            Game.slender.TentacleFullCleanup();
            Game.ambiance.fire = false;
            Game.ambiance.ToggleOutside(false);

            SkyboxMesh m = FindObjectOfType(typeof(SkyboxMesh)) as SkyboxMesh;

            if (m != null)
                m.SetTint(Color.black);

            if (RenderSettings.skybox != null)
                RenderSettings.skybox = null;

            Game.flashlight.IsWorthWhile(true);

            if (!Game.flashlight.isOn())
                Game.flashlight.ToggleFlashlight();

            // When the swing completes, iTween calls SlamDoor on this object to play the slam and
            // a knock.
            iTween.RotateTo(hinge, iTween.Hash("y", -258, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "SlamDoor", "oncompletetarget", gameObject));

            // Integer Random.Range(3, 7) gives a delay of 3 to 6 seconds.
            Invoke("Battery", Random.Range(3, 7));

            // Half the time a knock chain starts, and each knock has a further even chance of
            // another one 2 to 4 seconds later.
            if (Random.value > 0.5f)
                Invoke("DoorKnock", Random.Range(3, 7));

            // The terrain pieces are disabled one per frame, and each reference is null-checked.
            StartCoroutine(DisableTerrain());
        }
    }

    void SlamDoor()
    {
        Game.audioEngine.doorSlam.Play(1f, hinge);
        Game.audioEngine.jarringknock.Play(1, hinge);
    }

    void DoorKnock()
    {
        Game.audioEngine.jarringknock.Play(1, hinge);

        if (Random.value > 0.5f)
            Invoke("DoorKnock", Random.Range(2, 5));
    }

    void Battery()
    {
        battery[1].SetActive(false);

        StartCoroutine(BlinkBattery(false));
    }

    /// <summary>
    /// Loops for the rest of the scene, showing and hiding the battery icon every 0.5 s. The first
    /// pass hides it because toggle starts false.
    /// </summary>
    IEnumerator BlinkBattery(bool toggle)
    {
        while (true)
        {
            battery[0].SetActive(toggle);
            toggle = !toggle;

            yield return new WaitForSeconds(0.5f);
        }
    }

    IEnumerator DisableTerrain()
    {
        yield return null;
        if (terrain != null)
            terrain.SetActive(false);

        yield return null;
        if (terrain2 != null)
            terrain2.SetActive(false);

        yield return null;
        if (terrain3 != null)
            terrain3.SetActive(false);

        yield return null;
        if (backgroundTerrain != null)
            backgroundTerrain.SetActive(false);
    }
}
