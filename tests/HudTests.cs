/*
 * Checks the HUD against game state: metres, the level label, progress as a share of the 80-metre
 * level, the weapon icon and bullet count, how levels fall into groups of ten, and the pause,
 * resume and restart buttons driven through OnClick messages.
 */
using UnityEngine;
using Xunit;

public class HudTests
{
    [Fact]
    public void TheHudShowsMetresLevelProgressWeaponAndBullets()
    {
        Play.Game();
        Play.Seconds(5);
        GUIEvents hud = GUIEvents.instance;

        Assert.Equal(((int)Play.Metres).ToString(), hud.Meters.text);
        Assert.Equal("Level 1 . 1", hud.Level.text);
        // Progress is metres over the 80 metres the level can be travelled, so 20 metres shows
        // 0.25.
        Assert.Equal(Play.Metres / 80, hud.ProgressBar.value, 2);
        Assert.True(hud.Gun.activeSelf);
        Assert.True(hud.WpCount.gameObject.activeSelf);
        Assert.Equal("5", hud.WpCount.text);
        Assert.Equal(new[] { "Gun", "5" }, Engine.Labels);

        // A weapon change shows on the next frame: the flame thrower swaps out the gun icon, and
        // the sword also hides the bullet count.
        WeaponSystem.instance.Wepon.WeponType = enumWeaponType.FlameThrow;
        Play.Steps(1);
        Assert.True(hud.FireThrow.activeSelf);
        Assert.False(hud.Gun.activeSelf);
        WeaponSystem.instance.Wepon.WeponType = enumWeaponType.Sword;
        Play.Steps(1);
        Assert.False(hud.Gun.activeSelf);
        Assert.False(hud.WpCount.gameObject.activeSelf);
    }

    /// <summary>
    /// Ten levels to a group, both counted from 1: level 10 is group 1 level 10, 11 is group 2
    /// level 1, 12 is group 2 level 2.
    /// </summary>
    [Theory]
    [InlineData(10, 1, 10)]
    [InlineData(11, 2, 1)]
    [InlineData(12, 2, 2)]
    public void LevelsGoTenToAGroupCountedFromOne(int level, int group, int inGroup)
    {
        Play.Game();
        LevelEditor.instance.CurrentLevel = level;

        Assert.Equal(group, QualatraLevelManager.LevelManager.GetCurrentGroup());
        Assert.Equal(inGroup, QualatraLevelManager.LevelManager.GetCurrentLevelInCurrentGroup());
    }

    [Fact]
    public void PauseResumeAndRestartButtons()
    {
        Play.Game();
        ButtonClickEvent[] buttons = (ButtonClickEvent[])Object.FindObjectsOfType(typeof(ButtonClickEvent));
        ButtonClickEvent pauseButton = System.Array.Find(buttons, b => b.Type == ButtonClickEvent.enuClickType.pause);
        ButtonClickEvent restartButton = System.Array.Find(buttons, b => b.Type == ButtonClickEvent.enuClickType.restart);

        // Pause sets timeScale to 0, so a second of steps adds no metres; Resume sets it back to 1
        // and the run moves again.
        pauseButton.gameObject.SendMessage("OnClick");
        Assert.Equal(0, Time.timeScale);
        Assert.True(pauseButton.Resume.activeSelf);
        Assert.False(pauseButton.Pause.activeSelf);
        Play.Seconds(1);
        float metres = Play.Metres;
        Play.Seconds(1);
        Assert.Equal(metres, Play.Metres);

        pauseButton.Resume.SendMessage("OnClick");
        Assert.Equal(1, Time.timeScale);
        Assert.True(pauseButton.Pause.activeSelf);
        Play.Seconds(1);
        Assert.True(Play.Metres > metres);

        // Restart after a pause reloads the scene: timeScale is back to 1, a new button exists,
        // metres start again near 0, and the old HUD no longer counts collected items.
        GUIEvents oldHud = GUIEvents.instance;
        pauseButton.Pause.SendMessage("OnClick");
        restartButton.gameObject.SendMessage("OnClick");
        Play.Steps(1);
        Assert.Equal(1, Time.timeScale);
        Assert.NotEqual(pauseButton, Object.FindObjectOfType<ButtonClickEvent>());
        Assert.True(Play.Metres < 1);
        EventDelegateS.ItemCollected(5);
        Assert.Equal(0, oldHud.totalPoints);
    }
}
