using UnityEngine;
using Xunit;

public class LaneTests
{
    [Fact]
    public void SwipesStepALaneThenRollOntoTheRightWall()
    {
        Play.Game();
        CharacterController runner = CharacterController.instance;

        Play.Swipe(200, 0);
        Play.Seconds(0.5f);
        Assert.Equal(2, runner.transform.position.x, 1);

        Play.Swipe(200, 0);
        Play.Seconds(0.5f);
        Assert.Equal(CharacterController.enumCurrentLanding.Right, runner.currentLanding);
        Assert.True(Physics.gravity.x > 0 && Physics.gravity.y == 0);
    }
}
