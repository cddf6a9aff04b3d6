/*
 * IsFullVersion returns true in both the editor and player builds.
 */
using UnityEngine;

public class LicenseManager : MonoBehaviour
{  
    public static bool IsFullVersion()
    { 
		if(Application.isEditor)
		{
			return true;
		}
		else
		{
	        return true;
		}
	}
}
