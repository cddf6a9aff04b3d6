/*
 * Holds a serializable name and value pair; both strings start empty rather than null.
 */
using System;
using UnityEngine;

[Serializable]
public class DeveloperConsoleAlias {
	
	public string aliasName = string.Empty;
	public string aliasValue = string.Empty;
}
