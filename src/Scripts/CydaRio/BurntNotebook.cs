/*
 * Mirror of CRFinal: closing this notebook's display marks it read, and whichever of the two is
 * closed second shows Kate, hides Charlie and the stair collision, and starts a delayed cry.
 */
using System.Collections;
using UnityEngine;

public class BurntNotebook : interaction_player_readable
{
    [HideInInspector]
    public bool read;
    public CRFinal crfinal;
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
            read = true;
            if (read && crfinal.read)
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
        // Integer Random.Range excludes 10, so the wait is 4 to 9 whole seconds.
        yield return new WaitForSeconds(Random.Range(4,10));
        audioEngine.girlCry.Play(0.4f, kate);
    }
}
