// Stand-in for the community script PlayerPrefsX: int arrays kept in PlayerPrefs as comma-separated text.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
	}

	// null for a key never set.
	public static int[] GetIntArray(string key)
	{
		if (!PlayerPrefs.HasKey(key))
			return null;
		return Array.ConvertAll(PlayerPrefs.GetString(key).Split(',', StringSplitOptions.RemoveEmptyEntries), int.Parse);
	}
}
