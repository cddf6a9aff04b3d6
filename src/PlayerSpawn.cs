/*
 * On a fresh start, places the player at a random PlayerSpawn point and plays an opening in which
 * the camera lies tipped on its side, then rises back to the player. Start picks the spawn and
 * destroys the others, and OpeningSequence detaches and tips the camera. PickupCam tweens the
 * camera back while RotateTo eases its rotation, and GiveControl ends the coroutines and returns
 * control. Nothing happens when GameManager.retry is above 0.
 */
using UnityEngine;
using System.Collections;

public class PlayerSpawn : BaseScript
{
    private Vector3 campos;
    private Quaternion camrot;
    
    void Start()
    {
        if (GameManager.retry > 0)
        {
            return;
        }
        bool validSpawnFound = false;
        // The list is shuffled, so the first entry is a random spawn; every other spawn object is
        // destroyed.
        foreach(GameObject spawn in SpawnController.ShuffleArrayGameObject(GameObject.FindGameObjectsWithTag("PlayerSpawn")))
        {
            if(!validSpawnFound)
            {
                player.transform.position = spawn.transform.position + new Vector3(0f, 0.5f, 0f);
                camscript.SetAngle(spawn.transform.localEulerAngles.y, camscript.Angle.y);
                validSpawnFound = true;
                StartCoroutine(OpeningSequence(spawn));
            }
            else
            {
                Destroy(spawn);
            }
        }
        
    }
    
    private IEnumerator OpeningSequence(GameObject Spawn)
    {
        if (GameManager.VREnabled())
        {
            CameraManager.GetCurrentCamera(cam).transform.position =  player.transform.position;
        }
        yield return null;
        controls.TogglePlayerControls(false);
        CameraManager.GetCurrentCamera(cam).transform.parent = null;
        // The camera's position and rotation are stored as the targets that PickupCam and RotateTo
        // return to.
        campos = CameraManager.GetCurrentCamera(cam).transform.position;;
		camrot = CameraManager.GetRotation(cam);
        CameraManager.GetCurrentCamera(cam).transform.position = Spawn.transform.position;
        // Rotate base eulerAngles towards a specific direction.
        CameraManager.SetRotation(cam, Quaternion.Euler(new Vector3(CameraManager.GetCurrentCamera(cam).transform.eulerAngles.x,
                                                                     CameraManager.GetCurrentCamera(cam).transform.eulerAngles.y,
                                                                     CameraManager.GetCurrentCamera(cam).transform.eulerAngles.z - 90f)));
        audioEngine.camwind.Play(0.4f, null);
        audioEngine.wrestle.Play(1f, null);
        // After six seconds PickupCam begins the return.
        Invoke("PickupCam", 6f);
        yield return null;
    }
    
    public void PickupCam()
    {
        audioEngine.camfoley.Play(1f, null);
        StartCoroutine(RotateTo());
        // oncompletetarget sends GiveControl to this object rather than to the tweened camera.
        iTween.MoveTo(CameraManager.GetCurrentCamera(cam), iTween.Hash("position", campos, "time", 2, "easetype", iTween.EaseType.easeInBounce,
            "oncomplete", "GiveControl", "oncompletetarget", gameObject));
    }
    
    public IEnumerator RotateTo()
    {
        for(;;)
        {
            // Moves a 1.5 * deltaTime fraction toward camrot each frame, about 2.5% at 60 fps. It
            // never ends on its own and is stopped by StopAllCoroutines in GiveControl.
            CameraManager.SetRotation(cam, Quaternion.Slerp(CameraManager.GetRotation(cam), camrot, 1.5f * Time.deltaTime));
            yield return null;
        }
    }
    
    public void GiveControl()
    {
        StopAllCoroutines();
        audioEngine.camwind.Stop();
        cam.transform.parent = player.transform; // Don't let the users bug out the camera anymore
        controls.TogglePlayerControls(true);
        controls.pauseable = true;
    }
    
    /// <summary>
    /// Shakes the camera by up to 0.1 units in a random direction every frame until stopped.
    /// </summary>
    private IEnumerator PerlinNoise()
    {
        for(;;) {
            CameraManager.GetCurrentCamera(cam).transform.position = CameraManager.GetCurrentCamera(cam).transform.position + Random.insideUnitSphere * 0.1f;
            yield return null;    
        }
    }
}
