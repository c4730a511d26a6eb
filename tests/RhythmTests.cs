/*
 * Checks the beat clock, its bpm clamp, the scenery's pulse from the drum spectrum and the HUD,
 * reading each through Fase1 after Play.Load with a chosen bpm and clip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RhythmTests
{
    [Fact]
    public void BeatClock_ABeatEveryCrotchetWithHitAlternating()
    {
        Play.Load(120f);
        var hits = new List<float> { Fase1.Ritmo.hit };
        for (int frame = 0; frame < 585; frame++)
        {
            int beat = Fase1.Ritmo.beatCount;
            Play.Frames(1);
            // A changed count marks the frame on which a beat began, so hit is read once per beat.
            if (Fase1.Ritmo.beatCount != beat)
            {
                hits.Add(Fase1.Ritmo.hit);
            }
        }
        // 9.75 s at 0.5 s a beat: beat 1 and 19 more.
        Assert.Equal(20, Fase1.Ritmo.beatCount);
        for (int i = 0; i < hits.Count; i++)
        {
            Assert.Equal(i % 2 == 0 ? 1f : 0f, hits[i]);
        }
    }

    [Theory]
    [InlineData(30f, 1f)]
    [InlineData(150f, 0.4f)]
    [InlineData(400f, 0.25f)]
    public void BeatClock_BpmIsClampedTo60Through240(float bpm, float crotchet)
    {
        // crotchet is 60 / bpm after the clamp: 30 becomes 60, giving 1 s; 150 gives 0.4 s; 400
        // becomes 240, giving 0.25 s.
        Play.Load(bpm);
        Assert.Equal(crotchet, Fase1.Ritmo.crotchet, 4);
    }

    [Fact]
    public void SceneryPulse_DrumsAtTheReadBinsMoveTheScale()
    {
        // Bins 5 and 8 of the 2048-sample spectrum at 48 kHz.
        Play.Load(120f, Tone(117.1875f, 187.5f));
        // Each bin of a 2048-sample spectrum at 48 kHz is 23.4375 Hz wide, so the two tones are 5
        // × 23.4375 Hz and 8 × 23.4375 Hz.
        Play.Seconds(0.5f);
        foreach (var scenery in Fase1.Scenery)
        {
            Assert.True(scenery.transform.localScale.x < 0.9f);
            Assert.True(scenery.transform.localScale.y > 1.1f);
        }

        // 3000 Hz falls in bin 128, far from the bins that are read, so the scale stays at 1.
        Play.Load(120f, Tone(3000f));
        Play.Seconds(0.5f);
        Assert.Equal(1f, Fase1.Scenery[0].transform.localScale.x, 2);
        Assert.Equal(1f, Fase1.Scenery[0].transform.localScale.y, 2);
    }

    [Fact]
    public void Hud_ShowsTheBeatCountTheFpsAndTheMarkerOnHits()
    {
        Play.Load();
        Assert.Equal("1", Fase1.BeatCount.text);
        // Play advances every frame by 1/60 s, hence 60 FPS.
        Assert.Equal("60 FPS", Fase1.Fps.text);
        Assert.True(Fase1.BeatMarker.activeSelf);
        Play.ToBeat(2);
        Assert.Equal("2", Fase1.BeatCount.text);
        Assert.False(Fase1.BeatMarker.activeSelf);
    }

    static AudioClip Tone(params float[] hertz)
    {
        // 96000 samples at 48 kHz make a 2 s clip; each tone adds up to 0.4, so two tones reach at
        // most 0.8.
        var data = new float[96000];
        for (int i = 0; i < data.Length; i++)
        {
            foreach (float f in hertz)
            {
                data[i] += 0.4f * MathF.Sin(2f * MathF.PI * f * i / 48000f);
            }
        }
        var clip = AudioClip.Create("drums", data.Length, 1, 48000, false);
        clip.SetData(data, 0);
        return clip;
    }
}
