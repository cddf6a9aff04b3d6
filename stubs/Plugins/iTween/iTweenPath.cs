// Stand-in for iTweenPath (iTween asset): a named list of path nodes, found by name.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName;
	public List<Vector3> nodes = new List<Vector3>();

	public static Vector3[] GetPath(string requestedName)
	{
		foreach (iTweenPath p in (iTweenPath[])FindObjectsOfType(typeof(iTweenPath)))
		{
			if (p.pathName == requestedName)
				return p.nodes.ToArray();
		}
		Debug.LogWarning("iTweenPath: no path named " + requestedName);
		return null;
	}
}
