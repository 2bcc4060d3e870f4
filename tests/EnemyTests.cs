/*
 * Checks a tagged Destroyer body overlapping an enemy's trigger in the Game scene: a destroyable
 * enemy is destroyed and worth 5 points, both through the points event and on the HUD label, while
 * a solid enemy survives and its destroyer is removed instead.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// Each enemy sits at height 20 with a kinematic Destroyer body on the same spot, so the
    /// trigger fires within the first steps; the two enemies are 20 apart in x so their triggers
    /// stay separate.
    /// </summary>
    static Enemies Enemy(string name, float x, bool destroyable)
    {
        GameObject enemy = new GameObject(name);
        enemy.transform.position = new Vector3(x, 20, 0);
        enemy.AddComponent<BoxCollider>().isTrigger = true;
        Enemies enemies = enemy.AddComponent<Enemies>();
        enemies.isDisroyable = destroyable;
        GameObject destroyer = new GameObject("Destroyer");
        destroyer.tag = "Destroyer";
        destroyer.transform.position = enemy.transform.position;
        destroyer.AddComponent<BoxCollider>();
        destroyer.AddComponent<Rigidbody>().isKinematic = true;
        return enemies;
    }

    [Fact]
    public void ADestroyerRemovesADestroyableEnemyForPointsOrElseIsRemovedItself()
    {
        Play.Game();
        int points = 0;
        DataCenter.ExtraPointsGainDelegate count = p => points += p;
        DataCenter.onPointsGain += count;
        Enemies destroyable = Enemy("Destroyable", -10, true);
        Enemies solid = Enemy("Solid", 10, false);
        Play.Steps(2);
        // The event is static, so the counter comes off before the assertions to stay out of later
        // tests.
        DataCenter.onPointsGain -= count;

        Assert.False(destroyable);
        Assert.Equal(5, points);
        Assert.Equal("5", Play.Points);
        Assert.True(solid);
        // Of the two Destroyer bodies only one is left, the one that removed the destroyable
        // enemy.
        Assert.Single(GameObject.FindObjectsOfType(typeof(Rigidbody)), b => ((Rigidbody)b).gameObject.tag == "Destroyer");
    }
}
