/*
 * Stores booleans in Unity PlayerPrefs as the ints 1 and 0.
 */
using UnityEngine;

public class PlayerPrefsX  
{
	public PlayerPrefsX ()
	{
	}

	public static void   SetBool(string name , bool booleanValue)
	{
        PlayerPrefs.SetInt(name, booleanValue ? 1 : 0); 
	}
	
	public static bool   GetBool(string name)
	{
        // An absent key reads as 0 and returns false, and any stored int other than 1 is also
        // false.
        return PlayerPrefs.GetInt(name) == 1 ? true : false; 
	}
	
	public static bool   GetBool(string name, bool defaultValue)
	{
		if(PlayerPrefs.HasKey(name))
			return GetBool(name);
        return defaultValue; 
	}
}
