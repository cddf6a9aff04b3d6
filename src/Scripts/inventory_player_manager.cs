/*
 * Keeps the player's inventory as a static list of item names. Duplicates are allowed and counted,
 * and the list persists across scene loads until ClearInventory.
 */
using UnityEngine;
using System.Collections.Generic;

public static class inventory_player_manager {
	
	private static List<string> lsInventory = new List<string>();
	private static Dictionary<string, int> hl;
	
	public static bool HasItem(string psItem)
	{
		foreach(string item in lsInventory)
		{
			if(psItem == item)
			{
				return true;
			}
		}
		
		return false;
	}
	
	public static int HasHowMany(string psItem)
	{
		int count=0;
		foreach(string item in lsInventory)
		{
			if(psItem == item)
			{
				count++;
			}
		}
		
		return count;
	}
	
	public static void AddItem(string psItem)
	{
		lsInventory.Add(psItem);
	}

	public static void RemoveItem(string psItem)
	{
		foreach(string item in lsInventory)
		{
			if(psItem == item)
			{
				lsInventory.Remove(item);
				// Stopping right after the removal keeps the foreach from advancing over a list it
				// has just changed, and limits the call to one copy.
				break;
			}
		}
	}
	
	public static void RemoveAllOfItem(string psItem)
	{
		while(HasItem(psItem))
		{
			RemoveItem(psItem);
		}
	}
	
	public static void ListItems()
	{
		foreach(string item in lsInventory)
		{
			if(Debug.isDebugBuild)
				Debug.Log(item + "\n");
		}
	}
	
	public static void UseItem(string psItem)
	{
		
		switch(psItem)
		{
			case "Key":
				// Range(0, 6) returns 0 to 5, so a used key breaks with a one-in-six chance.
				if(Random.Range(0, 6) == 1)
				{
					if(Debug.isDebugBuild)
						Debug.Log("Shit, the key broke.");
					RemoveItem("Key");
				}
				break;
			default:
				break;
		}
		
	}
	
	public static void ClearInventory()
	{
		lsInventory.Clear();
	}
}
