/*
 * Tests the static helpers on MyRandomSystem: spawn frequencies capped per level and held back by
 * a delay, numbers that avoid repeats, forced required numbers, wrapping sequences and a keyed
 * float store. Each test builds a scene holding the system and its settings, steps once, then
 * calls RandomRest so keyed state left by earlier calls is cleared.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RandomTests
{
    static void System(params clsRandomSettings[] settings)
    {
        Play.Scene(() => new GameObject("Random").AddComponent<MyRandomSystem>().RandomSettings.AddRange(settings));
        Play.Steps(1);
        MyRandomSystem.RandomRest();
    }

    [Fact]
    public void AFrequencyIsCappedPerLevelAndWaitsOutItsDelay()
    {
        System(new clsRandomSettings { requency = enumSpawnFrequent.VeryOften, LevelNo = 1, MaxCanSpawn = 2 },
            new clsRandomSettings { requency = enumSpawnFrequent.VeryOften, LevelNo = 2, nextDelay = 5 });

        // Of 30 asks, level 1's VeryOften is granted only MaxCanSpawn = 2 times; level 2's is
        // granted once and then refused until its 5-second delay has passed, after which it is
        // granted once more.
        Assert.Equal(2, Enumerable.Range(0, 30).Count(i => MyRandomSystem.getFrequent(1) == enumSpawnFrequent.VeryOften));
        Assert.Equal(1, Enumerable.Range(0, 30).Count(i => MyRandomSystem.getFrequent(2) == enumSpawnFrequent.VeryOften));
        Play.Seconds(5.1f);
        Assert.Equal(1, Enumerable.Range(0, 30).Count(i => MyRandomSystem.getFrequent(2) == enumSpawnFrequent.VeryOften));
    }

    [Fact]
    public void NumbersAvoidTheLastOneUnlessRepeatsAreAllowed()
    {
        System();
        // The shared, keyed and zero-repeat runs never give the same value twice in a row, while a
        // repeat allowance of 100 over the narrow 0 to 2 range does produce one.
        int[] shared = Enumerable.Range(0, 20).Select(i => MyRandomSystem.GetRandomNumber(0, 3)).ToArray();
        int[] slot = Enumerable.Range(0, 20).Select(i => MyRandomSystem.GetRandomNumber(0, 3, "slot")).ToArray();
        int[] noRepeat = Enumerable.Range(0, 20).Select(i => MyRandomSystem.GetRandomNumber(0, 3, 0, "none")).ToArray();
        int[] repeats = Enumerable.Range(0, 40).Select(i => MyRandomSystem.GetRandomNumber(0, 2, 100, "many")).ToArray();

        Assert.All(new[] { shared, slot, noRepeat }, run => Assert.DoesNotContain(run.Zip(run.Skip(1)), p => p.First == p.Second));
        Assert.Contains(repeats.Zip(repeats.Skip(1)), p => p.First == p.Second);
        // Equal bounds return that bound.
        Assert.Equal(4, MyRandomSystem.GetRandomNumber(4, 4));
    }

    [Fact]
    public void ARequiredNumberIsForcedWithinItsCount()
    {
        System();
        for (int round = 0; round < 5; round++)
        {
            // With 7 required within a count of 3, every run of four draws from 0 to 1000 holds a
            // 7, and over 300 draws no gap between 7s reaches four.
            int[] run = Enumerable.Range(0, 4).Select(i => MyRandomSystem.GetRandomNumber(0, 1000, 0, "req", 7, 3)).ToArray();
            Assert.Contains(7, run);
        }
        string often = string.Concat(Enumerable.Range(0, 300).Select(i => MyRandomSystem.GetRandomNumber(0, 10, 1000, "often", 7, 3) == 7 ? "7" : "-"));
        Assert.DoesNotContain("----", often);
    }

    [Fact]
    public void SequencesWrapTheFloatStoreKeepsValuesAndResetsClear()
    {
        System();
        // The sequence walks 0, 1, 2 and wraps to 0, so the upper bound 3 is never returned;
        // deleting its key starts it over.
        Assert.Equal(new[] { 0, 1, 2, 0 }, Enumerable.Range(0, 4).Select(i => MyRandomSystem.SequenceNext(0, 3, "seq")));
        MyRandomSystem.DeleteRandomEntryINT("seq");
        Assert.Equal(0, MyRandomSystem.SequenceNext(0, 3, "seq"));

        // The store keeps the last value set for a key and gives 0 for a key never set.
        MyRandomSystem.setFlotValue(1.5f, "f");
        MyRandomSystem.setFlotValue(2.5f, "f");
        Assert.Equal(2.5f, MyRandomSystem.getFloatValue("f"));
        Assert.Equal(0, MyRandomSystem.getFloatValue("unknown"));

        MyRandomSystem.RandomRest();
        Assert.Equal(0, MyRandomSystem.getFloatValue("f"));
        Assert.Equal(0, MyRandomSystem.SequenceNext(0, 3, "seq"));
    }
}
