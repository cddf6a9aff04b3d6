using UnityEngine;

//Turns off each object of the dynamic cull group while the player is farther than its distance.
public class DistanceCull : MonoBehaviour
{
	public static GameObject[] dynamicCullGroup;
	public static float[] dynamicCullDistance;

	private void Start()
	{
		InvokeRepeating("Cull", 0.5f, 0.5f);
	}

	private void Cull()
	{
		if(dynamicCullGroup == null || dynamicCullDistance == null || Game.player == null)
			return;

		Vector3 playerPosition = Game.player.transform.position;
		for(int i = 0; i < dynamicCullGroup.Length && i < dynamicCullDistance.Length; i++)
		{
			GameObject go = dynamicCullGroup[i];
			if(go == null)
				continue;

			bool inRange = Vector3.Distance(playerPosition, go.transform.position) <= dynamicCullDistance[i];
			if(go.activeSelf != inRange)
				go.SetActive(inRange);
		}
	}
}
