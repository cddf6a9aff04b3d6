using UnityEngine;

/// <summary>
/// Has no behaviour yet, because Start and Update are both empty.
/// </summary>
public class CharlieField : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
