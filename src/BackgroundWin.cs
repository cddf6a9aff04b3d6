/*
 * Swaps this object's main texture to wintex once the saved Genesis flag is true.
 */
using UnityEngine;

public class BackgroundWin : MonoBehaviour {

    public Texture wintex;

	void Start () {
        if (Game.IntToBool(SaveManager.GetInt("Genesis")))
	    {
            renderer.material.SetTexture("_MainTex", wintex);
	    }
	}
}
