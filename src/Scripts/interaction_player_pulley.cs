/*
 * Chain pulley that runs once when clicked. OnEnable splits the distance from each chain's current
 * spot to its target into speed equal steps. TurnCrank then does one step per physics update: it
 * moves both chains and rotates the crank. It also raises the short chain's alpha cutoff and
 * scrolls the long chain's texture. This stops once the short chain reaches its target height.
 */
using UnityEngine;
using System.Collections;

public class interaction_player_pulley : interaction_player_object 
{
    public Transform longChain;
    public Transform shortChain;
    public Transform crank;
    public Vector3 longChainPosition;
    public Vector3 shortChainPosition;
    public float crankRotationSpeed;

    private float longChainIncrement, shortChainIncrement;
    private float longChainPositionCutoffIncrement, shortchainPositionCutoffIncrement;
    public float longChainPositionCutoffRatio = 0.2f, shortchainPositionCutoffRatio = 0.9f;
    public float speed = 60;

    private void OnEnable()
    {
        // Measured from the current positions, so re-enabling recomputes the steps. Example: a
        // long chain at x 0 with target 3 and speed 60 moves 0.05 per step.
        longChainIncrement = (longChainPosition.x - longChain.localPosition.x) / speed;
        shortChainIncrement = (shortChainPosition.y - shortChain.localPosition.y) / speed;
        // Spread over the same step count, so over a full run the cutoff and texture offset each
        // change by about their ratio.
        shortchainPositionCutoffIncrement = shortchainPositionCutoffRatio / speed;
        longChainPositionCutoffIncrement = longChainPositionCutoffRatio / speed;

        cHighlightColor = cObjectiveColor;
        _ObjectClicked = new ObjectClickedEvent(OnObjectClicked);
    }

    private void OnObjectClicked(bool pbClicked)
    {
        if (pbClicked && bHighlightable)
        {
            StartCoroutine(TurnCrank());
            // Cleared so a second click cannot start another crank.
            bHighlightable = false;
        }
    }

    private IEnumerator TurnCrank()
    {
        Game.audioEngine.chainpulley.Play(1f, gameObject);
        Material shortChainMaterial = shortChain.renderer.material, longchainMaterial = longChain.renderer.material;

        // Only the short chain is tested; the long chain just moves as many steps as the short one
        // needs, and if the short target is not above its start, nothing moves.
        while (shortChain.localPosition.y < shortChainPosition.y)
        {
            longChain.localPosition += new Vector3(longChainIncrement, 0.0f, 0.0f);
            shortChain.localPosition += new Vector3(0.0f, shortChainIncrement, 0.0f);

            crank.localRotation = Quaternion.Euler(crank.localRotation.eulerAngles - new Vector3(crankRotationSpeed,0,0));

            shortChainMaterial.SetFloat("_Cutoff", shortChainMaterial.GetFloat("_Cutoff") + shortchainPositionCutoffIncrement);
            longchainMaterial.SetTextureOffset("_MainTex", new Vector2(longchainMaterial.GetTextureOffset("_MainTex").x + longChainPositionCutoffIncrement, 0));

            // One step per physics update: at the default 50 updates a second, 60 steps take 1.2
            // seconds.
            yield return new WaitForFixedUpdate();
        }
        Game.audioEngine.chainpulley.Stop();
    }
}
