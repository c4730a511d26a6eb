// The start: Unity's part for Fase1. It loads the scene, runs 60 frames a second, holds the keys
// read from standard input, and after each beat prints one line read from the scene's objects.
//   dotnet run --project example -- [--bpm N] [--beats N] [--drums FILE.wav] < KEYS
// KEYS: a line each, "BEAT KEY" (KEY: left, right, up, down, space or c, held 0.1 s) or
// "BEAT next NAME" (a click of the NextFase button); BEAT 4.5 is half a beat after beat 4.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NAudio.Wave;
using UnityEngine;
using UnityEngine.SceneManagement;

CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
float bpm = 120f;
int beats = 330;
AudioClip drums = null;
for (int i = 0; i + 1 < args.Length; i += 2)
{
    switch (args[i])
    {
        case "--bpm": bpm = float.Parse(args[i + 1]); break;
        case "--beats": beats = int.Parse(args[i + 1]); break;
        case "--drums": drums = ReadWav(args[i + 1]); break;
        default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
    }
}

var lines = Console.IsInputRedirected ? Console.In.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries) : new string[0];
var keyNames = new Dictionary<string, KeyCode>
{
    ["left"] = KeyCode.LeftArrow, ["right"] = KeyCode.RightArrow, ["up"] = KeyCode.UpArrow,
    ["down"] = KeyCode.DownArrow, ["space"] = KeyCode.Space, ["c"] = KeyCode.C
};
const float dt = 1f / 60f;
var held = new List<(KeyCode key, float until)>();
int next = 0, beat = 0, played = 0;
float now = 0f, beatStart = 0f;
string state = null;
Vector3 peak = default;

Fase1.Register(bpm, drums);
SceneManager.LoadScene("Fase1");
while (true)
{
    // Each input line waits for its beat, counted across restarts, and its fraction of a beat after it.
    while (next < lines.Length && played > 0)
    {
        string[] words = lines[next].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        double at = double.Parse(words[0]);
        if (played < Math.Floor(at) || played == Math.Floor(at) && now - beatStart < (at - Math.Floor(at)) * Fase1.Ritmo.crotchet - 1e-4)
        {
            break;
        }
        next++;
        if (words[1] == "next")
        {
            Fase1.Button.ProximaFase(words[2]);
        }
        else
        {
            held.Add((keyNames[words[1]], now + 0.1f));
        }
    }
    held.RemoveAll(h => h.until <= now);
    Engine.Frame(dt, held.Select(h => h.key).ToArray());
    now += dt;

    // The scenery scale is shown at its furthest from 1 during the beat.
    var scale = Fase1.Scenery[0].transform.localScale;
    if (Math.Abs(scale.x - 1f) + Math.Abs(scale.y - 1f) > Math.Abs(peak.x - 1f) + Math.Abs(peak.y - 1f))
    {
        peak = scale;
    }
    if (Fase1.Ritmo.beatCount != beat)
    {
        if (beat > 0)
        {
            Console.WriteLine(state);
        }
        beat = Fase1.Ritmo.beatCount;
        if (beat > 0 && ++played > beats)
        {
            return 0;
        }
        beatStart = now;
        peak = scale;
    }
    state = State(peak);
}

// The line for a beat, read from the scene as it stands at the beat's end.
static string State(Vector3 scale)
{
    var p = Fase1.Player ? Fase1.Player.transform.position : default;
    string player = Fase1.Player ? $"{Math.Round(p.x)},{Math.Round(p.y)}" : "gone";
    string facing = Fase1.Player ? (Fase1.Player.GetComponent<SpriteRenderer>().flipX ? "left" : "right") : "gone";
    var attacks = GameObject.FindGameObjectsWithTag("Enemy").Where(o => o.name.EndsWith("(Clone)")).GroupBy(o => o.name).Select(g => $"{g.Key} x{g.Count()}");
    return $"beat {Fase1.BeatCount.text} | {Fase1.Fps.text} | player {player} | facing {facing} | hearts {Fase1.Hearts.Count(h => h.activeSelf)}"
        + $" | dash {(Fase1.DashUI.activeSelf ? "ready" : "off")} | marker {(Fase1.BeatMarker.activeSelf ? "on" : "off")}"
        + $" | scale {scale.x:0.00} {scale.y:0.00} | attacks {string.Join(", ", attacks.DefaultIfEmpty("none"))}"
        + $" | pulse1 {On(Fase1.Pulso1)} pulse2 {On(Fase1.Pulso2)}"
        + $" | super laser {Fase1.Skill7.transform.rotation.eulerAngles.z:0} {(Fase1.SuperLaser.activeSelf ? "shown" : "hidden")}"
        + $" | music {(Fase1.Music.activeSelf ? "on" : "off")} | light {(Fase1.Light.activeSelf ? "on" : "off")} | game over {(Fase1.GameOver.activeSelf ? "shown" : "hidden")}";
}

static string On(GameObject pulse)
{
    return pulse.GetComponent<SpriteRenderer>().enabled ? "on" : "off";
}

static AudioClip ReadWav(string path)
{
    using var reader = new WaveFileReader(path);
    var samples = reader.ToSampleProvider();
    var data = new List<float>();
    var buffer = new float[4096];
    int read;
    while ((read = samples.Read(buffer, 0, buffer.Length)) > 0)
    {
        data.AddRange(buffer.Take(read));
    }
    int channels = samples.WaveFormat.Channels;
    var clip = AudioClip.Create(Path.GetFileNameWithoutExtension(path), data.Count / channels, channels, samples.WaveFormat.SampleRate, false);
    clip.SetData(data.ToArray(), 0);
    return clip;
}
