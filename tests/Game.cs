using System;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts from fresh PlayerPrefs and drives the example's scenes as a player does.
static class Game
{
    public static UM_AdManager Ads { get { return SA_Singleton<UM_AdManager>.instance; } }

    public static void Start(int scene)
    {
        PlayerPrefs.DeleteAll();
        SA_Singleton<UM_AdManager>.instance = new UM_AdManager();
        Example.Start(scene);
    }

    // Level 1 from the menu.
    public static void Play()
    {
        Start(0);
        Do("click btn_play", "click Level1");
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Example.Run(command);
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }

    public static string Text(string name) { return Find(name).GetComponent<tk2dTextMesh>().text; }

    public static string Sprite(string name) { return Find(name).GetComponent<tk2dSprite>().spriteName; }

    public static GameObject WaitFor(string name)
    {
        for (int i = 0; i < 3000 && !Find(name); i++) Engine.Frame(0.02f);
        return Find(name);
    }

    public static void Tap(GameObject go)
    {
        Engine.Press(go);
        Engine.Release();
    }

    // Taps every zombie each frame until the level is cleared.
    public static void ClearLevel() { Until("nextlevel(Clone)", "zombie", Tap); }

    // Lets every zombie reach the bottom until the game is over.
    public static void LoseLevel() { Until("gameover(Clone)", "zombie", z => Engine.Collide(z, Find("wallBottom"))); }

    // Acts on each object of the tag every frame until the dialog shows.
    public static void Until(string dialog, string tag, Action<GameObject> act)
    {
        for (int i = 0; i < 5000 && !Find(dialog); i++)
        {
            foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag)) act(go);
            Engine.Frame(0.02f);
        }
        Assert.True(Find(dialog));
    }
}
