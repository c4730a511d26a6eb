// Test helper: loads Fase1 through the example's builder and plays its frames with keys.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    const float Dt = 1f / 60f;
    static readonly List<(GameObject clone, int beat)> spawned = new List<(GameObject, int)>();

    // The load, then the first frame: Start and beat 1.
    public static void Load(float bpm = 240f, AudioClip drums = null)
    {
        Fase1.Register(bpm, drums);
        SceneManager.LoadScene("Fase1");
        spawned.Clear();
        Frames(2);
    }

    public static void Frames(int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(Dt, keys);
            var clones = GameObject.FindGameObjectsWithTag("Enemy").Where(o => o.name.EndsWith("(Clone)"));
            spawned.AddRange(clones.Except(spawned.Select(s => s.clone)).Select(o => (o, Fase1.Ritmo.beatCount)));
        }
    }

    public static void Seconds(float seconds, params KeyCode[] keys)
    {
        Frames((int)MathF.Round(seconds / Dt), keys);
    }

    // Plays on to the first frame of this beat.
    public static void ToBeat(int beat)
    {
        while (Fase1.Ritmo.beatCount < beat)
        {
            Frames(1);
        }
    }

    // Keys held 0.1 s from the frame after the beat, then a wait for the step to end.
    public static void Key(int beat, params KeyCode[] keys)
    {
        ToBeat(beat);
        Frames(6, keys);
        Frames(9);
    }

    public static (float x, float y) Cell => (MathF.Round(Fase1.Player.transform.position.x), MathF.Round(Fase1.Player.transform.position.y));
    public static int Hearts => Fase1.Hearts.Count(h => h.activeSelf);
    public static List<GameObject> Clones(string prefab) => spawned.Where(s => s.clone.name == prefab + "(Clone)").Select(s => s.clone).ToList();
    public static List<int> SpawnBeats(string prefab) => spawned.Where(s => s.clone.name == prefab + "(Clone)").Select(s => s.beat).ToList();
}
