/*
 * Picks idle, walk or sprint crossfades on the ChaserMesh child's Animation from the larger of the
 * CharacterController and NavMeshAgent speeds each fixed step, scaling playback rate with that
 * speed. Thresholds come from Game.chaserv2's runSpeed and walkSpeed. PauseAutomaticAnimations
 * lets other code drive the Animation, and animationState keeps a crossfade from restarting every
 * tick.
 */
using UnityEngine;

public class ChaserAnimation : MonoBehaviour
{
    private enum animationStates
    {
        NONE,
        IDLE,
        WALK,
        RUN
    }

    public float walkAnimationBaseSpeed = 1f;
    public float walkAnimationTopSpeed = 1.6f;
    public float runAnimationBaseSpeed = 0.5f;
    public float runAnimationTopSpeed = 1.0f;
    public float sleepVelocity = 0.4f;
    [HideInInspector] public Animation anim;
    [HideInInspector] public NavMeshAgent seeker;
    [HideInInspector] public CharacterController charcontroller;
    private bool pauseAutoAnimations;
    private animationStates animationState;

    private void Awake()
    {
        anim = transform.FindChild("ChaserMesh").GetComponent<Animation>();
        seeker = GetComponent<NavMeshAgent>();
        charcontroller = GetComponent<CharacterController>();
        if (anim != null)
        {
            anim.Play("idle2");
        }
    }

    public void PauseAutomaticAnimations(bool toggle)
    {
        pauseAutoAnimations = toggle;
    }

    private void FixedUpdate()
    {
        if (anim != null && !pauseAutoAnimations)
        {
            // Taking the larger speed covers movement from either the agent or the controller.
            float speed = Mathf.Max(charcontroller.velocity.magnitude, seeker.velocity.magnitude);

            //sleeping animation
            if (speed <= sleepVelocity)
            {
                // Idle is not forced while "scan" plays.
                if (animationState != animationStates.IDLE && !anim.IsPlaying("scan"))
                {
                    anim.CrossFade("idle", 0.2f);
                    animationState = animationStates.IDLE;
                }
            }

                //running animations
            else if (speed >= Game.chaserv2.runSpeed - Game.chaserv2.runSpeed/3)
            {
                if (animationState != animationStates.RUN)
                {
                    anim.CrossFade("sprint", 0.2f);
                    animationState = animationStates.RUN;
                }
                // Sprint begins at two thirds of runSpeed; with runSpeed 6 that is 4, giving a
                // rate of 0.5 + 0.5 * 4/6 ≈ 0.83, rising to 1.0 at 6. Lerp clamps beyond that.
                anim["sprint"].speed = Mathf.Lerp(runAnimationBaseSpeed, runAnimationTopSpeed, speed/Game.chaserv2.runSpeed);
            }
                //walking animations
            else if (speed > sleepVelocity)
            {
                if (animationState != animationStates.WALK)
                {
                    anim.CrossFade("walk", 0.2f);
                    animationState = animationStates.WALK;
                }
                // With walkSpeed 4, speed 2 gives a rate of 1.3; above walkSpeed it stays at 1.6.
                anim["walk"].speed = Mathf.Lerp(walkAnimationBaseSpeed, walkAnimationTopSpeed, speed/Game.chaserv2.walkSpeed);
            }
        }
    }
}
