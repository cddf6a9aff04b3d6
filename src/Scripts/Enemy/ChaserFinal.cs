/*
 * Plays a pounce at the player when enabled, and every fixed step lowers view.Sanity by 0.2 while
 * it is above 90; Start grabs the ChaserMesh animation, then disables the enemy.
 */
using UnityEngine;

public class ChaserFinal : AIBaseScript
{
    private Animation anim;
    // Use this for initialization
    private void Start()
    {
        anim = transform.FindChild("ChaserMesh").animation;

        isEnabled(false);
    }

    public void isEnabled(bool toggle)
    {
        base.isEnabled(toggle);
        if (toggle)
        {
            if (Debug.isDebugBuild) Debug.Log("Chaser - Gotcha!");
            lookAtPlayer();
            anim.CrossFade("pounce_start");
        }
    }

    private void FixedUpdate()
    {
        if (view.Sanity > 90)
            view.Sanity -= 0.2f;
    }
}
