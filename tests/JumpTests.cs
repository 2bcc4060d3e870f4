/*
 * Checks jumping: a swipe up or the Up key gives 6.5 upward velocity, a second jump in the air
 * sets jumpPower2, a third is refused, and landing back at y -2.3 grounds the runner and allows
 * the full jump again.
 */
using UnityEngine;
using Xunit;

public class JumpTests
{
    [Fact]
    public void SwipeUpAndKeyUpJumpTwiceAThirdIsRefusedAndLandingRearms()
    {
        Play.Game();
        CharacterController runner = CharacterController.instance;
        Rigidbody body = runner.GetComponent<Rigidbody>();

        Play.Swipe(0, 200);
        Assert.Equal(6.5f, body.velocity.y);
        Play.Seconds(0.2f);
        Assert.True(runner.transform.position.y > -2);

        Play.Key(KeyCode.UpArrow);
        Assert.Equal(runner.jumpPower2, body.velocity.y);
        Play.Seconds(0.1f);
        float rising = body.velocity.y;
        Play.Key(KeyCode.UpArrow);
        // A refused jump leaves only gravity over the two frames Play.Key steps: 2 × 12 × 1/60
        // takes 0.4 off the rising velocity.
        Assert.Equal(rising - 2 * 12 * Play.Frame, body.velocity.y, 3);

        Play.Seconds(2);
        Assert.Equal(-2.3f, runner.transform.position.y, 1);
        Assert.True(runner.isGrounded);
        Play.Key(KeyCode.UpArrow);
        Assert.Equal(6.5f, body.velocity.y);
    }
}
