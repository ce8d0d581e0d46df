using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game through the player's own frame loop, prefabs and commands, from a fresh start:
// the scene, the save (in memory) and the game's static state at their first values.
static class Game
{
    internal static void Reset()
    {
        GameObject.scene.Clear();
        GameObject.dying.Clear();
        Time.frameCount = 0;
        UnityEngine.Random.queued.Clear();
        Application.quit = false;
        PlayerPrefs.Open(null);
        AdmobInfo.IsAdInterstitial = AdmobInfo.IsVideoLoaded = AdmobInfo.IsVideoShowed = AdmobInfo.BannerCmd = "";
        UnityAdsInfo.Ads_Flow = "";
        AudioListener.pause = false;
        GameData.MyCredit = 10000;
        Ma_Data.LuckBall_NoWin = 30;
        S8_Data.MyCredit = 10000;
        S8_Data.JP_Score = 1000;
        S8_Data.BetMax = 2560;
        S8_Data.IsSoundOff = false;
        PlayFruitMa.PlayFlow_A = "PA_Ini";
        PlayCherry.PlayFlow_A = "PA_Init";
    }

    // The first screen on an empty save.
    internal static void Start()
    {
        Reset();
        Player.Begin();
    }

    // The menu, with the privacy prompt answered before.
    internal static void Menu(long credit = 10000)
    {
        Reset();
        PlayerPrefs.SetInt(Application.bundleIdentifier + "_PrivacyOK", 1);
        MyTools.SetLong("MyS8_Credit", credit);
        Player.Begin();
        Run("wait 6");
    }

    internal static void Run(params string[] commands)
    {
        foreach (var c in commands) Player.Command(c);
    }

    // What the commands print.
    internal static string Output(params string[] commands)
    {
        var saved = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        try { Run(commands); }
        finally { Console.SetOut(saved); }
        return text.ToString();
    }

    internal static void Queue(params int[] values)
    {
        foreach (var v in values) UnityEngine.Random.queued.Enqueue(v);
    }

    internal static T Find<T>(string name) where T : Component => Player.Find<T>(name);
    internal static string Text(string name) => Find<Text>(name)?.text;
    internal static bool Shown(string name) => GameObject.scene.Any(g => g.name == name && g.activeInHierarchy);
    internal static string Box() => Find<TextMesh>("TM_Text")?.text;
}
