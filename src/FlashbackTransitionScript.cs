/*
 * When the player enters this trigger after progress reaches necessaryprogress, a scripted scene
 * takes over. Slender is moved to a node, the camera is detached and turned toward him, thunder
 * comes at 0.4 s, and Run is invoked at 1 s unless a camera ray hits Slender first and calls Run
 * at once. Run gives control back, starts auto-running, turns the view toward the window and
 * starts StartLoad. StartLoad glitches, fades, blanks the camera and mutes audio on a fixed
 * timeline, then loads the next level according to which flashback levels are complete. The static
 * running flag is shared by every instance and stops the ray check once set.
 */
using UnityEngine;
using System.Collections;

public class FlashbackTransitionScript : MonoBehaviour {
    public GameObject node;
    public GameObject window;

    /// <summary>
    /// Read from the window in Start; Face uses its fMinClosed height to snap the window shut.
    /// </summary>
    private interaction_player_clickwindowflashback winscript;

    public static bool running = false;

    void Start() {
        this.winscript = window.GetComponent<interaction_player_clickwindowflashback>();
    }

    void OnTriggerEnter(Collider other) {
        // Only the player counts, and only once progress has reached the required amount.
        if (Game.view.progress >= Game.view.necessaryprogress && other.gameObject==Game.player) {
            this.StartSequence();
        }
    }

    public void StartSequence() {
        Game.controls.ToggleMouse(true);
        Game.audioEngine.suspended2.Stop();
        Game.controls.pauseable = false;
        Game.slender.enabled = false;
        Game.view.caught = false;
        // Disabling the trigger collider keeps OnTriggerEnter from starting the sequence again
        // while it runs.
        this.collider.enabled = false;

        Game.slender.transform.position = this.node.transform.position;
        Game.slender.lookAtPlayer();
        Game.controls.TogglePlayerControls(false);
        // Detaching the camera lets Face rotate it on its own; Run parents it to the player again.
        Game.cam.transform.parent = null;

        // Face turns the view every frame; Run at 1 s is the timed path if the ray in Face never
        // reaches Slender.
        this.StartCoroutine(Face(Game.slender.transform, 2.0f));
        this.Invoke("Thunder", 0.4f);
        this.Invoke("Run", 1f);
    }

    /// <summary>
    /// Loops until stopped by StopAllCoroutines, one step per frame. The look direction runs from a
    /// point 3.5 units below the camera to the target, and speed * deltaTime is the slerp fraction,
    /// so speed 2 at 60 fps closes about 3% of the remaining angle each frame.
    /// </summary>
    public IEnumerator Face(Transform target, float speed) {
        while(true) {
            if (!FlashbackTransitionScript.running) {
                RaycastHit hit;
                // The ray reaches 50 units along the camera forward shifted by +0.025 in x and
                // -0.4 in y.
                if (Physics.Raycast(Game.cam.transform.position, new Vector3(Game.cam.transform.forward.x+0.025f,Game.cam.transform.forward.y-0.4f,Game.cam.transform.forward.z), out hit, 50f) && hit.collider.gameObject==Game.slender.gameObject) {
                    FlashbackTransitionScript.running = true;
                    this.window.transform.localPosition = new Vector3(this.window.transform.localPosition.x, winscript.fMinClosed, this.window.transform.localPosition.z);
                        Game.glitch.GlitchEffect(0.4f, 500f);
                        // Cancelling the pending invoke of Run means Run happens only once, right
                        // now.
                        this.StopAllCoroutines();
                        this.CancelInvoke("Run");
                        this.Run();
                }
            // Each frame before the hit, sanity drops by 1 but not below 20.
            if (Game.view.Sanity > 20) { Game.view.Sanity -= 1;}
            }
           //Rotation of Player
            if(GameManager.VREnabled()) {
                // In VR both the dummy body and the camera are turned toward the target.
                Game.dummyFPS.transform.rotation = Quaternion.Slerp(Game.dummyFPS.transform.rotation,Quaternion.LookRotation(target.position - (Game.cam.transform.position - new Vector3(0,3.5f,0))), speed * Time.deltaTime);
                Game.cam.transform.rotation = Quaternion.Slerp(Game.cam.transform.rotation,Quaternion.LookRotation(target.position - (Game.cam.transform.position - new Vector3(0,3.5f,0))), speed * Time.deltaTime);
            } else {
                Game.cam.transform.rotation = Quaternion.Slerp(Game.cam.transform.rotation,Quaternion.LookRotation(target.position - (Game.cam.transform.position - new Vector3(0,3.5f,0))), speed * Time.deltaTime);
            }
            yield return null;
        }
    }

    public void Thunder() {
        Game.ambiance.Lightning();
        Game.slender.anim.Play("dramatic1");
        Game.audioEngine.thunder.Play();
        Game.audioEngine.slendersight3.Play();
    }

    /// <summary>
    /// Second phase: sanity is reset to 100, and Face restarts toward the window at the faster
    /// speed 8 while the player auto-runs.
    /// </summary>
    public void Run() {
        this.StopAllCoroutines();
        Game.view.Sanity = 100;
        Game.glitch.sound = false;
        Game.glitch.GlitchEffect(4f, 25f);

        // The body snaps to face the window at once; the camera catches up through Face.
        Game.player.transform.rotation = Quaternion.LookRotation(this.window.transform.position-Game.player.transform.position);
        this.StartCoroutine(Face(this.window.transform, 8f));

        // Reparenting the camera makes it move with the auto-running player again.
        Game.cam.transform.parent = Game.player.transform;
        Game.controls.TogglePlayerControls(true);
        Game.controls.ToggleMouse(false);
        Game.controller.AutoRun();
        // Loading and VR camera following run alongside the new Face loop.
        this.StartCoroutine(StartLoad());
        this.StartCoroutine(CamFollowPlayer());
    }

    /// <summary>
    /// In VR, pins the object named OVRMain Camera to the player's position each frame; without VR
    /// the loop ends at once.
    /// </summary>
    public IEnumerator CamFollowPlayer() {
        GameObject VrCam = GameObject.Find("OVRMain Camera");

        while (GameManager.VREnabled()) {
            VrCam.transform.position = Game.player.transform.position;
            yield return null;
        }
    }

    /// <summary>
    /// Timeline: 1 s, glitch, 0.1 s, black fade and smash sound, 3 s, blank camera, 0.1 s, mute,
    /// 2.9 s, camera-on sound, fade, 0.1 s, mute and load. That adds up to 7.3 s before the load,
    /// then 1.9 s more before the transition stops.
    /// </summary>
    public IEnumerator StartLoad() {
        yield return new WaitForSeconds(1.0f);
        Game.glitch.GlitchEffect(0.25f, 500f);
        yield return new WaitForSeconds(0.1f);
        CameraTransitions.FadeTo(Color.black, 0.0f);
        Game.glitch.scaredsound = false;
        Game.audioEngine.windowsmash.Play();
        yield return new WaitForSeconds(3.0f);
        CameraTransitions.Stop(0f);
        Game.glitch.sound = false;
        Game.wepcam.camera.enabled = false;
        // A culling mask of 0 makes the main camera render no layers.
        Game.cam.camera.cullingMask = 0;
                Game.glitch.GlitchEffect(3f, 500f);
        yield return new WaitForSeconds(0.1f);
        AudioListener.volume = 0.0f;
        yield return new WaitForSeconds(2.9f);
        AudioListener.volume = 1.0f;
        Game.audioEngine.cameraon.Play();
        CameraTransitions.FadeTo(Color.black, 0.0f);
                yield return new WaitForSeconds(0.1f);
        AudioListener.volume = 0.0f;
        // Marks this flashback done and resets the retry count before the load starts.
        FlashbackManager.kateLevelCompleted = true;
        GameManager.retry = 0;

        CameraManager.SetCameraCullingMask(Game.cam.camera, 0, CameraClearFlags.Nothing);
        // If the homestead flashback is also done, the mountains level loads; otherwise the
        // flashback level loads.
        if (FlashbackManager.homesteadLevelCompleted)
        	Game.Load(GameManager.lvl_mountains, LoadingScreen.loadScreens.BLACK, true, 0.01f, 2, true);
        else
        	Game.Load(GameManager.lvl_flashback, LoadingScreen.loadScreens.BLACK, true, 0.01f, 2, true);
        yield return new WaitForSeconds(1.9f);
        CameraTransitions.Stop(0f);
    }
}
