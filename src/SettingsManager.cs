/*
 * Wraps PlayerPrefs reads and writes and, in Awake, loads difficulty, theme and mute into Manager
 * with defaults "normal", "tema1" and 0. Because this runs in Awake, later Start methods such as
 * GameLogic's and MuteSound's see the cached values.
 */
using UnityEngine;

public class SettingsManager : MonoBehaviour
{

    void Awake()
    {
        Manager.Instance.settingsManager = this;
        Manager.Instance.dificultad = GetPlayerPrefString("dificultad", "normal");
        Manager.Instance.tema = GetPlayerPrefString("tema", "tema1");
        Manager.Instance.mute = GetPlayerPrefInt("mute", 0);
    }
    
    public float GetPlayerPrefFloat(string key, float defaultValue)
    {
        return PlayerPrefs.GetFloat(key, defaultValue);
    }

    public void SetPlayerPrefFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    /// <summary>
    /// Returns defaultValue when the key has never been set.
    /// </summary>
    public string GetPlayerPrefString(string key, string defaultValue)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public void SetPlayerPrefString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public int GetPlayerPrefInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public void SetPlayerPrefInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

}
