/*
 * Checks the stage: four blocks laid 20 apart and scrolled at speed 4 over 80 metres, tiles and
 * blocks handed on as they fall behind, speed ramping with distance unless an effect sets it, and
 * components that act on the distance ahead.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests
{
    [Fact]
    public void TheLevelIsLaidOutScrolledAndHandedOnBlockByBlock()
    {
        Play.Game();
        MoveStage stage = MoveStage.Instance;
        Assert.Equal(new[] { "StartBlock", "CoinBlock", "EnemyBlock", "HoleBlock" }, StageSpawner.Instance.Blocks.Select(b => b.name));
        // Consecutive blocks are 20 apart in z, so the four cover the 80 metres.
        Assert.All(StageSpawner.Instance.Blocks.Zip(StageSpawner.Instance.Blocks.Skip(1), (a, b) => b.transform.position.z - a.transform.position.z), d => Assert.Equal(20, d, 3));
        Assert.Equal(4, stage.Speed);
        Assert.Equal(80, stage.TotalMeterCanBeTraveled);

        // The starting block's tiles go 10 behind the runner, before the block itself is handed on.
        Play.Until(() => Play.Metres > 19);
        Assert.Equal("StartBlock", StageSpawner.Instance.Blocks[0].name);
        Assert.Empty(StageSpawner.Instance.Blocks[0].GetComponentsInChildren<BlockCordinate>());
        // Past 21 metres the start block is handed on, EndBlock joins at the back, and the new
        // first block sits about 1 behind the runner at z -1.
        Play.Until(() => Play.Metres > 21);
        Assert.Equal(new[] { "CoinBlock", "EnemyBlock", "HoleBlock", "EndBlock" }, StageSpawner.Instance.Blocks.Select(b => b.name));
        Assert.Equal(-1, StageSpawner.Instance.Blocks[0].transform.position.z, 0);

        // Z adds at least 1000 metres at once.
        Play.Key(KeyCode.Z);
        Assert.True(Play.Metres > 1021);
    }

    /// <summary>
    /// Base 10, max 20, halfway through 1000 metres: normal and Fast ramp to 15, midway between
    /// base and max; VeryFast gives the max 20; Slow is 0.6 of base, 6; invincible is 1.6 of base,
    /// 16.
    /// </summary>
    [Theory]
    [InlineData(enumSpeedType.normal, 15)]
    [InlineData(enumSpeedType.Fast, 15)]
    [InlineData(enumSpeedType.VeryFast, 20)]
    [InlineData(enumSpeedType.Slow, 6)]
    [InlineData(enumSpeedType.Undestructable, 16)]
    public void SpeedRampsWithDistanceUnlessAnEffectSetsAShareOfTheBaseSpeed(enumSpeedType type, float speed)
    {
        Play.Game();
        MoveStage stage = MoveStage.Instance;
        stage.Speed = 10;
        stage.maxSpeed = 20;
        stage.TotalMeterCanBeTraveled = 1000;
        stage.totalMetersTraveld = 500;
        CharacterState.Instance.ChangeSpeed(type);
        Play.Steps(1);

        Assert.Equal(speed, stage.CurrentRunningSpeed, 1);
    }

    [Fact]
    public void RendererAndSpawnerActOnTheDistanceAhead()
    {
        Play.Game();
        // Renderers switch on by distance: the one 400 ahead is shown, the one 600 ahead stays
        // hidden.
        GameObject far = new GameObject("Far");
        far.transform.position = new Vector3(0, 0, 600);
        far.AddComponent<Renderer>().enabled = false;
        far.AddComponent<EnableRenderer>();
        GameObject near = new GameObject("Near");
        near.transform.position = new Vector3(0, 0, 400);
        near.AddComponent<Renderer>().enabled = false;
        near.AddComponent<EnableRenderer>();

        // Only the spawner inside a block fires: it destroys itself and its single Gem is placed
        // under that block, while the loose spawner at z 10 stays.
        GameObject item = new GameObject("Gem");
        Engine.MakePrefab(item);
        GameObject block = StageSpawner.Instance.Blocks[1];
        DistanceSpawner ahead = new GameObject("Ahead").AddComponent<DistanceSpawner>();
        ahead.transform.position = new Vector3(0, 0, 50);
        ahead.transform.parent = block.transform;
        ahead.Distance = 20;
        ahead.Item = item;
        DistanceSpawner close = new GameObject("Close").AddComponent<DistanceSpawner>();
        close.transform.position = new Vector3(0, 0, 10);
        close.Distance = 20;
        close.Item = item;
        Play.Steps(2);

        Assert.False(far.GetComponent<Renderer>().enabled);
        Assert.True(near.GetComponent<Renderer>().enabled);
        Assert.False(ahead);
        Assert.True(close);
        Assert.Equal(block.transform, GameObject.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Single(t => t.gameObject.name == "Gem").parent);
    }
}
