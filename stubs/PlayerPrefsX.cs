// Stand-in for the PlayerPrefsX plugin: an int array kept in PlayerPrefs, as comma-separated text.
using System;
using System.Linq;
using UnityEngine;

public class PlayerPrefsX
{
    public static int[] GetIntArray(string key)
    {
        return PlayerPrefs.GetString(key).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
    }
}
