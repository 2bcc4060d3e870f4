/*
 * Checks invincibility: the spike effect shows white and the running speed rises, the spike turns
 * red between 6.3 and 6.6 s, and by about 8.1 s the speed type is normal again with the spike
 * hidden.
 */
using UnityEngine;
using Xunit;

public class SpeedTests
{
    [Fact]
    public void InvincibilityShowsTheSpikeTurnsItRedLateAndFallsBackToNormal()
    {
        Play.Game();
        GameObject spike = ReferenceObject.Instance._refObjets.Find(m => m.RefName == "Spike").Obj;
        CharacterState.Instance.ChangeSpeed(enumSpeedType.Undestructable);
        Play.Steps(1);

        Assert.True(spike.activeSelf);
        Assert.Equal(Color.white, spike.GetComponent<ParticleSystem>().startColor);
        // 6.4 is the level's base speed of 4 times 1.6, the same share that turns base 10 into 16
        // in the stage speed test.
        Assert.Equal(6.4f, MoveStage.Instance.CurrentRunningSpeed, 1);
        Play.Seconds(6.3f);
        Assert.Equal(Color.white, spike.GetComponent<ParticleSystem>().startColor);
        Play.Seconds(0.3f);
        Assert.Equal(Color.red, spike.GetComponent<ParticleSystem>().startColor);
        Play.Seconds(1.5f);
        Assert.Equal(enumSpeedType.normal, CharacterState.Instance.currentSpeedType);
        Assert.False(spike.activeSelf);
    }
}
