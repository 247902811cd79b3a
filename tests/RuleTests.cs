/*
 * Checks the numeric rules of play on Manager.current and on fish made by Game.Spawn: level
 * targets and speeds, when ad breaks come, how speed effects combine, how the HUD lays out digits,
 * what the destroy areas remove and which way fish face. Engine.Wait stands in for elapsed time.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The rules that play rests on.</summary>
public class RuleTests
{
    [Fact]
    public void LevelTargetsComeFromTheTableThenAdd400AndSpeedRisesATenthALevel()
    {
        Game.Play();
        // The query is lazy and only runs inside Assert.Equal, calling nextLevel 12 times for
        // levels 2 through 13.
        var targets = Enumerable.Range(2, 12).Select(_ =>
        {
            Manager.current.nextLevel();
            return Manager.current.getTarget();
        });

        Assert.Equal(new[] { 250, 400, 600, 800, 1050, 1300, 1600, 1900, 2250, 2650, 3050, 3450 }, targets);
        Assert.Equal(13, Manager.current.level);
        // The speed of 2.1 is level 2's 1.0 plus 0.1 for each of the 11 levels after it.
        Assert.Equal(2.1f, Manager.current.getVelocity(), 5);
    }

    [Fact]
    public void AdBreaksComeAfterOddLevelsFromThreeWhileFewerThanFourAdsWereShown()
    {
        Game.Play();
        var manager = Manager.current;
        // 100 and then 150 points reach levels 2 and 3, for a total of 250. The next 150 brings
        // the total to 400 and level 4, which comes through an ad break.
        manager.AddPoint(100);
        manager.AddPoint(150);
        Assert.Equal(3, manager.level);
        Assert.True(manager.IsPlaying());

        manager.AddPoint(150);
        Assert.True(manager.next.activeSelf);
        Assert.False(manager.IsPlaying());
        Engine.Wait(2.1f);
        Assert.Equal(4, manager.level);
        // The two interstitials are the opening break from Game.Play and this one.
        Assert.Equal(2, Engine.Log.Count(l => l == "ad: show interstitial"));

        // With solanhienthi set to 4, finishing level 5 at 800 points brings no third
        // interstitial.
        typeof(Manager).GetField("solanhienthi", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 4);
        manager.AddPoint(200);
        manager.AddPoint(200);
        Assert.Equal(6, manager.level);
        Assert.Equal(2, Engine.Log.Count(l => l == "ad: show interstitial"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void OverlappingSpeedEffectsCancelInAnyOrder(bool catFirst)
    {
        Game.Play();
        var manager = Manager.current;
        if (catFirst) manager.startCatEffect(); else manager.startCaluaEffect();
        // Timeline: the first effect starts at 0 s and the second at 1 s. At 3.1 s only the second
        // is running, so the speed is 0.8 doubled or halved. At 4.1 s both are over and the speed
        // is back to 0.8.
        Engine.Wait(1f);
        if (catFirst) manager.startCaluaEffect(); else manager.startCatEffect();
        Engine.Wait(2.1f);
        Assert.Equal(catFirst ? 1.6f : 0.4f, manager.getVelocity(), 5);
        Engine.Wait(1f);
        Assert.Equal(0.8f, manager.getVelocity(), 5);
    }

    [Fact]
    public void HudDrawsOneDigitForZeroAndEveryDigitOfLongNumbers()
    {
        Game.Play();
        Assert.Contains("0 (130, 700, 25, 38)", Engine.Draws);
        // Five nextLevel calls reach level 6. Its target of 1050 is drawn at y 750 as four digits
        // 25 apart, starting at x 130.
        for (int level = 1; level < 6; level++) Manager.current.nextLevel();
        Engine.Frame();

        Assert.Equal(new[] { "1 (130, 750, 25, 38)", "0 (155, 750, 25, 38)", "5 (180, 750, 25, 38)", "0 (205, 750, 25, 38)" },
            Engine.Draws.Where(d => d.Contains(", 750, ")));
    }

    [Fact]
    public void DestroyAreasRemoveFishOnlyOnTheFarSideAndOtherLayersAsTheyAreMeant()
    {
        Game.Play();
        // Style 1 and style 2 fish at the same x of -4.5 fare differently, and health drops from 3
        // to 2 in these frames.
        var arriving = Game.Spawn(0, 1, 1, -4.5f, 1);
        var leaving = Game.Spawn(0, 2, 1, -4.5f, -1);
        var catOnSide = Game.Spawn(2, 1, 1, -4.5f, 3);
        var catOnAll = Game.Spawn(2, 1, 1, 3.3f, 1);
        var fireOnAll = Game.Spawn(4, 1, 1, 3.3f, -1);
        Engine.Frame();

        Assert.True(arriving.activeSelf);
        Assert.True(leaving == null);
        Assert.Equal(2, Manager.current.getHealth());
        Assert.False(catOnSide == null);
        Assert.False(catOnSide.activeSelf);
        Assert.True(catOnAll == null);
        Assert.False(fireOnAll == null);
        Assert.False(fireOnAll.activeSelf);
    }

    [Theory]
    [InlineData(3)]
    [InlineData(5)]
    public void SquidAndBombTurnOnlyWhenTheySwimRight(int kind)
    {
        Game.Play();
        // For squid and bomb, style 1 faces 180 and style 2 faces 0, the reverse of the plain fish
        // in the next test.
        Assert.Equal(180f, Game.Spawn(kind, 1, 1, 0, 2).transform.rotation.eulerAngles.y);
        Assert.Equal(0f, Game.Spawn(kind, 2, 1, 0, -2).transform.rotation.eulerAngles.y);
    }

    [Fact]
    public void AMirroredFishMirrorsItsBubbleOffset()
    {
        Game.Play();
        var mirrored = Game.Spawn(0, 2, 1, 0, 2);
        var plain = Game.Spawn(0, 1, 1, 0, -2);
        // Zip pairs bubbles in scene order with fish in spawn order, so the mirrored fish's bubble
        // has to come first.
        var offsets = Engine.Scene.Where(g => g.name == "bubble small(Clone)")
            .Zip(new[] { mirrored, plain }, (bubble, fish) => (bubble.transform.position - fish.transform.position).ToString());

        Assert.Equal(new[] { "(-0.2, 0.1, 0)", "(0.2, 0.1, 0)" }, offsets);
        Assert.Equal(180f, mirrored.transform.rotation.eulerAngles.y);
        Assert.Equal(0f, plain.transform.rotation.eulerAngles.y);
    }
}
