using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps its state in statics, as Unity games do: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the start's scene, as a person at the terminal would.</summary>
static class Play
{
    /// <summary>New, empty saved data; a test may write to it before Launch.</summary>
    public static void NewSave()
    {
        PlayerPrefs.UseFile(Path.GetTempFileName());
    }

    /// <summary>A new launch, with the static state a new process of the game has.</summary>
    public static void Launch(string launchParam = "")
    {
        foreach (FieldInfo field in typeof(StaticData).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
        Scene.Build(launchParam);
    }

    public static void ClickStart()
    {
        Engine.Advance(4);
        Assert.True(Scene.Click("start_Btn"));
    }

    /// <summary>A first launch with new saved data, past the loading screen.</summary>
    public static void Started(string launchParam = "")
    {
        NewSave();
        Launch(launchParam);
        ClickStart();
    }

    public static void Click(string path)
    {
        Assert.True(Scene.Click(path), "could not click " + path);
    }

    public static string Text(string path)
    {
        return Scene.Find(path).GetComponent<Text>().text;
    }

    public static string Picture(string path)
    {
        return Scene.Find(path).GetComponent<Image>().sprite.name;
    }

    public static bool Shown(string path)
    {
        return Scene.Find(path).gameObject.activeInHierarchy;
    }

    public static T Get<T>(string path) where T : Component
    {
        return Scene.Find(path).GetComponent<T>();
    }
}
