/*
 * Checks the player's steps on the beat grid, the dash and the hearts by holding keys through Play
 * and reading the player back through Fase1. Steps go through Play.Key, which holds the keys just
 * after a beat and then waits for the step to end. A fresh load puts the player at cell (9, 5)
 * with three hearts.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void Step_OnTheBeatMovesOneCellAndFlipsTheSprite()
    {
        Play.Load();
        Play.Key(2, KeyCode.RightArrow);
        Assert.Equal((10f, 5f), Play.Cell);
        // A step right leaves flipX off; a step left turns it on.
        Assert.False(Fase1.Player.GetComponent<SpriteRenderer>().flipX);
        Play.Key(3, KeyCode.LeftArrow);
        Assert.Equal((9f, 5f), Play.Cell);
        Assert.True(Fase1.Player.GetComponent<SpriteRenderer>().flipX);
    }

    [Fact]
    public void Step_NoneOffTheBeat_HorizontalFirst_NoneIntoTheWall()
    {
        Play.Load();
        // 0.1 s late, on a beat of each drum timer.
        for (int beat = 2; beat <= 3; beat++)
        {
            Play.ToBeat(beat);
            Play.Seconds(0.1f);
            Play.Frames(6, KeyCode.LeftArrow);
        }
        // Neither late press moved the player from the start cell.
        Assert.Equal((9f, 5f), Play.Cell);

        // With both keys held, only the horizontal step is taken.
        Play.Key(4, KeyCode.UpArrow, KeyCode.RightArrow);
        Assert.Equal((10f, 5f), Play.Cell);

        for (int beat = 5; beat <= 9; beat++)
        {
            Play.Key(beat, KeyCode.DownArrow);
        }
        // Five down steps from row 5 stop at row 1: 5, 4, 3, 2, 1, and the last press is blocked.
        Assert.Equal((10f, 1f), Play.Cell);
    }

    [Fact]
    public void Dash_ColliderOffForASecondThenACooldownShownByTheIndicator()
    {
        Play.Load();
        var collider = Fase1.Player.GetComponent<Collider2D>();
        // A dash sound that is silent for its first 0.2 s: heard at 0.5 s only if it plays on.
        var sound = AudioClip.Create("dash", 48000, 1, 48000, false);
        // 9600 samples at 48 kHz is 0.2 s, and 9600 + 38400 fills the clip up to its 48000th
        // sample.
        sound.SetData(Enumerable.Repeat(1f, 38400).ToArray(), 9600);
        // effectDash is a private field, so reflection is used to reach it and swap in the test
        // clip.
        var effectDash = (AudioSource)typeof(PlayerController).GetField("effectDash", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Fase1.Player.GetComponent<PlayerController>());
        effectDash.clip = sound;
        Play.ToBeat(2);
        Play.Frames(1, KeyCode.Space);
        Assert.False(collider.enabled);
        Play.Seconds(0.5f);
        Assert.True(effectDash.GetSpectrumData(64, 0, FFTWindow.BlackmanHarris)[0] > 0f);
        // The collider stays off through 0.95 s and is back by 1.05 s; the indicator shows during
        // the dash and hides when the collider returns.
        Play.Seconds(0.45f);
        Assert.False(collider.enabled);
        Assert.True(Fase1.DashUI.activeSelf);
        Play.Seconds(0.1f);
        Assert.True(collider.enabled);
        Assert.False(Fase1.DashUI.activeSelf);

        // No dash while the cooldown runs; it is ready 1.7272 s after the dash ends.
        Play.Frames(1, KeyCode.Space);
        Assert.True(collider.enabled);
        Play.Seconds(1.55f);
        Assert.False(Fase1.DashUI.activeSelf);
        Play.Seconds(0.2f);
        Assert.True(Fase1.DashUI.activeSelf);
    }

    [Fact]
    public void Lives_AHitTakesAHeartAndCovers_NoneLeftIsGameOver()
    {
        // At 120 bpm a beat lasts 0.5 s, so three seconds of cover span six beats.
        Play.Load(120f);
        var collider = Fase1.Player.GetComponent<Collider2D>();
        Play.ToBeat(14);
        Play.Frames(2);
        Assert.Equal(2, Play.Hearts);
        Assert.False(collider.enabled);
        // The collider is off at 2.9 s and on at 3.1 s, so the cover after a hit lasts about 3 s.
        Play.Seconds(2.9f);
        Assert.False(collider.enabled);
        Play.Seconds(0.2f);
        Assert.True(collider.enabled);
        Assert.False(Fase1.GameOver.activeSelf);

        Play.ToBeat(40);
        Assert.Equal(0, Play.Hearts);
        Assert.True(Fase1.GameOver.activeSelf);
        // Player and MovePoint read as false once they are destroyed.
        Assert.False(Fase1.Player);
        Assert.False(Fase1.MovePoint);
    }
}
