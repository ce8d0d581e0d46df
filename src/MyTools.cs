using UnityEngine;

[System.Serializable]
public class MyTools
{
	// PlayerPrefs holds no long: the value is kept as a string under that very key.
	public static void SetLong(string key, long value)
	{
		PlayerPrefs.SetString(key, value.ToString());
	}

	// A key that holds no long (none, or one saved with SetInt) reads as 0.
	public static long GetLong(string key)
	{
		long value;
		if (long.TryParse(PlayerPrefs.GetString(key), out value)) return value;
		return 0;
	}
}
