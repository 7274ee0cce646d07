using UnityEngine;

/// <summary>
/// Int arrays kept in PlayerPrefs as one comma-separated string.
/// </summary>
public static class MyPlayerPrefs
{
	public static int[] GetIntArray(string key, int[] defaultValue)
	{
		string saved = PlayerPrefs.GetString(key, "");
		if (saved == "")
			return defaultValue;
		return System.Array.ConvertAll(saved.Split(','), int.Parse);
	}

	public static void SaveIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
	}
}
