using UnityEngine;

/// <summary>
/// three tentacles loop their z scale for good, and three twirls are switched on and off through
/// ToggleTwirls
/// </summary>
public class TentacleSpinGUI : MonoBehaviour {
	
	// the tentacle normally appears on the screen, barely visible, like a clear skinned creature
	// rising from its nest, it has a twirlie effect behind it with a hint of mystery.
	
	GameObject tentacle1;				// references to objects, locating, so it is easier to invoke
	GameObject tentacle2;
	GameObject tentacle3;
	GameObject twirl1;
	GameObject twirl2;
	GameObject twirl3;
	Vector3 twirlscale1;				// this is a workaround for revalidating scale, as it will not
	Vector3 twirlscale2;				// revert to its original scale through iTween screen transitions
	Vector3 twirlscale3;
	
	void Start () {
		// Find only returns active objects, so the twirls must be active when the scene starts or
		// the scale reads below fail
		tentacle1 = GameObject.Find("Tentacle1");
		tentacle2 = GameObject.Find("Tentacle2");
		tentacle3 = GameObject.Find("Tentacle3");
		twirl1 = GameObject.Find ("Twirl1");
		twirl2 = GameObject.Find ("Twirl2");
		twirl3 = GameObject.Find ("Twirl3");
		// scales are cached before any tween or deactivation can change them
		twirlscale1 = twirl1.transform.localScale;
		twirlscale2 = twirl2.transform.localScale;
		twirlscale3 = twirl3.transform.localScale;
		
		// twirls start hidden until something calls ToggleTwirls(true)
		ToggleTwirls(false);
		
		// the animated tentacles are just moving up and down via iTween z scale
		iTween.ScaleTo(tentacle1, iTween.Hash("time", 10, 													// speed
											  "z", -0.062569f, 
											  "looptype", iTween.LoopType.pingPong, 										// loop the operation on this object
											  "easetype", iTween.EaseType.easeInOutCubic)); 						// sharp to slow ease (looks nicer)
		
		// times of 10, 12 and 8 seconds keep the three tentacles out of step
		iTween.ScaleTo(tentacle2, iTween.Hash("time", 12, 													// speed
											  "z", -0.062569f, 
											  "looptype", iTween.LoopType.pingPong, 										// loop the operation on this object
											  "easetype", iTween.EaseType.easeInOutCubic)); 						// sharp to slow ease (looks nicer)
		
		iTween.ScaleTo(tentacle3, iTween.Hash("time", 8, 													// speed
											  "z", -0.062569f, 
											  "looptype", iTween.LoopType.pingPong, 										// loop the operation on this object
											  "easetype", iTween.EaseType.easeInOutCubic)); 						// sharp to slow ease (looks nicer)
		
	
	}
	
	/// <summary>
	/// true shows the twirls and restarts their tweens, false stops the tweens and hides them
	/// </summary>
	public void ToggleTwirls ( bool togglecontrol ) {
		if (togglecontrol) {
			
			// reenables all objects, sets correct scales
			twirl1.SetActive (true);
			twirl2.SetActive (true);
			twirl3.SetActive (true);
			
			// without this reset a second toggle would start tweening from wherever the last tween
			// left the scale
			twirl1.transform.localScale = twirlscale1;
			twirl2.transform.localScale = twirlscale2;
			twirl3.transform.localScale = twirlscale3;
			
			// these names must match the StopByName calls below or the tweens keep running while
			// hidden
			iTween.ScaleTo(twirl1, iTween.Hash(	"name", "twirl1",													// easy target for stopping tween via name
												"time", 4, 													// speed
											    "z", -1.1f, 
												"delay", 1f,												// delays movement of tween
												"looptype", iTween.LoopType.pingPong, 						// loop the operation on this object
											    "easetype", iTween.EaseType.easeInOutCubic)); 				// sharp to slow ease (looks nicer)
		
			// delays of 1, 2 and 0 seconds stagger the three twirls
			iTween.ScaleTo(twirl2, iTween.Hash(	"name", "twirl2",													// easy target for stopping tween via name
												"time", 4, 													// speed
											    "z", 0.8f, 
												"delay", 2f,												// delays movement of tween
												"looptype", iTween.LoopType.pingPong, 						// loop the operation on this object
										        "easetype", iTween.EaseType.easeInOutCubic)); 				// sharp to slow ease (looks nicer)
			
			iTween.ScaleTo(twirl3, iTween.Hash(	"name", "twirl3",													// easy target for stopping tween via name
												"time", 4, 													// speed
											    "z", -1.1f, 
												"looptype", iTween.LoopType.pingPong, 						// loop the operation on this object
											    "easetype", iTween.EaseType.easeInOutCubic)); 				// sharp to slow ease (looks nicer)
			
		} else {
			// first stop any tween currently running
			iTween.StopByName("twirl1");
			iTween.StopByName("twirl2");
			iTween.StopByName("twirl3");
			// then turn them off (easier than accessing material colors and alphas)
			twirl1.SetActive (false);
			twirl2.SetActive (false);
			twirl3.SetActive (false);
		}
		
	}
}
