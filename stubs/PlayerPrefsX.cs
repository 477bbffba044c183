// Stand-in for PlayerPrefsX (int arrays kept in PlayerPrefs), written here as comma-separated text.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
    }

    /// <summary>An empty array where nothing is saved under the key.</summary>
    public static int[] GetIntArray(string key)
    {
        string strValue = PlayerPrefs.GetString(key);
        return strValue.Length == 0 ? new int[0] : Array.ConvertAll(strValue.Split(','), int.Parse);
    }
}
