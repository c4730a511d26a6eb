/*
 * Checks the music triggers, the C restart and loading a scene by name, reading the scene through
 * Fase1 after Play.Load.
 */
using UnityEngine;
using Xunit;

public class SceneTests
{
    [Fact]
    public void MusicTrigger_EachTriggerTurnsOnTheNextOnce()
    {
        Play.Load();
        Assert.False(Fase1.Collisor2.activeSelf);
        Play.Key(2, KeyCode.UpArrow);
        Play.Key(3, KeyCode.UpArrow);
        // Two steps up, to row 7, turn Collisor2 on; the third, to row 8, turns Music on and
        // leaves Collisor2 destroyed.
        Assert.True(Fase1.Collisor2.activeSelf);
        Assert.False(Fase1.Music.activeSelf);
        Play.Key(4, KeyCode.UpArrow);
        Assert.True(Fase1.Music.activeSelf);
        Assert.False(Fase1.Collisor2);
    }

    [Fact]
    public void Restart_CLoadsFase1AgainFromBeatOne()
    {
        Play.Load();
        Play.Key(2, KeyCode.RightArrow);
        Play.ToBeat(15);
        Assert.Equal(2, Play.Hearts);
        Play.Frames(2, KeyCode.C);
        Assert.Equal(1, Fase1.Ritmo.beatCount);
        // C reloads the scene, giving beat 1, three hearts and the start cell again.
        Assert.Equal(3, Play.Hearts);
        Assert.Equal((9f, 5f), Play.Cell);
    }

    [Fact]
    public void NextFase_LoadsASceneByName_AnUnknownNameLoadsNothing()
    {
        Play.Load();
        Play.ToBeat(5);
        var ritmo = Fase1.Ritmo;
        Fase1.Button.ProximaFase("Nada");
        Play.Frames(2);
        // An unknown name leaves the same clock object alive; loading Fase1 destroys it and starts
        // a new one at beat 1.
        Assert.Same(ritmo, Fase1.Ritmo);
        Assert.True(ritmo);

        Fase1.Button.ProximaFase("Fase1");
        Play.Frames(2);
        Assert.False(ritmo);
        Assert.Equal(1, Fase1.Ritmo.beatCount);
    }
}
