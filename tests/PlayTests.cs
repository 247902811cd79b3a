/*
 * Plays the play scene through Game.Play, Game.Spawn and Engine's taps, holds and waits, and
 * checks Manager.current, the spawned copies, Engine.Log and the HUD digits in Engine.Draws. Kind
 * numbers index the emitter's prefab list, which is why tapped names such as fish1, catfish,
 * squid, firefish and bomb go with kinds 0, 2, 3, 4 and 5.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What a player does in the play scene.</summary>
public class PlayTests
{
    [Fact]
    public void TappedBubblesRescueEmittedFishForCoinsThatTheHudCountsUp()
    {
        Game.Play(emitting: true);
        Engine.Wait(6f);
        // Copies named bubble are left out, so only emitted fish are checked here.
        var fishes = Engine.Scene.Where(g => g.name.EndsWith("(Clone)") && !g.name.StartsWith("bubble")).ToList();
        Assert.All(fishes, f => Assert.Contains(f.name, new[] { "fish1(Clone)", "fish2(Clone)" }));
        Assert.Equal(2, fishes.Select(f => f.GetComponent<InputFish>().style).Distinct().Count());
        var fish = fishes[0];
        for (int taps = 0; taps < 3; taps++) Engine.Tap(fish.name);
        Assert.Contains("burst(Clone)", Engine.Scene.Select(g => g.name));
        Assert.Equal(2f, fish.GetComponent<InputFish>().getVelocity());
        Engine.Wait(4f);

        int points = Manager.current.getPoint();
        Assert.Contains(points, new[] { 2, 5, 10 });
        // A char plus a string concatenates, giving the score's first digit at the HUD's first
        // slot. For example, 10 gives "1 (130, 700, 25, 38)".
        Assert.Contains(points.ToString()[0] + " (130, 700, 25, 38)", Engine.Draws);
        Engine.Wait(2f);
        // After two more seconds the tapped fish is gone and health is still 3.
        Assert.True(fish == null);
        Assert.Equal(3, Manager.current.getHealth());
    }

    [Fact]
    public void ReachingTheTargetPlaysTheLevelUpClipAndStartsTheNextLevel()
    {
        Game.Play();
        // 100 points meet the level 1 target, which moves play to level 2 with target 250 and
        // speed 1.0, up from level 1's 0.8.
        Manager.current.AddPoint(100);

        Assert.Contains("sound: level up", Engine.Log);
        Assert.Equal(2, Manager.current.level);
        Assert.Equal(250, Manager.current.getTarget());
        Assert.Equal(1.0f, Manager.current.getVelocity(), 5);
    }

    [Fact]
    public void ThreeMissedFishEndTheGameWithItsScoreAndTheHighScoreIsSavedOnLeaving()
    {
        Game.Play();
        Manager.current.AddPoint(7);
        // The loop puts three fish at x 3 on rows -1.5, -0.5 and 0.5, and within 1 s they take
        // health from 3 to 0.
        for (int i = 0; i < 3; i++) Game.Spawn(0, 1, 1, 3f, i - 1.5f);
        Engine.Wait(1f);

        Assert.Equal(0, Manager.current.getHealth());
        Assert.True(Manager.current.guiGameOver.activeSelf);
        Assert.Contains("7 (130, 350, 25, 38)", Engine.Draws);
        Assert.Contains("1 (130, 400, 25, 38)", Engine.Draws);
        // A further subHealth keeps health at 0, and the high score stays 0 until the restart tap
        // saves the 7.
        Manager.current.subHealth();
        Assert.Equal(0, Manager.current.getHealth());
        Assert.Equal(0, PlayerPrefs.GetInt("highScore", 0));

        Engine.Tap("restart");
        Assert.Equal(7, PlayerPrefs.GetInt("highScore", 0));
    }

    [Fact]
    public void CatFishSlowsEveryFishToHalfForThreeSeconds()
    {
        Game.Play();
        Game.Spawn(2, 1, 1, 0);
        Engine.Tap("catfish(Clone)");

        Assert.Contains("sound: meow", Engine.Log);
        Assert.Equal(0.4f, Manager.current.getVelocity(), 5);
        Engine.Wait(3f);
        Assert.Equal(0.8f, Manager.current.getVelocity(), 5);

        Manager.current.startCatEffect();
        // With the cat effect still running, nextLevel brings level 2's speed of 1.0, which is
        // still halved to 0.5. Once the effect ends, the full 1.0 returns.
        Manager.current.nextLevel();
        Assert.Equal(0.5f, Manager.current.getVelocity(), 5);
        Engine.Wait(3.1f);
        Assert.Equal(1.0f, Manager.current.getVelocity(), 5);
    }

    [Fact]
    public void FireFishDoublesTheSpeedForThreeSecondsWithAnExplosion()
    {
        Game.Play();
        var fire = Game.Spawn(4, 2, 1, 0);
        Engine.Tap("firefish(Clone)");

        Assert.True(fire == null);
        Assert.NotNull(Engine.Find("explosion(Clone)"));
        Assert.Equal(1.6f, Manager.current.getVelocity(), 5);
        Engine.Wait(3f);
        Assert.Equal(0.8f, Manager.current.getVelocity(), 5);
    }

    [Fact]
    public void FireBreatherBreathesFireEveryThreeSecondsForOneAndFishThatTouchItSwimFourTimesFaster()
    {
        Game.Play();
        // The plain fish starts one unit to the right of the breather, and one frame later it
        // swims at 3.2, four times the base 0.8.
        var breather = Game.Spawn(6, 1, 1, -2.5f);
        var fish = Game.Spawn(0, 1, 1, -1.5f).GetComponent<InputFish>();
        var fire = breather.GetComponent<caluaeffect>().luaeffect;
        Engine.Frame();

        Assert.Equal(3.2f, fish.getVelocity(), 5);
        Assert.True(fire.activeSelf);
        // Timeline from the spawn: fire on at 0 s, off at 1 s, on again by 3 s and off at 4 s.
        Engine.Wait(1f);
        Assert.False(fire.activeSelf);
        Engine.Wait(2f);
        Assert.True(fire.activeInHierarchy);
        Engine.Wait(1f);
        Assert.False(fire.activeSelf);
    }

    [Fact]
    public void BombExplodesAndEndsTheGame()
    {
        Game.Play();
        var bomb = Game.Spawn(5, 1, 1, 0);
        Engine.Tap("bomb(Clone)");
        Engine.Wait(0.1f);

        Assert.True(bomb == null);
        Assert.Contains("sound: boom", Engine.Log);
        Assert.False(Manager.current.IsPlaying());
        Assert.True(Manager.current.guiGameOver.activeSelf);
    }

    [Fact]
    public void SquidInkCoversTheScreenUntilEverySamplePointIsRubbedAway()
    {
        Game.Play();
        Game.Spawn(3, 1, 1, 0);
        Engine.Tap("squid(Clone)");
        var ink = Manager.current.mucef;
        Assert.True(ink.activeSelf);

        // The sample points take x from 100 to 400 and y from 100 to 700 plus 0 (since 800 % 800
        // is 0), which makes 32 points with (100, 100) first.
        var points = Enumerable.Range(1, 4).SelectMany(i => Enumerable.Range(1, 8).Select(j => (x: i * 100, y: j * 100 % 800))).ToList();
        foreach (var (x, y) in points.Skip(1)) Engine.Hold(x, y);
        Assert.True(ink.activeSelf);
        Engine.Hold(points[0].x, points[0].y);
        Assert.False(ink.activeSelf);

        ink.transform.position = new Vector3(0.25f, 0, 0);
        ink.SetActive(true);
        Engine.Hold(220, 100);
        Assert.Equal(0f, ((Texture2D)ink.GetComponent<GUITexture>().texture).GetPixel(100, 100).a);
    }

    [Fact]
    public void PauseFreezesPlayAndSwitchesBack()
    {
        Game.Play();
        var fish = Game.Spawn(0, 1, 1, 0);
        Engine.Tap("pause");
        Assert.True(Manager.current.IsPausing());
        Assert.Equal("resume", Game.Get<GUITexture>("pause").texture.name);
        // The x is read before the wait so any movement while paused would show.
        float x = fish.transform.position.x;
        Engine.Wait(1f);
        Assert.Equal(x, fish.transform.position.x);

        Engine.Tap("pause");
        Assert.True(Manager.current.IsPlaying());
        Assert.Equal("pause", Game.Get<GUITexture>("pause").texture.name);
    }

    [Fact]
    public void RestartPlaysAgainFromLevelOneAndHomeGoesToTheMenu()
    {
        Game.Play();
        // 120 points pass level 1's target of 100, subHealth drops health to 2 and bomEffect ends
        // the game. Restart must then bring back level 1, health 3 and 0 points.
        Manager.current.AddPoint(120);
        Manager.current.subHealth();
        Manager.current.bomEffect();
        Engine.Wait(0.1f);
        Engine.Tap("restart");
        Engine.Frame();
        Assert.Equal((1, 3, 0), (Manager.current.level, Manager.current.getHealth(), Manager.current.getPoint()));

        Manager.current.bomEffect();
        Engine.Wait(0.1f);
        Engine.Tap("home");
        Assert.Equal("load: menu", Engine.Log.Last());
    }

    [Fact]
    public void FirstFourPlaysStartWithTheNextPanelAndAnInterstitialThenTheBanner()
    {
        // Game.Start zeroes solanhienthi once, and each later reload goes through
        // Application.LoadLevel, so that field is not set back to 0 between the four plays.
        Game.Start();
        for (int play = 1; play <= 4; play++)
        {
            Assert.True(Manager.current.next.activeSelf);
            Assert.False(Manager.current.IsPlaying());
            Engine.Wait(2.1f);
            Assert.Equal(new[] { "ad: show interstitial", "ad: show banner" }, Engine.Log.TakeLast(2));
            Assert.False(Manager.current.next.activeSelf);
            Application.LoadLevel("play");
            Engine.Wait(0.1f);
        }
        // On the fifth load play runs at once, and the banner is only hidden and shown again.
        Assert.True(Manager.current.IsPlaying());
        Assert.Equal(new[] { "ad: hide banner", "ad: show banner" }, Engine.Log.Where(l => l.StartsWith("ad:")).TakeLast(2));

        Game.Menu();
        // Game.Menu resets Engine, so the menu's banner hide is the only ad line left in the log.
        Assert.Equal("ad: hide banner", Engine.Log.Single(l => l.StartsWith("ad:")));
    }

    [Fact]
    public void EffectsEndByThemselves()
    {
        Game.Play();
        Game.Spawn(0, 1, 1, 0);
        Game.Spawn(4, 1, 1, 0, 2);
        Engine.Tap("fish1(Clone)");
        Engine.Tap("firefish(Clone)");
        var burst = Engine.Find("burst(Clone)");
        var explosion = Engine.Find("explosion(Clone)");
        var star = Engine.Find("star(Clone)");
        Assert.Contains("sound: explosion", Engine.Log);

        // The explosion is still active at 0.8 s and off by 1.1 s, and the star is destroyed in
        // the same window. The burst outlasts 1.1 s and is off by 3.1 s.
        Engine.Wait(0.8f);
        Assert.True(explosion.activeSelf);
        Assert.False(star == null);
        Engine.Wait(0.3f);
        Assert.False(explosion.activeSelf);
        Assert.True(star == null);
        Assert.True(burst.activeSelf);
        Engine.Wait(2f);
        Assert.False(burst.activeSelf);
    }
}
