/*
 * Drives a trigger scene piece. Each frame, when the player is within 10 units of distcheck and a
 * raycast from it first hits a collider named "FPS", it plays a one-time stinger and randomly
 * flickers the child "Distortion" renderer with small glitches. When the player enters the
 * trigger, it stops two ambient sounds, plays a scream with a stronger glitch, enables Chaser and
 * deactivates itself, which also ends these per-frame checks.
 */
using UnityEngine;

public class KateFinal : MonoBehaviour
{

    public ChaserFinal Chaser;
    public Transform distcheck;
    private Renderer katedist;
    private Transform player;
    private bool playedStinger = false;

    void Start()
    {
        player = Game.player.transform;
        katedist = transform.FindChild("Distortion").renderer;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == Game.player)
        {
            Game.audioEngine.creaking.Stop();
            Game.audioEngine.girlCry.Stop();
            Game.audioEngine.girlScream.Play();
            Game.glitch.GlitchEffect(0.8f);
            Chaser.isEnabled(true);
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
        float playerdist = Vector3.Distance(player.position, distcheck.position);

        if (playerdist < 10)
        {
            RaycastHit hit = new RaycastHit();
            // The ray is limited to 10 units, so any collider nearer than the player blocks the
            // effect.
            if (Physics.Raycast(distcheck.position, player.position - distcheck.position, out hit, 10))
            {
                if (hit.collider.name == "FPS")
                {
                    if (!playedStinger)
                    {
                        Game.audioEngine.whatisthis.Play();
                        playedStinger = true;
                    }

                    // About a 20% chance per frame to glitch and show the distortion; other frames
                    // hide it, so it flickers.
                    if (Random.value > 0.8f)
                    {
                        Game.glitch.GlitchEffect(0.02f, 10f);
                        katedist.enabled = true;
                    }
                    else
                    {
                        katedist.enabled = false;
                    }
                }
            }
        }
    }

}
