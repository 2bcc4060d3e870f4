/*
 * Checks lane changes round the tunnel: each sideways swipe or key moves one lane, a step past a
 * corner puts the runner on the next wall, and gravity turns to pull toward the wall underfoot.
 */
using UnityEngine;
using Xunit;

public class LaneTests
{
    [Fact]
    public void SwipesStepALaneThenRollOntoTheRightWall()
    {
        Play.Game();
        CharacterController runner = CharacterController.instance;

        // A 200-pixel swipe right from the centre moves the runner from x 0 to 2; the next rolls
        // it onto the right wall, gravity pulls along +x only, and no bullet is spent.
        Play.Swipe(200, 0);
        Play.Seconds(0.5f);
        Assert.Equal(2, runner.transform.position.x, 1);

        Play.Swipe(200, 0);
        Play.Seconds(0.5f);
        Assert.Equal(CharacterController.enumCurrentLanding.Right, runner.currentLanding);
        Assert.True(Physics.gravity.x > 0 && Physics.gravity.y == 0);
        Assert.Equal(5, WeaponSystem.instance.Wepon.bullets);
    }

    [Fact]
    public void KeysWalkTheTwelveLanesRoundTheTunnelWithGravityOnEachSide()
    {
        Play.Game();
        CharacterController runner = CharacterController.instance;
        // Lanes sit at -2, 0 and 2 along each wall, 2.3 from the centre; twelve D presses walk the
        // runner counterclockwise in the x-y plane from the bottom middle back to it.
        var expected = new (float x, float y, CharacterController.enumCurrentLanding side)[]
        {
            (2, -2.3f, CharacterController.enumCurrentLanding.Bottom), (2.3f, -2, CharacterController.enumCurrentLanding.Right),
            (2.3f, 0, CharacterController.enumCurrentLanding.Right), (2.3f, 2, CharacterController.enumCurrentLanding.Right),
            (2, 2.3f, CharacterController.enumCurrentLanding.Top), (0, 2.3f, CharacterController.enumCurrentLanding.Top),
            (-2, 2.3f, CharacterController.enumCurrentLanding.Top), (-2.3f, 2, CharacterController.enumCurrentLanding.Left),
            (-2.3f, 0, CharacterController.enumCurrentLanding.Left), (-2.3f, -2, CharacterController.enumCurrentLanding.Left),
            (-2, -2.3f, CharacterController.enumCurrentLanding.Bottom), (0, -2.3f, CharacterController.enumCurrentLanding.Bottom),
        };
        // Indexed by the side's enum value, with 12 toward that wall: Bottom down, Left to -x, Top
        // to +y, Right to +x.
        Vector3[] gravity = { new Vector3(0, -12, 0), new Vector3(-12, 0, 0), new Vector3(0, 12, 0), new Vector3(12, 0, 0) };

        foreach (var lane in expected)
        {
            Play.Key(KeyCode.D);
            Play.Seconds(0.6f);
            Assert.Equal(lane.x, runner.transform.position.x, 1);
            Assert.Equal(lane.y, runner.transform.position.y, 1);
            Assert.Equal(lane.side, runner.currentLanding);
            Assert.Equal(gravity[(int)lane.side], Physics.gravity);
        }
    }

    [Fact]
    public void AnAirborneStepPastTheEdgeLandsOnTheMiddleOfTheWall()
    {
        Play.Game();
        CharacterController runner = CharacterController.instance;
        Play.Key(KeyCode.RightArrow);
        Play.Seconds(0.5f);

        // A jump, then a step right from the bottom right lane, carries the runner past the edge
        // in the air; it lands near y 0, the middle of the right wall, not its lowest lane at -2.
        Play.Key(KeyCode.UpArrow);
        Play.Seconds(0.1f);
        Play.Key(KeyCode.RightArrow);
        Play.Seconds(1);

        Assert.Equal(CharacterController.enumCurrentLanding.Right, runner.currentLanding);
        Assert.Equal(2.3f, runner.transform.position.x, 1);
        Assert.InRange(runner.transform.position.y, -0.5f, 0.5f);
    }
}
