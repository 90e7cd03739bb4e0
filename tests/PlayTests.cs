/*
 * Plays levels through the Game helpers and checks spawning, movement, taps, hearts, the bomb and
 * bolt charges, dropped items, pausing and the end dialogs. Each test begins with Game.Start or
 * Game.Play, which clear PlayerPrefs, so no test depends on progress saved by another. State is
 * read back through object names, tags, text meshes, PlayerPrefs and Time.timeScale. Time moves
 * only through "wait" commands and Engine.Frame calls, which use 0.02 seconds a frame here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// In a level left to run, the objects with a Rigidbody2D are the spawned characters, as the
    /// name check after 30 seconds expects.
    /// </summary>
    static List<GameObject> Spawned() { return Engine.Objects.Where(g => g.GetComponent<Rigidbody2D>() != null).ToList(); }

    static string Velocity(GameObject go)
    {
        Vector2 v = go.GetComponent<Rigidbody2D>().velocity;
        // The velocity is rounded to two places, so -1.8f, stored as about -1.7999999, reads
        // "-1.8". Adding 0.0 turns a negative zero into a positive one, so a stopped x prints "0"
        // rather than "-0".
        return (Math.Round(v.x, 2) + 0.0) + " " + Math.Round(v.y, 2);
    }

    static string Look(GameObject go) { return go.GetComponent<SpriteRenderer>().sprite.name; }

    /// <summary>
    /// lastTrigger holds the last trigger set on the Animator, which is used to tell the animation
    /// steps apart.
    /// </summary>
    static string Trigger(GameObject go) { return go.GetComponent<Animator>().lastTrigger; }

    static bool ColliderOn(GameObject go) { return go.GetComponent<Collider2D>().enabled; }

    [Fact]
    public void A_level_starts_with_five_of_each_and_a_target_tip()
    {
        Game.Start(0);
        // max_level starts below the chosen level, and opening level 3 raises it to 3.
        PlayerPrefs.SetInt("max_level", 2);
        PlayerPrefs.SetInt("max_level_complete", 3);
        Game.Do("click btn_play", "click Level3");
        Assert.Equal("5", Game.Text("txt_heart"));
        Assert.Equal("5", Game.Text("txt_boom"));
        Assert.Equal("5", Game.Text("txt_thunder"));
        // Targets rise by 10 a level: 15 for level 1, 25 for level 2 and 35 for level 3.
        Assert.Equal("Target: 35", Game.Text("tip(Clone)"));
        Assert.Equal(3, PlayerPrefs.GetInt("max_level"));
        // The tip is still there at 2.9 seconds and gone by 3.0.
        Game.Do("wait 2.9");
        Assert.True(Game.Find("tip(Clone)"));
        Game.Do("wait 0.1");
        Assert.False(Game.Find("tip(Clone)"));
    }

    [Fact]
    public void Three_timers_spawn_random_zombies_at_the_top()
    {
        Game.Play();
        // The first character appears at 3 seconds, and one more is expected after each of the
        // next two seconds.
        Game.Do("wait 2.9");
        Assert.Empty(Spawned());
        Game.Do("wait 0.1");
        Assert.Single(Spawned());
        Game.Do("wait 1");
        Assert.Equal(2, Spawned().Count);
        Game.Do("wait 1");
        Assert.Equal(3, Spawned().Count);
        Game.Do("wait 30");
        Assert.Equal(new[] { "nv(Clone)", "zom6(Clone)", "zombie(Clone)" }, Spawned().Select(g => g.name).Distinct().OrderBy(n => n));
        Assert.All(Spawned(), g => Assert.Equal(4.6f, g.transform.position.y));
        // Every character starts at y 4.6, with x inside -1.8 to 1.8.
        Assert.All(Spawned(), g => Assert.InRange(g.transform.position.x, -1.8f, 1.8f));
    }

    [Fact]
    public void Zombies_fall_or_drift_turn_at_the_side_walls_and_ignore_walls_out_of_play()
    {
        Game.Play();
        Game.Do("wait 30");
        // Two velocities appear: a drift of (-1.8, -0.9) and a straight fall of (0, -1.2).
        Assert.Equal(new[] { "-1.8 -0.9", "0 -1.2" }, Spawned().Select(Velocity).Distinct().OrderBy(v => v));
        GameObject drifter = Spawned().First(g => g.GetComponent<cls_move>() != null && Velocity(g) == "-1.8 -0.9");
        Game.Do("click btn_pause");
        // A wall hit while paused does not turn the drifter, so its velocity is unchanged after
        // resuming.
        Engine.Collide(drifter, Game.Find("wallLeft"));
        Game.Do("click btn_resume");
        Assert.Equal("-1.8 -0.9", Velocity(drifter));
        Engine.Collide(drifter, Game.Find("wallLeft"));
        // One frame is run after each hit before the reversed x speed is read.
        Engine.Frame(0.02f);
        Assert.Equal("1.8 -0.9", Velocity(drifter));
        Engine.Collide(drifter, Game.Find("wallRight"));
        Engine.Frame(0.02f);
        Assert.Equal("-1.8 -0.9", Velocity(drifter));
    }

    [Fact]
    public void A_tapped_zombie_scores_once_and_goes_and_tapped_humans_cost_hearts()
    {
        Game.Play();
        GameObject zombie = Game.WaitFor("zombie(Clone)");
        // One tap scores 1, changes the look to zombie_dead and stops the zombie. A second tap
        // adds nothing, and the body is gone within a second.
        Game.Do("click zombie(Clone)");
        Assert.Equal("1", Game.Text("txt_score"));
        Assert.Equal("zombie_dead", Look(zombie));
        Assert.Equal("0 0", Velocity(zombie));
        Game.Do("click zombie(Clone)");
        Assert.Equal("1", Game.Text("txt_score"));
        Game.Do("wait 1");
        Assert.False(zombie);
        Game.WaitFor("nv(Clone)");
        Game.Do("click nv(Clone)");
        // Tapping a human drops the hearts from 5 to 4.
        Assert.Equal("4", Game.Text("txt_heart"));
        Assert.Equal("2", Game.Text("txt_score"));
        Game.Until("gameover(Clone)", "nv", Game.Tap);
        Assert.Equal("0", Game.Text("txt_heart"));
    }

    [Fact]
    public void Zombies_at_the_bottom_cost_hearts_until_game_over()
    {
        Game.Play();
        GameObject human = Game.WaitFor("nv(Clone)");
        // A human that reaches the bottom wall is removed and costs no heart.
        Game.Do("hit nv(Clone) wallBottom");
        Assert.False(human);
        Assert.Equal("5", Game.Text("txt_heart"));
        Game.LoseLevel();
        Assert.Equal("0", Game.Text("txt_heart"));
        Assert.Equal("Level: 1", Game.Text("lbl_level"));
        Assert.Equal("Score: 0", Game.Text("lbl_score"));
        // At game over the dialog shows the level and the score, and time stops.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void A_tough_zombie_takes_three_taps_scores_three_and_drops_an_item()
    {
        Game.Play();
        GameObject zom6 = Game.WaitFor("zom6(Clone)");
        Game.Do("click zom6(Clone)");
        // The first two taps only set the zb and zc triggers; the third scores all 3 points and
        // drops either a bomb item or a bolt item, which is gone after 5 seconds.
        Assert.Equal("zb", Trigger(zom6));
        Game.Do("click zom6(Clone)");
        Assert.Equal("zc", Trigger(zom6));
        Assert.Equal("0", Game.Text("txt_score"));
        Game.Do("click zom6(Clone)");
        Assert.Equal("3", Game.Text("txt_score"));
        Assert.Equal("zom6_dead", Look(zom6));
        GameObject item = Game.Find("itBoom(Clone)") ?? Game.Find("itThunder(Clone)");
        Assert.NotNull(item);
        Game.Do("wait 5");
        Assert.False(item);
        Game.WaitFor("zom6(Clone)");
        // A bomb hit kills a fresh tough zombie at once, raising the score from 3 to 6.
        Game.Do("drag btn_boom 0 0", "hit zom6(Clone) boom");
        Assert.Equal("6", Game.Text("txt_score"));
    }

    [Fact]
    public void A_tapped_item_flies_to_its_button_and_adds_one_charge()
    {
        Game.Play();
        Game.WaitFor("zom6(Clone)");
        Game.Do("click zom6(Clone)", "click zom6(Clone)", "click zom6(Clone)");
        GameObject item = Game.Find("itBoom(Clone)") ?? Game.Find("itThunder(Clone)");
        string label = item.name == "itBoom(Clone)" ? "txt_boom" : "txt_thunder";
        Game.Tap(item);
        // The second tap is expected to add nothing, since the label ends at 6, not 7.
        Game.Tap(item);
        Game.Do("wait 0.5");
        // Half a second in, the item has moved below y 3 but the charge has not yet been added; it
        // goes from 5 to 6 by 1.1 seconds, when the item is gone.
        Assert.True(item.transform.position.y < 3);
        Assert.Equal("5", Game.Text(label));
        Game.Do("wait 0.6");
        Assert.Equal("6", Game.Text(label));
        Assert.False(item);
    }

    [Fact]
    public void A_bomb_is_dragged_from_its_button_and_goes_off_on_release()
    {
        Game.Play();
        // A drag made while paused spawns no bomb.
        Game.Do("click btn_pause", "drag btn_boom 0 1", "click btn_resume");
        Assert.False(Game.Find("bomb(Clone)"));
        Engine.Press(Game.Find("btn_boom"));
        GameObject bomb = Game.Find("bomb(Clone)");
        // Pressing the button spawns the bomb at (-1, -4.2) with its collider off, so it cannot
        // hit anything while it is carried.
        Assert.Equal(new Vector3(-1, -4.2f, 0), bomb.transform.position);
        Assert.False(ColliderOn(bomb));
        Engine.Drag(new Vector3(0, 1, 0));
        Assert.Equal(0, bomb.transform.position.x, 3);
        Assert.Equal(1, bomb.transform.position.y, 3);
        Engine.Release();
        // Releasing turns the collider on, sets the boom trigger and uses a charge, 5 to 4.
        Assert.True(ColliderOn(bomb));
        Assert.Equal("boom", Trigger(bomb));
        Game.WaitFor("zombie(Clone)");
        Game.Do("hit zombie(Clone) boom");
        Assert.Equal("4", Game.Text("txt_boom"));
        Assert.Equal("1", Game.Text("txt_score"));
        Assert.False(Game.Find("zombie(Clone)"));
        // These four drags use the remaining charges, 4 down to 0, so the press that follows
        // spawns no new bomb.
        Game.Do("drag btn_boom 0 0", "drag btn_boom 0 0", "drag btn_boom 0 0", "drag btn_boom 0 0");
        int bombs = Engine.Objects.Count(g => g.name == "bomb(Clone)");
        Engine.Press(Game.Find("btn_boom"));
        Assert.Equal(bombs, Engine.Objects.Count(g => g.name == "bomb(Clone)"));
    }

    [Fact]
    public void A_bolt_slides_up_and_down_and_strikes_zombies_but_not_humans()
    {
        Game.Play();
        Engine.Press(Game.Find("btn_thunder"));
        GameObject bolt = Game.Find("bolt(Clone)");
        Assert.Equal(new Vector3(0, -4.2f, 0), bolt.transform.position);
        Engine.Drag(new Vector3(1, 5, 0));
        // The bolt keeps x at 0 while it is dragged, and the y of 5 is held at 3.2.
        Assert.Equal(new Vector3(0, 3.2f, 0), bolt.transform.position);
        Engine.Release();
        Assert.True(ColliderOn(bolt));
        Assert.Equal("thunder", Trigger(bolt));
        Assert.Equal("4", Game.Text("txt_thunder"));
        Game.Do("wait 1");
        // A released bolt costs one charge and is gone within a second.
        Assert.False(bolt);
        GameObject zombie = Game.WaitFor("zombie(Clone)"), human = Game.WaitFor("nv(Clone)");
        Game.Do("drag btn_thunder 0 0", "hit zombie(Clone) thunder", "hit nv(Clone) thunder");
        Assert.Equal("zombie_burnt", Look(zombie));
        Assert.Equal("1", Game.Text("txt_score"));
        // A bolt burns a zombie and scores 1, but leaves a human looking the same and alive.
        Assert.Equal("nv", Look(human));
        Game.Do("wait 1");
        Assert.False(zombie);
        Assert.True(human);
    }

    [Fact]
    public void A_bolt_released_near_its_button_is_cancelled_without_using_a_charge()
    {
        Game.Play();
        // Releasing at y -4, close to the button, gives no bolt and uses no charge; releasing at y
        // 2 does make one.
        Game.Do("drag btn_thunder 0 -4");
        Assert.False(Game.Find("bolt(Clone)"));
        Assert.Equal("5", Game.Text("txt_thunder"));
        Game.Do("drag btn_thunder 0 2");
        Assert.True(Game.Find("bolt(Clone)"));
    }

    [Fact]
    public void Reaching_the_target_clears_the_level_and_stores_progress()
    {
        Game.Play();
        // Three bombs are used before the level is cleared, which leaves a stored bomb count of 3
        // and an untouched bolt count of 5.
        Game.Do("drag btn_boom 0 0", "drag btn_boom 0 0", "drag btn_boom 0 0");
        Game.ClearLevel();
        Assert.Equal("Score: " + Game.Text("txt_score"), Game.Text("lbl_score"));
        Assert.True(int.Parse(Game.Text("txt_score")) >= 15);
        Assert.Equal(0, Time.timeScale);
        // Clearing level 1 stores level 2 as both the current and the highest completed level, and
        // sets the interstitial count to 1.
        Assert.Equal(2, PlayerPrefs.GetInt("current_level"));
        Assert.Equal(2, PlayerPrefs.GetInt("max_level_complete"));
        Assert.Equal(1, PlayerPrefs.GetInt("quangcao"));
        Assert.Equal(3, PlayerPrefs.GetInt("boom"));
        Assert.Equal(5, PlayerPrefs.GetInt("thunder"));
    }

    [Fact]
    public void Pause_stops_time_once_and_resume_plays_on()
    {
        Game.Play();
        // A second pause press adds no second dialog, and with time stopped nothing spawns during
        // the 5 seconds.
        Game.Do("click btn_pause", "click btn_pause", "wait 5");
        Assert.Single(GameObject.FindGameObjectsWithTag("dialog"));
        Assert.Equal(0, Time.timeScale);
        Assert.Empty(Spawned());
        Game.Do("click btn_resume");
        Assert.Empty(GameObject.FindGameObjectsWithTag("dialog"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Dialog_buttons_go_to_the_menu_replay_the_level_or_play_the_next()
    {
        Game.Play();
        Game.Do("click btn_pause", "click btn_menu");
        Assert.Equal("Menu", Engine.SceneName);
        // Leaving for the menu from the pause dialog sets time back to 1.
        Assert.Equal(1, Time.timeScale);
        Game.Do("click btn_play", "click Level1");
        Game.ClearLevel();
        Game.Do("click btn_replay");
        // Replay keeps level 1's target of 15, while next moves on to level 2's target of 25.
        Assert.Equal("Target: 15", Game.Text("tip(Clone)"));
        Game.ClearLevel();
        Game.Do("click btn_next");
        Assert.Equal("Target: 25", Game.Text("tip(Clone)"));
    }

    [Fact]
    public void Bombs_play_their_sound_and_go_on_their_events_or_when_play_ends()
    {
        Game.Play();
        Game.Do("drag btn_boom 0 0");
        GameObject bomb = Game.Find("bomb(Clone)");
        // PlayAudio and Destroy are called by message, and the bomb plays its sound once.
        bomb.SendMessage("PlayAudio", null, SendMessageOptions.DontRequireReceiver);
        Assert.Equal(1, bomb.audio.plays);
        bomb.SendMessage("Destroy", null, SendMessageOptions.DontRequireReceiver);
        Engine.Frame(0.02f);
        // The bomb is destroyed by the message, and it is found gone only after a frame has run.
        Assert.False(bomb);
        Game.Do("drag btn_boom 0 0", "click btn_pause", "wait 1");
        bomb = Game.Find("bomb(Clone)");
        // A paused bomb is still there after a second of waiting, and it is removed only when the
        // level is lost.
        Assert.True(bomb);
        Game.Do("click btn_resume");
        Game.LoseLevel();
        Assert.False(bomb);
    }
}
