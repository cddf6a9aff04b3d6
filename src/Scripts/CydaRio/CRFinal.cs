/*
 * Counterpart of BurntNotebook with the roles swapped. The reveal happens in whichever StopDisplay
 * runs while the other note's read flag is already set, so the order of reading does not matter.
 */
using System.Collections;
using UnityEngine;

public class CRFinal : interaction_player_readable
{
    [HideInInspector]
    public bool read;
    public BurntNotebook burntnotebook;
    public GameObject kate;
    public GameObject charlie;
    public GameObject stairCollision;

    public void OnMouseDown()
    {
        if (!triggered)
        {
            StartDisplay();
        }
    }

    public override void StopDisplay()
    {
        if (triggered)
        {
            // Guarded by triggered, so a StopDisplay call with triggered false never marks this
            // note read.
            read = true;
            if (read && burntnotebook.read)
            {
                kate.SetActive(true);
                StartCoroutine(GirlCry());
                charlie.SetActive(false);
                stairCollision.SetActive(false);
            }
        }
		base.StopDisplay();
    }

    IEnumerator GirlCry() 
    {
        yield return new WaitForSeconds(Random.Range(4,10));
        audioEngine.girlCry.Play(0.4f, kate);
    }
}
