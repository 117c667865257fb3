// Stand-in for the GoogleAnalyticsV4 analytics plugin with the game maker's additions: it prints and
// keeps the events, hands out the launch parameter that the start gives it, and keeps the values
// shared between the maker's apps with the saved data (PlayerPrefs), so a try can set them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4
{
    public static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();
    public string launchParam = "";
    public readonly List<string> events = new List<string>();

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        string logged = eventCategory + "/" + eventAction + "/" + eventLabel;
        events.Add(logged);
        Console.WriteLine("[analytics] " + logged);
    }

    public string GetLaunchParam()
    {
        return launchParam;
    }

    public int GetShareValue(string name, int fallback)
    {
        return PlayerPrefs.HasKey(name) ? PlayerPrefs.GetInt(name) : fallback;
    }

    public void SetShareValue(string name, int value)
    {
        PlayerPrefs.SetInt(name, value);
    }
}
