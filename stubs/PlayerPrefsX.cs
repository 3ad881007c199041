// Replacement for the outside PlayerPrefsX helper, which no package registry serves: int arrays
// kept through PlayerPrefs as one comma-separated string. A missing key gives an empty array.
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
	}

	public static int[] GetIntArray(string key)
	{
		return PlayerPrefs.GetString(key).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
	}
}
