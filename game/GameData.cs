/*
 * Wraps PlayerPrefs under string keys, the DataKey names in the game. Booleans are stored as the
 * ints 1 and 0, so GetBool is true only for a stored 1, and false for a missing key. Flush saves
 * every value at once.
 */
using UnityEngine;

/// <summary>
/// 描述：游戏数据的本地存储（基于PlayerPrefs），键名见DataKey
/// </summary>
public static class GameData
{
    public static bool GetBool(string key)
    {
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static int GetInt(string key)
    {
        // With no default given, a missing key gives PlayerPrefs' own default, 0.
        return PlayerPrefs.GetInt(key);
    }

    public static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    // Writes the values to storage now, so they survive a restart.
    public static void Flush()
    {
        PlayerPrefs.Save();
    }
}
