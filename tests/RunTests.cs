/*
 * Plays the Game scene from the start, timing checks with Play.Until and Play.Seconds at 60 frames
 * per second and reading points from the HUD coin label. By 36 metres coins and the first gem give
 * 80 points, and the enemy adds 5 more when destroyed. Endings are traced through their delays:
 * the enemy or the hole shows Level Failed after about 1.8 s, while the end block shows the score
 * with its gem bonus and stars.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Runs through the level: pickups, the enemy, the hole and the end block.
/// </summary>
public class RunTests
{
    [Fact]
    public void CoinsAndTheGemInTheMiddleLaneAddPointsAndLightTheFirstGem()
    {
        Play.Game();
        Play.Until(() => Play.Metres > 36);

        Assert.Equal("80", Play.Points);
        Assert.Equal(1, CharacterController.instance.DamonCount);
        Assert.True(GUIEvents.instance.G1.activeSelf);
        Assert.False(GUIEvents.instance.G2.activeSelf);
    }

    [Fact]
    public void TheEnemyEndsTheRunAndTheFailedScreenFollows()
    {
        Play.Game();
        CharacterController runner = CharacterController.instance;
        Play.Until(() => runner.isGameOver);

        Assert.True(MoveStage.Instance.isStopMove);
        Assert.True(runner.animator.GetBool("isDead"));
        // The failed screen is still absent 1.7 s after the game ends and shows by 1.9 s.
        Play.Seconds(1.7f);
        Assert.Null(Play.EndScreen);
        Play.Seconds(0.2f);
        Assert.Equal("Level Failed", Play.EndScreen);
        Assert.False(QualatraLevelCompleted.LevelCompleted.success);
    }

    [Fact]
    public void AnInvincibleRunnerDestroysTheEnemyForPoints()
    {
        Play.Game();
        Play.Until(() => Play.Metres > 36);
        // Invincibility past 36 metres lets the runner remove the enemy by contact within 5 s, for
        // the same 5 points a shot earns.
        CharacterState.Instance.ChangeSpeed(enumSpeedType.Undestructable);
        Play.Until(() => Enemies.EnemiesList.Count == 0, 5);

        Assert.False(CharacterController.instance.isGameOver);
        Assert.Equal("85", Play.Points);
    }

    [Fact]
    public void TheTutorialFreezesTimeUntilTheNextTapAndTheHoleEndsTheRun()
    {
        Play.Game();
        CharacterController runner = CharacterController.instance;
        GameObject prompt = ReferenceObject.Instance._refObjets.Find(m => m.RefName == Scenes.Prompt).Obj;
        Play.Until(() => Play.Metres > 36);
        CharacterState.Instance.ChangeSpeed(enumSpeedType.Undestructable);
        // The button is held through the freeze and released only after it, so the later tap, not
        // this press, is what resumes.
        Input.PressMouse(0);
        Play.Until(() => Time.timeScale == 0);
        Play.Steps(2);
        Input.ReleaseMouse(0);

        Assert.True(prompt.activeSelf);
        float metres = Play.Metres;
        Play.Seconds(1);
        Assert.Equal(metres, Play.Metres);

        // The first tap only dismisses the prompt and restores timeScale 1 without a shot; a tap
        // 0.3 s later fires and spends a bullet.
        Play.Tap(400, 290);
        Assert.Equal(1, Time.timeScale);
        Assert.False(prompt.activeSelf);
        Assert.Equal(5, WeaponSystem.instance.Wepon.bullets);
        Play.Seconds(0.3f);
        Play.Tap(400, 290);
        Assert.Equal(4, WeaponSystem.instance.Wepon.bullets);

        // Still invincible, the runner stays in the middle lane into the hole, which ends the run,
        // plays FallinHole and shows Level Failed.
        Play.Until(() => runner.isGameOver, 5);
        Play.Steps(1);
        Assert.Equal("Level Failed", Play.EndScreen);
        Assert.Contains(runner.FallinHole, runner.GetComponent<AudioSource>().OneShots);
    }

    [Fact]
    public void ASideLaneReachesTheEndBlockWhereTheGlassBreaksAndTheScoreHasTheGemBonus()
    {
        Play.Game();
        CharacterController runner = CharacterController.instance;
        Play.Until(() => Play.Metres > 36);
        // D moves off the middle lane so the runner avoids the hole; the tap then resumes from the
        // tutorial freeze and the run goes on to the end block.
        Play.Key(KeyCode.D);
        Play.Until(() => Time.timeScale == 0);
        Play.Steps(2);
        Play.Tap(400, 290);
        Play.Until(() => runner.isGameOver);

        Assert.True(MoveStage.Instance.isStopMove);
        // At the end every block coordinate's collider is off, the Feg-tagged glass is gone within
        // 3 s and the screen follows about 1.1 s after.
        Assert.All(Object.FindObjectsOfType(typeof(BlockCordinate)), b => Assert.False(((BlockCordinate)b).GetComponent<BoxCollider>().enabled));
        Play.Until(() => GameObject.FindGameObjectWithTag("Feg") == null, 3);
        Assert.Null(Play.EndScreen);
        Play.Seconds(1.1f);
        // 80 points plus 10000 for one gem gives 10080, with one star.
        Assert.Equal("Score 10080 Stars 1", Play.EndScreen);
        Assert.True(QualatraLevelCompleted.LevelCompleted.success);
    }

    /// <summary>
    /// Bonus by gem count: 0 gives 0, 1 gives 10000 as in the end-block run, 2 give 20000 and 3
    /// give 25000; stars equal gems. With 40 points set directly, StartDelayStater reaches the
    /// result within 1.1 s.
    /// </summary>
    [Theory]
    [InlineData(0, 0)]
    [InlineData(2, 20000)]
    [InlineData(3, 25000)]
    public void TheGemsGiveTheBonusAndTheStars(int gems, int bonus)
    {
        Play.Game();
        CharacterController.instance.DamonCount = gems;
        GUIEvents.instance.totalPoints = 40;
        CharacterController.instance.StartDelayStater();
        Play.Seconds(1.1f);

        Assert.Equal(40 + bonus, QualatraLevelCompleted.LevelCompleted.score);
        Assert.Equal(gems, QualatraLevelCompleted.LevelCompleted.stars);
    }
}
