/*
 * Drives the menu scene with Engine's taps, key presses and waits, then checks the scene's
 * objects, Engine.Log and Engine.Draws. Each test starts with Game.Menu, which calls Engine.Reset.
 * Scene loads started by a tap do not go through Game.Load, so state such as ParaGlobal.sound
 * carries across them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What a player does on the menu.</summary>
public class MenuTests
{
    [Fact]
    public void PlayLoadsThePlayScene()
    {
        Game.Menu();
        Engine.Tap("play");

        // The load is already the last log line straight after the tap, and the play scene's
        // manager object can be found.
        Assert.Equal("load: play", Engine.Log.Last());
        Assert.NotNull(Engine.Find("manager"));
    }

    [Fact]
    public void MoreOpensTheStoreAndTheBannerTheShownGame()
    {
        Game.Menu();
        Engine.Tap("more");
        Engine.Press(KeyCode.Escape);
        Engine.Tap("banner");

        Assert.Contains("url: https://play.google.com/store/apps/developer?id=veltenor+Studio", Engine.Log);
        Assert.Equal("game 2", Game.Get<SpriteRenderer>("banner").sprite.name);
        Assert.Contains("url: https://play.google.com/store/apps/details?id=air.com.veltenor.DoctorTreatmentRespiratoryViruses", Engine.Log);
    }

    [Fact]
    public void SoundButtonSwitchesSoundItsIconTheMusicAndTheEffects()
    {
        Game.Menu();
        Engine.Tap("sound");
        Assert.False(ParaGlobal.sound);
        Assert.Equal("sound off", Game.Get<GUITexture>("sound").texture.name);
        Assert.True(Game.Get<AudioSource>("menu").mute);
        Assert.Equal("sound: pause music", Engine.Log.Last());

        Engine.Tap("sound");
        Assert.Equal("sound on", Game.Get<GUITexture>("sound").texture.name);
        Assert.False(Game.Get<AudioSource>("menu").mute);
        Assert.Equal("sound: play music", Engine.Log.Last());

        // A third tap leaves sound off before play loads. That load skips Game.Load, which is
        // where ParaGlobal.sound is set back to true, so the manager's audio stays muted and
        // reaching level 2 logs no level-up sound.
        Engine.Tap("sound");
        Engine.Tap("play");
        Engine.Wait(2.1f);
        Manager.current.AddPoint(100);
        Assert.True(Manager.current.GetComponent<AudioSource>().mute);
        Assert.Equal(2, Manager.current.level);
        Assert.DoesNotContain("sound: level up", Engine.Log);
    }

    [Fact]
    public void QuitPopupSlidesInNoSlidesItOutAndAReopenedOneStartsFromItsRestingPlace()
    {
        Game.Menu(firstRun: true);
        Engine.Frame();
        var popup = Game.Get<GM_menu>("menu").popup;
        Engine.Press(KeyCode.Escape);
        Engine.Wait(1.1f);
        // After 1.1 s the popup has come to rest at y 0.5, and the midbg object is active.
        Assert.Equal("(0, 0.5, 0)", popup.transform.position.ToString());
        Assert.True(Engine.Find("midbg").activeSelf);

        Engine.Tap("no");
        Engine.Wait(1.1f);
        Assert.False(popup.activeSelf);
        Assert.Null(Engine.Find("midbg"));
        Assert.Equal("(0, -10, 0)", popup.transform.position.ToString());

        Engine.Press(KeyCode.Escape);
        // Straight after the second Escape the popup is still near y -10, so a reopened popup
        // slides from its resting place rather than from where the last slide ended.
        Assert.True(popup.transform.position.y < -9.9f);
        Engine.Wait(1.1f);
        Engine.Tap("yes");
        Assert.True(Engine.Quitted);
    }

    [Fact]
    public void TermsIntroPausesTimeAudioAndBannerUntilEscapeClosesIt()
    {
        Game.Menu(firstRun: true);
        Engine.Frame();
        var intro = Game.Get<CameraUtility>("Main Camera").dialog;
        Assert.True(intro.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.Equal("ad: hide banner", Engine.Log.Last());

        Engine.Press(KeyCode.Escape);
        Assert.False(intro.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.Contains("ad: show banner", Engine.Log);
    }

    [Fact]
    public void ScreenFittingFollowsTheScreen()
    {
        Game.Menu();
        // The menu is loaded again after the resize so its scene setup reads the 960 by 1280
        // screen.
        Engine.SetScreen(960, 1280);
        Engine.Load("menu");
        Engine.Frame();
        Assert.Equal(0.6f, Camera.main.aspect);
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Assert.Equal("(-64, -64, 128, 128)", Game.Get<GUITexture>("sound").pixelInset.ToString());
        Assert.Contains("render Main Camera", Engine.Draws);
        Assert.Equal(5, Game.Get<SpriteRenderer>("banner").sortingOrder);

        Engine.Load("play");
        Engine.Frame();
        Assert.Equal(2.8f, Camera.main.orthographicSize, 4);
        Assert.Equal(Game.Get<CameraFollow>("Main Camera").scalesize, Camera.main.aspect);
        Assert.Equal("box (10, 128, 284, 54.4)", Engine.Draws[0]);
        Engine.Wait(2.1f);
        // A fish given one bubble is tapped once, and the burst and star copies that appear are
        // checked for the fg layer at orders 10 and 11.
        Game.Spawn(0, 1, 1, 0);
        Engine.Tap("fish1(Clone)");
        Engine.Frame();
        Assert.Equal(("fg", 10), (Game.Get<Renderer>("burst(Clone)").sortingLayerName, Game.Get<Renderer>("burst(Clone)").sortingOrder));
        Assert.Equal(("fg", 11), (Game.Get<Renderer>("star(Clone)").sortingLayerName, Game.Get<Renderer>("star(Clone)").sortingOrder));
    }

    [Fact]
    public void MusicPlaysAcrossScenesAndTheDelayedSoundAfterItsTime()
    {
        Game.Menu();
        Assert.Contains("sound: play music", Engine.Log);
        // The welcome sound is logged between 0.8 s and 1.1 s after the menu's first frame, while
        // the music is logged at load.
        Engine.Wait(0.8f);
        Assert.DoesNotContain("sound: play welcome", Engine.Log);
        Engine.Wait(0.3f);
        Assert.Contains("sound: play welcome", Engine.Log);

        Engine.Tap("play");
        // Once the play scene has loaded, the music object from the menu is still found next to
        // the new manager.
        Engine.Frame();
        Assert.NotNull(Engine.Find("music"));
        Assert.NotNull(Engine.Find("manager"));
    }
}
