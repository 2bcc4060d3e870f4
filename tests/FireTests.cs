/*
 * Covers firing: a tap on the enemy ahead fires a DummyBall shot that costs one of 5 bullets and
 * destroys the enemy; the X key aims at the screen centre; a sword spends nothing; an empty gun or
 * a finished game fires nothing; and a standalone Bullet flies and expires.
 */
using UnityEngine;
using Xunit;

public class FireTests
{
    [Fact]
    public void ATapOnTheEnemyAheadBlowsItUpForPointsAndABullet()
    {
        Play.Game();
        // Past 33 metres the enemy is ahead, and a tap at (400, 290) lands on it; the later 85
        // points are the 80 from coins and the gem plus 5 for the enemy.
        Play.Until(() => Play.Metres > 33);
        Play.Tap(400, 290);

        Assert.Equal(4, WeaponSystem.instance.Wepon.bullets);
        Assert.NotNull(Object.FindObjectOfType<DummyBall>());
        Play.Seconds(1);
        Assert.Empty(Enemies.EnemiesList);
        Assert.Equal("85", Play.Points);
        Assert.Equal("4", GUIEvents.instance.WpCount.text);
        Assert.NotNull(Object.FindObjectOfType<ParticleSystem>());
        Play.Seconds(4);
        // Four more seconds without game over show that the destroyed enemy no longer ends the
        // run.
        Assert.False(CharacterController.instance.isGameOver);
    }

    [Fact]
    public void KeyXFiresAtTheScreenCentre()
    {
        Play.Game();
        Play.Key(KeyCode.X);

        DummyBall ball = Object.FindObjectOfType<DummyBall>();
        Assert.Equal(4, WeaponSystem.instance.Wepon.bullets);
        // The centre shot aims at x 0, y -1.8 and more than 20 ahead in z.
        Assert.Equal(0, ball.To.x, 3);
        Assert.Equal(-1.8f, ball.To.y, 3);
        Assert.True(ball.To.z > 20);
    }

    [Fact]
    public void ASwordSpendsNoBulletAnEmptyGunFiresNothingAndNothingFiresAfterGameOver()
    {
        Play.Game();
        clsWepon weapon = WeaponSystem.instance.Wepon;
        weapon.WeponType = enumWeaponType.Sword;
        WeaponSystem.instance.Fire(Vector3.zero);
        Assert.True(WeaponSystem.instance.isFireStarted);
        Assert.Equal(5, weapon.bullets);
        // isFireStarted clears by itself within 0.4 s of a sword stroke.
        Play.Seconds(0.4f);
        Assert.False(WeaponSystem.instance.isFireStarted);

        weapon.WeponType = enumWeaponType.Gun;
        weapon.bullets = 0;
        WeaponSystem.instance.Fire(Vector3.zero);
        Assert.Null(Object.FindObjectOfType<DummyBall>());

        weapon.bullets = 3;
        CharacterController.instance.isGameOver = true;
        WeaponSystem.instance.Fire(Vector3.zero);
        Assert.Equal(3, weapon.bullets);
    }

    [Fact]
    public void ABulletFliesForwardUntilItsExpiryTime()
    {
        Play.Scene(() => { });
        Bullet bullet = new GameObject("Bullet").AddComponent<Bullet>();
        // At speed 6 the bullet reaches z = 3 after 0.5 s (6 × 0.5); by 1.1 s it has passed its
        // stayTime of 1 and is destroyed, which Unity's object check reports as false.
        bullet.MoveSpeed = 6;
        bullet.stayTime = 1;
        Play.Seconds(0.5f);
        Assert.Equal(3, bullet.transform.position.z, 1);
        Play.Seconds(0.6f);
        Assert.False(bullet);
    }
}
