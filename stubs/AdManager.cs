// Stand-in for the ad plugin and the phone's package manager: it says what it would have done and
// never pretends an ad was shown or paid. No other app is installed unless a test's own call adds it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public readonly HashSet<string> installedPackages = new HashSet<string>();
    public readonly List<string> said = new List<string>();

    private void Say(string what)
    {
        said.Add(what);
        Console.WriteLine("[ads] " + what);
    }

    public void ShowBannerAd()
    {
        Say("would show the banner ad");
    }

    public void GoogleAnalyticsStartSession()
    {
        Say("would start the analytics session");
    }

    public void GoogleAnalyticsScreen(string screenName)
    {
        Say("would report the screen " + screenName);
    }

    public void ShowGetMoreGame()
    {
        Say("would offer more games");
    }

    public bool CheckPackage(string packageName)
    {
        return installedPackages.Contains(packageName);
    }

    public void OpenGooglePlay(string packageName)
    {
        Say("would open the store page of " + packageName);
    }

    public void OpenApplication(string packageName)
    {
        Say("would open the app " + packageName);
    }
}
