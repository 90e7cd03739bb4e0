/*
 * Opens the level select from the menu and checks the page layout, the lock state of each level,
 * the paging arrows and the buttons that leave the screen. Each test starts from cleared
 * PlayerPrefs through Game.Start, and some then set progress keys before the screen is opened.
 * "wait" steps give the page tweens time to finish before positions or scales are read.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests
{
    /// <summary>
    /// The level number is the text of the first text mesh under the level's object.
    /// </summary>
    static string Number(string level) { return Game.Find(level).transform.GetComponentInChildren<tk2dTextMesh>().text; }

    /// <summary>
    /// On each page checked here, the arrow with no page in its direction reads -2 and the other
    /// reads 0.
    /// </summary>
    static int Order(string arrow) { return Game.Find(arrow).GetComponent<tk2dSprite>().SortingOrder; }

    [Fact]
    public void A_new_player_sees_the_first_page_with_level_one_open()
    {
        Game.Start(0);
        Game.Do("click btn_play", "wait 0.4");
        // The twelve levels of a page form three columns and four rows. Integer division gives the
        // row, so Level5 (i = 4) sits at x = 0, y = 2 - 1 * 1.2 = 0.8.
        for (int i = 0; i < 12; i++)
        {
            Vector3 position = Game.Find("Level" + (i + 1)).transform.position;
            Assert.Equal(i % 3 - 1, position.x);
            Assert.Equal(2 - i / 3 * 1.2f, position.y, 3);
        }
        Assert.False(Game.Find("Level13"));
        Assert.Equal("choose", Game.Sprite("Level1"));
        Assert.Equal("1", Number("Level1"));
        // Only the open level is expected to be scaled a little above one.
        Assert.InRange(Game.Find("Level1").transform.localScale.x, 1.01f, 1.1f);
        Assert.Equal("lock", Game.Sprite("Level2"));
        // A locked level shows no number.
        Assert.Equal("", Number("Level2"));
        Assert.False(Game.Find("Level2").GetComponent<tk2dButton>().enabled);
        Assert.Equal(Vector3.one, Game.Find("Level2").transform.localScale);
        Assert.Equal(-2, Order("btn_pre"));
        Assert.Equal(0, Order("btn_next"));
    }

    [Fact]
    public void A_returning_player_sees_the_page_of_the_highest_completed_level()
    {
        Game.Start(0);
        // Set after the menu has loaded but before the level select reads it.
        PlayerPrefs.SetInt("max_level_complete", 13);
        Game.Do("click btn_play", "wait 0.4");
        // Level 13 belongs to the second page, which holds 13 to 24, so Level12 is not built.
        Assert.False(Game.Find("Level12"));
        Assert.Equal("13", Number("Level13"));
        Assert.InRange(Game.Find("Level13").transform.localScale.x, 1.01f, 1.1f);
        Assert.Equal("choose", Game.Sprite("Level13"));
        Assert.Equal("lock", Game.Sprite("Level14"));
        Assert.Equal(0, Order("btn_pre"));
        Assert.Equal(-2, Order("btn_next"));
    }

    [Fact]
    public void Arrows_page_within_the_level_count_and_back_goes_to_the_menu()
    {
        Game.Start(0);
        Game.Do("click btn_play", "click btn_next", "wait 0.2");
        // Part way through the change of page, the first page is expected to be shrinking and
        // still present.
        Assert.InRange(Game.Find("Page0").transform.localScale.x, 0.01f, 0.9f);
        Assert.True(Game.Find("Level1"));
        Game.Do("wait 0.3");
        Assert.False(Game.Find("Level1"));
        Assert.True(Game.Find("Level24"));
        Assert.Equal(0, Order("btn_pre"));
        Assert.Equal(-2, Order("btn_next"));
        // The second page is the last one, so pressing next there builds no Page2.
        Game.Do("click btn_next", "wait 0.5");
        Assert.True(Game.Find("Page1"));
        Assert.False(Game.Find("Page2"));
        // The second press of the back arrow is made on the first page and is expected to change
        // nothing.
        Game.Do("click btn_pre", "wait 0.5", "click btn_pre", "wait 0.5");
        Assert.True(Game.Find("Page0"));
        Assert.True(Game.Find("Level1"));
        Game.Do("click btn_back");
        Assert.Equal("Menu", Engine.SceneName);
    }

    [Fact]
    public void An_open_level_starts_play_and_a_locked_one_does_nothing()
    {
        Game.Start(0);
        Game.Do("click btn_play", "click Level2");
        Assert.Equal("LevelGame", Engine.SceneName);
        // Clicking a locked level leaves the scene as it is and stores no current level.
        Assert.False(PlayerPrefs.HasKey("current_level"));
        Game.Do("click Level1");
        Assert.Equal("GamePlay", Engine.SceneName);
        Assert.Equal(1, PlayerPrefs.GetInt("current_level"));
    }
}
