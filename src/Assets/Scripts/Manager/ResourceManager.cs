/*
 * Creates runtime objects under one root named "RuntimeObjects", made on first use and kept across
 * scene loads. LoadResource instantiates a Resources prefab and returns its T component.
 * LoadComponent creates a new object carrying a fresh T. InstantiatePrefabs reuses active objects
 * and clones inactive ones.
 */
using UnityEngine;
using System.Collections.Generic;

public static class ResourceManager
{
	public const string workingGameFolder = "RuntimeObjects";
	public const string workingComponent  = "RuntimeComponent";
	
	private static GameObject	workingGameObjectData;

	public static GameObject	workingGameObject
	{
		get
		{
			// Also recreates the root if it was destroyed, since Unity's null check treats a
			// destroyed object as null.
			if(workingGameObjectData == null)
			{
				workingGameObjectData = new GameObject(workingGameFolder);
				Object.DontDestroyOnLoad(workingGameObjectData);
			}
			return workingGameObjectData;
		}
	}

	public static T LoadResource<T>(string path) where T : MonoBehaviour
	{	
		var loaded 	= Instantiate(Resources.Load(path) as GameObject, Vector3.zero, Quaternion.identity);
		var component 		= loaded.GetComponent<T>();

		// Checks children when the root lacks T; if neither has it, an error is logged and null
		// returned.
		if(component == null) component = loaded.GetComponentInChildren<T>();
		if(component == null) Debug.LogError("[Resource Manager] Could not find requested resource! (" + path + ")");
		
		return component;
	}
	
	public static T LoadComponent<T>(string customName=workingComponent, Transform customParent=null, bool dontDestroyOnLoad=false) where T : MonoBehaviour
	{
		var componentObject 	= new GameObject(customName);
		
		if(dontDestroyOnLoad)
		{
			Object.DontDestroyOnLoad(componentObject);
		}
		
		// Children of the persistent root survive scene loads too, even when dontDestroyOnLoad is
		// false.
		if(customParent == null) componentObject.transform.parent 	= workingGameObject.transform;
		else componentObject.transform.parent = customParent;
		
		return componentObject.AddComponent<T>();
	}
	
	public static GameObject Instantiate(GameObject gameObjectToInstantiate, Vector3 position, Quaternion rotation)
	{
		var loaded 		= Object.Instantiate(gameObjectToInstantiate, position, rotation) as GameObject;
		
		// Unity appends (Clone) to the end of all instantiated objects...
		// This just removes it
		loaded.name = loaded.name.Remove(loaded.name.Length-7);
		
		// Every instance is reparented under the root; InstantiatePrefabs overrides this
		// afterwards with its own parent.
		loaded.transform.parent = workingGameObject.transform;
		
		return loaded;
	}
	
	public static GameObject[] InstantiatePrefabs(GameObject[] gameObjects, Transform transform)
	{	
		// Results keep the input's length and order.
		GameObject[] instances	= new GameObject[gameObjects.Length];
		int i = 0;
		
		foreach(GameObject go in gameObjects)
		{
			// Active objects are returned as they are; inactive ones are cloned at the given
			// transform's position and parented to it.
			if(go.activeInHierarchy)
			{
				instances[i] = go;
			}
			else
			{
				var instance = Instantiate(go, transform.position, Quaternion.identity);
				instance.transform.parent = transform;
				
				instances[i] = instance;	
			}
			
			i++;
		}
		
		return instances;
	}

}
