/*
 * Drives the menu scene and checks the play, sound, rate, more and back-key actions and the ad
 * calls that are recorded on the ad manager. Game.Start clears PlayerPrefs and gives each test a
 * new ad manager, so the recorded calls and saved settings begin empty every time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void Play_opens_the_level_select()
    {
        Game.Start(0);
        Game.Do("click btn_play");
        Assert.Equal("LevelGame", Engine.SceneName);
    }

    [Fact]
    public void Sound_toggles_mutes_and_stays_when_the_menu_is_loaded_again()
    {
        Game.Start(0);
        // On a fresh start the sound key is written as 1 and the listener volume is full.
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("sound", Game.Sprite("btn_sound"));
        Assert.Equal(1, AudioListener.volume);
        Game.Do("click btn_sound");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal("sound2", Game.Sprite("btn_sound"));
        Assert.Equal(0, AudioListener.volume);
        // Going to the level select and back reloads the menu, which keeps the muted state from
        // PlayerPrefs.
        Game.Do("click btn_play", "click btn_back");
        Assert.Equal("sound2", Game.Sprite("btn_sound"));
        Assert.Equal(0, AudioListener.volume);
        Game.Do("click btn_sound");
        Assert.Equal("sound", Game.Sprite("btn_sound"));
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void Rate_and_more_open_their_store_addresses()
    {
        Game.Start(0);
        Game.Do("click btn_rate");
        // Engine.Urls records every address opened, and only the latest is compared.
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.tapgame", Engine.Urls.Last());
        Game.Do("click btn_more");
        Assert.Equal("https://play.google.com/store/search?q=pub%3AExample%20Studio", Engine.Urls.Last());
    }

    [Fact]
    public void Back_key_shows_an_ad_and_goes_to_the_menu_and_quits_from_the_menu()
    {
        Game.Start(0);
        // Escape on the level select returns to the menu and starts an interstitial without
        // quitting.
        Game.Do("click btn_play", "key escape");
        Assert.Equal("Menu", Engine.SceneName);
        Assert.Contains("StartInterstitialAd", Game.Ads.calls);
        Assert.False(Engine.Quitted);
        // A second escape, pressed on the menu itself, quits.
        Game.Do("key escape");
        Assert.True(Engine.Quitted);
    }

    [Fact]
    public void Each_menu_start_shows_a_banner_and_initialises_the_ads_once()
    {
        Game.Start(0);
        Assert.Equal(new[] { "Init", "CreateAdBanner LowerCenter", "ShowBanner 1" }, Game.Ads.calls);
        Game.Do("click btn_play", "click btn_back");
        // Init is recorded once over two menu starts, while each start creates a banner and the
        // ShowBanner count goes from 1 to 2.
        Assert.Equal(new[] { "Init", "CreateAdBanner LowerCenter", "ShowBanner 1", "CreateAdBanner LowerCenter", "ShowBanner 2" }, Game.Ads.calls);
    }

    [Fact]
    public void Interstitial_starts_on_the_first_launch_and_on_even_counts_only()
    {
        Game.Start(2);
        Assert.Equal(1, Game.Ads.calls.Count(c => c == "StartInterstitialAd"));
        // Game.Play clears PlayerPrefs and replaces the ad manager, so the counts after this line
        // come only from that new run.
        Game.Play();
        Assert.Equal(0, PlayerPrefs.GetInt("quangcao"));
        Assert.Equal(1, Game.Ads.calls.Count(c => c == "StartInterstitialAd"));
        // With the count set to 1, an odd value, replaying the level is expected to start no
        // further interstitial.
        PlayerPrefs.SetInt("quangcao", 1);
        Game.Do("click btn_pause", "click btn_replay");
        Assert.Equal(1, Game.Ads.calls.Count(c => c == "StartInterstitialAd"));
    }
}
