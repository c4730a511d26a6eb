// The scene Fase1, built in code as Unity's scene file would: its objects, their inspector values
// and the prefabs. No game logic: that is all in src/.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Fase1
{
    /// <summary>
    /// Used twice and both uses must agree: as the layer of the four wall boxes and, shifted, as
    /// the bit of the player's whatStopsMovement mask (1 &lt;&lt; 6 = 64).
    /// </summary>
    const int WallLayer = 6;

    // What the example prints, kept as the scene is built.
    public static Ritmo Ritmo;
    /// <summary>
    /// Reassigned by every Build, so after the scene is loaded again they point at the new objects;
    /// Program reads them at the end of each beat to print its line.
    /// </summary>
    public static GameObject Player, MovePoint, Pulso1, Pulso2, Skill7, SuperLaser, Light, DashUI, BeatMarker, GameOver, Music, Collisor2;
    public static GameObject[] Hearts, Scenery;
    public static Text BeatCount, Fps;
    public static NextFase Button;

    // Registers the scene in the build list, so C, the NextFase button and the tests load the same one.
    public static void Register(float bpm, AudioClip drums)
    {
        // The lambda keeps bpm and drums, so each load, first or later, rebuilds every object from
        // scratch with the same values; Engine.LoadScene turns away any name not added here and
        // only logs an error.
        Engine.AddScene("Fase1", () => Build(bpm, drums));
    }

    /// <summary>
    /// Runs inside Engine.Load after the old scene's objects are removed; Awake is called only once
    /// this returns, and only on active objects, so every field set below is in place before any
    /// script wakes.
    /// </summary>
    public static void Build(float bpm, AudioClip drums)
    {
        Console.WriteLine("scene Fase1 loaded");

        var ritmoObject = new GameObject("Ritmo");
        Ritmo = ritmoObject.AddComponent<Ritmo>();
        Ritmo.bpm = bpm;
        Ritmo.tagName = "Cenario";
        Ritmo.BateriaAudio = ritmoObject.AddComponent<AudioSource>();
        Ritmo.BateriaAudio.clip = drums;
        Ritmo.SemBateriaAudio = ritmoObject.AddComponent<AudioSource>();
        // Three objects tagged Cenario, the same tag given to Ritmo.tagName; Program watches the
        // scale of the first one.
        Scenery = Enumerable.Range(1, 3).Select(i => new GameObject("Geladeira" + i) { tag = "Cenario" }).ToArray();
        Ritmo.GeladeiraAudioTreme = Scenery[0];
        Ritmo.GeladeiraAudioTrem = Scenery[1];
        Ritmo.GeladeiraAudioTre = Scenery[2];

        Pulso1 = new GameObject("Pulso1");
        Pulso2 = new GameObject("Pulso2");
        var boss = new GameObject("Boss").AddComponent<BossController>();
        Set(boss, "srPulso1", Pulso1.AddComponent<SpriteRenderer>());
        Set(boss, "animPulso1", Pulso1.AddComponent<Animator>());
        Set(boss, "srPulso2", Pulso2.AddComponent<SpriteRenderer>());
        Set(boss, "animPulso2", Pulso2.AddComponent<Animator>());
        Light = new GameObject("LuzFinal");
        new GameObject("BossSprite").AddComponent<BossDestruction>().lightFinaly = Light;

        // Pedra is a prefab, not a scene object: it is removed 2 seconds after each spawn and has
        // a 1 by 1 box.
        var stone = Enemy("Pedra", 2f, 1f, 1f);
        stone.AddComponent<SpriteRenderer>();
        Set(stone.AddComponent<AtaqueUnico>(), "colliderPedra", stone.GetComponent<Collider2D>());
        new GameObject("Skill0").AddComponent<Skill0>();
        // One scanner per playfield cell, x 1 to 17 by y 1 to 10, 170 in all, each a 1 by 1 box
        // centred on its cell and pointing at the Pedra prefab.
        for (int x = 1; x <= 17; x++)
        {
            for (int y = 1; y <= 10; y++)
            {
                Box("ScanSkill0", x, y, 1f, 1f).AddComponent<ScanSkill0>().objeto = stone;
            }
        }

        var skill1 = new GameObject("Skill1").AddComponent<Skill1>();
        // Odd rows go to the first pulse and even rows to the second; each row box is a scene
        // object tagged Enemy, so Program's attack list, which keeps only names ending in (Clone),
        // leaves them out.
        Set(skill1, "colliderPulso1", new[] { 1, 3, 5, 7, 9 }.Select(y => Row("Pulso1Linha", y)).ToArray());
        Set(skill1, "colliderPulso2", new[] { 2, 4, 6, 8, 10 }.Select(y => Row("Pulso2Linha", y)).ToArray());

        var spear = Enemy("Lanca", 3f, 0.8f, 0.8f);
        Set(spear.AddComponent<MoveLança>(), "velocidadeDoObjeto", 8f);
        var skill2 = new GameObject("Skill2").AddComponent<Skill2>();
        Set(skill2, "objetoParaSpawnar", spear);
        // Spawn points on the bottom wall's row (y 0), one per column, and on the left wall's
        // column (x 0), one per row.
        Set(skill2, "pontosDeSpawnX", Enumerable.Range(1, 17).Select(i => Point("SpawnX", i, 0f)).ToArray());
        Set(skill2, "pontosDeSpawnY", Enumerable.Range(1, 10).Select(j => Point("SpawnY", 0f, j)).ToArray());

        var skill3 = new GameObject("Skill3").AddComponent<Skill3>();
        Set(skill3, "pedra", Enemy("Rocha", 1f, 0.8f, 0.8f));
        // The four corners inset from the walls, (3,2), (15,2), (3,9) and (15,9), plus the centre
        // (9,5).
        Set(skill3, "pontoDeSpawnPedra", new[] { (3, 2), (15, 2), (9, 5), (3, 9), (15, 9) }.Select(p => Point("SpawnPedra", p.Item1, p.Item2)).ToArray());

        // 17 wide, a full row across the playfield, spawned above it at y 11, the top wall's row.
        var wave = Enemy("Onda", 5f, 17f, 0.8f);
        Set(wave.AddComponent<MoveOnda>(), "velocidadeDoObjeto", 3f);
        var skill4 = new GameObject("Skill4").AddComponent<Skill4>();
        Set(skill4, "onda", wave);
        Set(skill4, "pontoDeSpawnOnda", Point("SpawnOnda", 9f, 11f));

        var shot = Enemy("Disparo", 3f, 0.5f, 0.5f);
        Set(shot.AddComponent<DisparoSkill5>(), "velocidadeDoObjeto", 6f);
        var skill5 = new GameObject("Skill5").AddComponent<Skill5>();
        Set(skill5, "disparo", shot);
        // Two points per pass at y 12: i = 1 gives pontoDeDisparo1 at x 1 and pontoDeDisparo11 at
        // x 2, up to i = 9 with x 17 and x 18.
        for (int i = 1; i <= 9; i++)
        {
            Set(skill5, "pontoDeDisparo" + i, Point("Disparo" + i, 2 * i - 1, 12f));
            Set(skill5, "pontoDeDisparo" + i + "1", Point("Disparo" + i + "1", 2 * i, 12f));
        }

        // 10 tall and spawned at y 5.5, so it spans y 0.5 to 10.5, every row of one column.
        var laser = Enemy("LaserUnico", 2.5f, 0.8f, 10f);
        var laserScript = laser.AddComponent<LaserUnico>();
        Set(laserScript, "colliderLaser", laser.GetComponent<Collider2D>());
        Set(laserScript, "srLaser1", laser.AddComponent<SpriteRenderer>());
        Set(laserScript, "animLaser1", laser.AddComponent<Animator>());
        var skill6 = new GameObject("Skill6").AddComponent<Skill6>();
        Set(skill6, "objetoParaSpawnar", laser);
        Set(skill6, "pontosDeSpawnX", Enumerable.Range(1, 17).Select(i => Point("SpawnLaser", i, 5.5f)).ToArray());

        // Rotated 90 degrees about Z; Program prints this angle each beat.
        Skill7 = new GameObject("Skill7");
        Skill7.transform.position = new Vector3(9f, 12f, 0f);
        Skill7.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
        // Deactivated before Build returns, so Engine.Load does not awake its scripts and its box
        // is left out of trigger checks until something activates it.
        SuperLaser = Box("SuperLaser", 9f, 6f, 0.8f, 10f);
        SuperLaser.tag = "Enemy";
        SuperLaser.SetActive(false);
        Skill7.AddComponent<Skill7>().superLaser = SuperLaser;

        // MovePoint and Player start on the same point, the middle column's cell (9,5).
        MovePoint = new GameObject("MovePoint");
        MovePoint.transform.position = new Vector3(9f, 5f, 0f);
        Player = Box("Player", 9f, 5f, 0.8f, 0.8f);
        Player.tag = "Player";
        Player.AddComponent<SpriteRenderer>();
        Player.AddComponent<Animator>();
        var controller = Player.AddComponent<PlayerController>();
        Set(controller, "movePoint", MovePoint.transform);
        Set(controller, "whatStopsMovement", (LayerMask)(1 << WallLayer));
        Set(controller, "effectMove", Player.AddComponent<AudioSource>());
        Set(controller, "effectDash", Player.AddComponent<AudioSource>());
        Hearts = Enumerable.Range(1, 3).Select(i => new GameObject("Coracao" + i)).ToArray();
        GameOver = new GameObject("GameOver");
        var hp = Player.AddComponent<PlayerHP>();
        Set(hp, "hp1", Hearts[0]);
        Set(hp, "hp2", Hearts[1]);
        Set(hp, "hp3", Hearts[2]);
        Set(hp, "gameOver", GameOver);
        Set(hp, "collider", MovePoint);
        Player.AddComponent<VerificaPosicaoXSkill2>();
        Player.AddComponent<VerificaPosicaoYSkill2>();

        // A column box per x and a row box per y, each tagged with its own name; a player box 0.8
        // wide at a whole-number position overlaps only its own column and row, since the
        // neighbouring boxes begin 0.1 beyond its edge.
        for (int i = 1; i <= 17; i++)
        {
            Box("x" + i, i, 5.5f, 1f, 10f).tag = "x" + i;
        }
        for (int j = 1; j <= 10; j++)
        {
            Box("y" + j, 9f, j, 17f, 1f).tag = "y" + j;
        }
        // The frame around cells 1 to 17 by 1 to 10: walls at x 0 and 18, 12 tall, and at y 0 and
        // 11, 19 wide; their edges only touch the outer column and row boxes, which the strict
        // comparisons of the trigger check do not count as overlap.
        foreach (var (x, y, w, h) in new[] { (0f, 5.5f, 1f, 12f), (18f, 5.5f, 1f, 12f), (9f, 0f, 19f, 1f), (9f, 11f, 19f, 1f) })
        {
            Box("Parede", x, y, w, h).layer = WallLayer;
        }

        DashUI = new GameObject("DashUI");
        BeatMarker = new GameObject("Bpm");
        BeatCount = new GameObject("BpmCount").AddComponent<Text>();
        Fps = new GameObject("Fps").AddComponent<Text>();
        var ui = new GameObject("Canvas").AddComponent<UI>();
        Set(ui, "bpm", BeatMarker);
        Set(ui, "dashUI", DashUI);
        Set(ui, "gameOver", GameOver);
        ui.bpmCount = BeatCount;
        ui.fps = Fps;
        new GameObject("GameManager").AddComponent<GameManager>();
        Button = new GameObject("Button").AddComponent<NextFase>();
        Music = new GameObject("Musica");
        Music.AddComponent<AudioSource>();
        // Collisor2 is built first so that CollisorMusic1 can point at it; the chain runs
        // CollisorMusic1 at (9,7) to CollisorMusic2 at (9,8) to Musica.
        Collisor2 = Box("CollisorMusic2", 9f, 8f, 1f, 1f);
        Set(Collisor2.AddComponent<CollisorMusic>(), "newCollisor", Music);
        Set(Box("CollisorMusic1", 9f, 7f, 1f, 1f).AddComponent<CollisorMusic>(), "newCollisor", Collisor2);
        new GameObject("AlertaDeSkills").AddComponent<AlertaDeSkills>();
    }

    // An inspector value, private or not, set by name as Unity's loader does.
    static void Set(object target, string field, object value)
    {
        // GetField looks at the runtime type and does not return private fields declared in a base
        // class; a misspelt or missing name gives null and a NullReferenceException, and a value
        // of another type (an int where the field is a float) makes SetValue throw, which is why
        // the numbers passed in are written as floats.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static Transform Point(string name, float x, float y)
    {
        // A plain scene object at (x, y, 0), not a prefab; many share a name, so the returned
        // Transform is the only handle to each.
        var point = new GameObject(name);
        point.transform.position = new Vector3(x, y, 0f);
        return point.transform;
    }

    static GameObject Box(string name, float x, float y, float width, float height)
    {
        var box = Point(name, x, y).gameObject;
        box.AddComponent<BoxCollider2D>().size = new Vector3(width, height, 0f);
        return box;
    }

    static Collider2D Row(string name, int y)
    {
        // Centred on x 9 and 17 wide, it covers columns 1 to 17 of row y.
        var row = Box(name, 9f, y, 17f, 1f);
        row.tag = "Enemy";
        return row.GetComponent<Collider2D>();
    }

    // A prefab tagged Enemy with its box, removed lifetime seconds after it spawns.
    static GameObject Enemy(string name, float lifetime, float width, float height)
    {
        // Engine.Prefab keeps it out of the scene, so it runs no scripts and meets no triggers;
        // Engine.Instantiate copies its tag, box and lifetime script into each clone and adds
        // (Clone) to the name, which is what Program counts as an attack.
        var prefab = Engine.Prefab(name);
        prefab.tag = "Enemy";
        prefab.AddComponent<BoxCollider2D>().size = new Vector3(width, height, 0f);
        Set(prefab.AddComponent<DestruirComOTempo>(), "tempoDeVida", lifetime);
        return prefab;
    }
}
