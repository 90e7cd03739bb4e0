// Plain stand-in for the ads plug-in: each call says so on the console and is remembered; no ad is shown.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> where T : new()
{
    public static T instance = new T();
}

public class UM_AdManager
{
    public readonly List<string> calls = new List<string>();
    public bool IsInited;
    int lastBannerId;

    public void Init()
    {
        Say("Init");
        IsInited = true;
    }

    public int CreateAdBanner(TextAnchor anchor)
    {
        Say("CreateAdBanner " + anchor);
        return ++lastBannerId;
    }

    public void ShowBanner(int id) { Say("ShowBanner " + id); }

    public void StartInterstitialAd() { Say("StartInterstitialAd"); }

    void Say(string call)
    {
        Console.WriteLine("ads: " + call);
        calls.Add(call);
    }
}
