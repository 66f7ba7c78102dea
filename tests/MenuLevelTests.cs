/*
 * Drives the menu level with string commands given to Run and checks the effects in the scene and
 * in the printed output. The tests cover the play button's hover growth and click fade, the theme
 * and the muted players, and the recorded demo's target, walk and timed clicks. The Player
 * property looks the player up again on each access, so it always gives the player of the current
 * level.
 */
using UnityEngine;
using Xunit;

/// <summary>The jobs of the menu level (0) with its recorded demo, through the example's level and loop.</summary>
public class MenuLevelTests
{
    static Player_PC Player { get { return Run.Find<Player_PC>(); } }

    [Fact]
    public void PlayButtonGrowsOnHoverAndClickFadesIntoTheLevel()
    {
        Run.Level(0, "wait 0.02");
        Transform button = Run.Named("PlayButton")[0];
        // Before any mouse command the button is grown; moving the pointer to the corner (0, 0)
        // shrinks it back to scale one.
        Assert.Equal(Vector3.one * 1.125f, button.localScale);
        Run.Commands("mouse 0 0", "wait 0.02");
        Assert.Equal(Vector3.one, button.localScale);
        Run.Find<Menu>().lessenQuality = true;
        // 400 300 is the middle of the 800 by 600 screen that the stub starts with.
        string output = Run.Commands("mouse 400 300", "wait 0.02", "down 0", "wait 0.02", "up 0", "wait 0.5");
        Assert.Contains("[quality] 3", output);
        // Half a second into the fade both faders are about half opaque while level 0 is still
        // loaded; 0.6 s more loads level 1.
        Assert.InRange(Run.Named("Fader")[0].renderer.material.color.a, 0.4f, 0.6f);
        Assert.InRange(Run.Named("HUDFader")[0].renderer.material.color.a, 0.4f, 0.6f);
        Assert.Equal(0, Application.loadedLevel);
        Run.Commands("wait 0.6");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MenuCameraStartsTheThemeAndSilencesThePlayers()
    {
        Assert.DoesNotContain("[audio]", Run.Level(0));
        string output = Run.Commands("wait 0.02");
        // The theme starts exactly once, on the first frame, since loading the level printed no
        // audio.
        Assert.Equal(1, Run.Count(output, "[audio] MainCamera play theme"));
        Assert.Equal(AudioSettings.driverCaps, AudioSettings.speakerMode);
        Assert.False(Player.audio.enabled);
        Assert.False(Player.swordAudio.enabled);
        Assert.False(Run.Find<Enemy_PC>().audio.enabled);
    }

    [Fact]
    public void DemoMovesTheTargetAndWalksThePlayer()
    {
        Run.Level(0, "wait 1");
        Assert.True((Player.slaTarget.position - new Vector3(0, 1, 2)).magnitude < 0.05f, "halfway to the second point");
        Assert.NotEmpty(Player.recordingMovementList);
        Run.Commands("wait 3");
        Assert.True(Player.transform.position.z > 1, "the player walks after slaTarget: " + Player.transform.position);
    }

    [Fact]
    public void DemoClicksFireAtInitialDelayPlusTheirTimeInOrder()
    {
        // At 14.7 s the recorded click has not fired, and by 14.74 s it has, so it lands in
        // between; 5.4 s later Fire2 is held, and after 7.6 s more it is released.
        Run.Level(0, "wait 14.7");
        Assert.False(Player.bodyAnimation.isPlaying);
        Run.Commands("wait 0.04");
        Assert.True(Player.bodyAnimation.isPlaying);
        Run.Commands("wait 5.4");
        Assert.True(Player.fire2Held);
        Assert.Equal(0, Player.shieldAnimation["raiseShield"].speed);
        Run.Commands("wait 7.6");
        Assert.False(Player.fire2Held);
        Assert.Equal(1, Player.shieldAnimation["raiseShield"].speed);
    }
}
