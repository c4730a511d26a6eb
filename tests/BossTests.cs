/*
 * Checks the boss's attacks in the Fase1 scene by playing frames through Play and reading the
 * scene's objects back through Fase1. The schedule test plays 300 beats and notes the first beat
 * on which each attack shows. The other tests start one attack by setting its static flag, play
 * one frame so it casts, and time its effect in seconds. All of them share static state (the
 * scene, the spawn list and the skill flags), so each test calls Play.Load first, and Play turns
 * off parallel test runs. A hit shows as one heart fewer than the three a fresh load gives.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests
{
    [Fact]
    public void Schedule_EachAttackOnItsBeat()
    {
        Play.Load();
        // Read once so the loop can raise its x3 flag on beat 100.
        var columns = Fase1.Player.GetComponent<VerificaPosicaoXSkill2>();
        // Zero means the attack is not yet seen; the clock already stands at beat 1 after Load, so
        // no real beat is zero.
        int pulse1 = 0, pulse2 = 0, superLaser = 0;
        while (Fase1.Ritmo.beatCount < 300)
        {
            Play.Frames(1);
            int beat = Fase1.Ritmo.beatCount;
            // The pulse1 == 0 guard keeps only the first beat; later frames leave the value as it
            // is.
            pulse1 = pulse1 == 0 && Fase1.Pulso1.GetComponent<SpriteRenderer>().enabled ? beat : pulse1;
            pulse2 = pulse2 == 0 && Fase1.Pulso2.GetComponent<SpriteRenderer>().enabled ? beat : pulse2;
            superLaser = superLaser == 0 && Fase1.SuperLaser.activeSelf ? beat : superLaser;
            // The player is long gone by then: as if it had stepped into column 3.
            columns.x3 |= beat == 100;
        }

        // Stones every 12 beats where the player stands; after a hit it is covered for 3 s (12 beats
        // here), so the drops of 24 and 36 wait for it. It is gone on beat 38.
        Assert.Equal(new[] { 12, 26, 38 }, Play.SpawnBeats("Pedra"));
        Assert.Equal(28, pulse1);
        Assert.Equal(34, pulse2);
        // One spear up the player's column and one along its row; later casts find the flags used.
        Assert.Equal(new[] { 41, 41 }, Play.SpawnBeats("Lanca"));
        // Nine is the column of the start cell (9, 5) and 5 is its row, so the two spears follow
        // the player's start.
        Assert.Contains(Play.Clones("Lanca"), s => MathF.Round(s.transform.position.x, 3) == 9f);
        Assert.Contains(Play.Clones("Lanca"), s => MathF.Round(s.transform.position.y, 3) == 5f);
        // Distinct is needed because one volley puts several shots on the same beat; 36 clones
        // spawn in all across the four beats.
        Assert.Equal(new[] { 50, 65, 138, 153 }, Play.SpawnBeats("Disparo").Distinct());
        Assert.Equal(36, Play.Clones("Disparo").Count);
        // Rocks come in runs on consecutive beats, 71 to 73 and 106 to 110.
        Assert.Equal(new[] { 71, 72, 73, 106, 107, 108, 109, 110 }, Play.SpawnBeats("Rocha").Distinct());
        Assert.Equal(73, superLaser);
        var laser = Assert.Single(Play.Clones("LaserUnico"));
        Assert.Equal(111, Play.SpawnBeats("LaserUnico")[0]);
        // The laser is in column 3, not the start column 9, because x3 was raised on beat 100,
        // before the laser on beat 111.
        Assert.Equal(3f, laser.transform.position.x);
        Assert.Equal(new[] { 152, 216, 224, 261 }, Play.SpawnBeats("Onda"));
    }

    [Theory]
    [InlineData(false, 1f)]
    [InlineData(true, 2.5f)]
    public void Pulses_HitOddRowsInPulseOneAndEvenRowsInPulseTwo(bool evenRow, float seconds)
    {
        Play.Load();
        if (evenRow)
        {
            Play.Key(2, KeyCode.UpArrow);
        }
        // Jumps the clock to two beats before pulse one (beat 28 in the schedule test), so few
        // frames are played.
        Fase1.Ritmo.beatCount = 26;
        Play.ToBeat(28);
        // The two waits bracket the expected hit by 0.1 s on each side: 1 s after beat 28 on odd
        // row 5, or 2.5 s on even row 6 after the step up.
        Play.Seconds(seconds - 0.1f);
        Assert.Equal(3, Play.Hearts);
        Play.Seconds(0.2f);
        Assert.Equal(2, Play.Hearts);
    }

    [Theory]
    [InlineData("Lanca")]
    [InlineData("Disparo")]
    [InlineData("Onda")]
    public void Projectiles_MoveAlongTheirAxisAndStopOnThePlayer(string prefab)
    {
        Play.Load();
        // Only the flag of the attack under test is raised; the test expects the next frame to
        // cast it.
        Skill2.casting2 = prefab == "Lanca";
        Skill5.casting5 = prefab == "Disparo";
        Skill4.casting4 = prefab == "Onda";
        Play.Frames(1);
        var start = Play.Clones(prefab).Select(c => c.transform.position).ToList();
        Play.Seconds(2f);
        // Exactly one clone has stopped, as an inactive object within one unit of the player, and
        // it cost one heart.
        var stopped = Assert.Single(Play.Clones(prefab), c => !c.activeSelf);
        Assert.True(Vector3.Distance(stopped.transform.position, Fase1.Player.transform.position) < 1f);
        Assert.Equal(2, Play.Hearts);
        // The others go on along their own axis: the spears up and right, shots and wave down.
        foreach (var (clone, from) in Play.Clones(prefab).Zip(start).Where(c => c.First.activeSelf))
        {
            // Zip matches clones to their starts in spawn order and stops at the shorter list, so
            // clones spawned during the two seconds are not checked.
            var moved = clone.transform.position - from;
            Assert.True(prefab == "Lanca" ? moved.x > 10f && moved.y == 0f : moved.y < -5f && moved.x == 0f);
        }
    }

    [Fact]
    public void TimedRemoval_AnAttackIsGoneAfterItsLifetime()
    {
        Play.Load();
        Skill3.casting3 = true;
        Play.Frames(1);
        // The flag is cleared after one frame so that exactly one rock is cast.
        Skill3.casting3 = false;
        var rock = Assert.Single(Play.Clones("Rocha"));
        Play.Seconds(0.9f);
        // A destroyed rock reads as false, so this check and the next put its lifetime between 0.9
        // and 1.1 s.
        Assert.True(rock);
        Play.Seconds(0.2f);
        Assert.False(rock);
    }

    [Fact]
    public void ColumnLaser_StrikesThePlayersColumnAfterOneAndAHalfSeconds()
    {
        Play.Load();
        Skill6.starter = true;
        Play.Frames(1);
        var laser = Assert.Single(Play.Clones("LaserUnico"));
        // Nine is the column of the start cell (9, 5).
        Assert.Equal(9f, laser.transform.position.x);
        // The hit lands between 1.4 and 1.6 s, and the sprite is off by 2.1 s.
        Play.Seconds(1.4f);
        Assert.Equal(3, Play.Hearts);
        Play.Seconds(0.2f);
        Assert.Equal(2, Play.Hearts);
        Play.Seconds(0.5f);
        Assert.False(laser.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void SuperLaser_TurnsForTenSecondsHoldsThenHidesAndResets()
    {
        Play.Load();
        Skill7.ativarSkill7 = true;
        Play.Seconds(5f);
        // Starting from 90 degrees it turns 16 degrees a second toward lower angles: 90 − 80 = 10
        // at 5 s, and 90 − 160 = −70, read as 290, at 10 s, where it stops, so the reads at 11 s
        // and 12.9 s both give 290.
        Assert.Equal(10f, Angle(), 1);
        Play.Seconds(6f);
        Assert.Equal(290f, Angle(), 1);
        Play.Seconds(1.9f);
        Assert.Equal(290f, Angle(), 1);
        Assert.True(Fase1.SuperLaser.activeSelf);
        Play.Seconds(0.2f);
        // The laser hides between 12.9 and 13.1 s, and the angle is back at 90.
        Assert.False(Fase1.SuperLaser.activeSelf);
        Assert.Equal(90f, Angle(), 1);
    }

    [Fact]
    public void BossEnd_OnBeat318TheLightComesOnAndTheBossGoes()
    {
        Play.Load();
        var boss = UnityEngine.Object.FindObjectOfType<BossDestruction>();
        Assert.False(Fase1.Light.activeSelf);
        Fase1.Ritmo.beatCount = 317;
        // Two frames after beat 318 the light is on and the boss component reads false, as a
        // destroyed object does.
        Play.ToBeat(318);
        Play.Frames(2);
        Assert.True(Fase1.Light.activeSelf);
        Assert.False(boss);
    }

    /// <summary>
    /// The expected 290 for a turn past zero relies on z reading in the range 0 to 360.
    /// </summary>
    static float Angle()
    {
        return Fase1.Skill7.transform.rotation.eulerAngles.z;
    }
}
