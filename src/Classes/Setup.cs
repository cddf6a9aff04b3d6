using UnityEngine;
using System.Runtime.InteropServices;


public class Setup : MonoBehaviour {
	//This object initiates the game by setting up initial player preferences and graphics settings.
	public static bool initialized;

#if UNITY_WIIU
	[DllImport ("CloneFinalMixAudio")]
	private static extern void
	StartCopyingTVToDRCAtFinalMix ();
#endif

       void Awake () {
		Init ();
	}
	
	public static void  Init () {
		Time.timeScale = 1.0f;
		GameManager.InitializePlayerPrefs(false);
		GameManager.ApplyGraphicsSettings ();
#if UNITY_WIIU
		if(!Application.isEditor){
			StartCopyingTVToDRCAtFinalMix();
		}
#endif
        UnityEngine.WiiUCore.tvSource = 1;
        if (!GameObject.Find("Loader"))
        {
        	GameObject loader = Instantiate(Resources.Load("Prefabs/Loader",typeof(GameObject)),new Vector3(5000,5000,-5000),Quaternion.identity) as GameObject;
        	loader.name = "Loader";
		}
        LeaderboardManager.UpdateStat("GAMES_PLAYED", 1);
		initialized = true;
	}
}
