/*
 * Spawns axis-following attacks along rows and columns where position checkers report a hit. When
 * BossController raises the static casting2, the next Update runs VerificarPosX and VerificarPosY
 * once and clears the flag. Each method spawns at most one objetoParaSpawnar at the first spawn
 * point whose checker flag is set, rotated 90 degrees for the X list and 0 for the Y list, then
 * clears that flag. A spawn locks its axis through invocouEixoX or invocouEixoY, and Update lifts
 * each lock after two crotchets of Ritmo, so requests in the meantime spawn nothing on that axis.
 */
using UnityEngine;

public class Skill2 : MonoBehaviour
{
    /// <summary>
    /// Static request flag; CastingSkill2 consumes and clears it whether or not anything spawned.
    /// </summary>
    public static bool casting2;
    /// <summary>
    /// The Inspector value is replaced in Start by whatever instance FindObjectOfType returns.
    /// </summary>
    [SerializeField] private VerificaPosicaoXSkill2 verificaX;
    [SerializeField] private VerificaPosicaoYSkill2 verificaY;
    [SerializeField] private GameObject objetoParaSpawnar;
    /// <summary>
    /// Needs at least 17 entries, one per x1 to x17 flag in order (x1 uses index 0); with fewer, a
    /// higher flag being set throws.
    /// </summary>
    [SerializeField] private Transform[] pontosDeSpawnX;
    /// <summary>
    /// Needs at least 10 entries, matched to y1 to y10 in the same way.
    /// </summary>
    [SerializeField] private Transform[] pontosDeSpawnY;
    /// <summary>
    /// Per-axis lock; while true, VerificarPosX spawns nothing and leaves the checker's flags set.
    /// </summary>
    public bool invocouEixoX;
    public bool invocouEixoY;
    /// <summary>
    /// Seconds since the last X spawn; reset together with the lock.
    /// </summary>
    public float temporizadorX;
    public float temporizadorY;
    private Ritmo ritmo;

    private void Start()
    {
        ritmo = FindObjectOfType<Ritmo>();
        temporizadorX = 0f;
        temporizadorY = 0f;
        invocouEixoX = false;
        invocouEixoY = false; 
        verificaX = FindObjectOfType<VerificaPosicaoXSkill2>();
        verificaY = FindObjectOfType<VerificaPosicaoYSkill2>();  
        casting2 = false;   
    }

    private void Update()
    {
        // Casting runs before the timers, so a lock that expires on this frame frees the axis only
        // for the next request.
        CastingSkill2();

        if(invocouEixoX)
        {
            temporizadorX += Time.deltaTime;
            // Example: with a crotchet of 0.5 seconds the lock lasts 1 second, so a request 0.4
            // seconds after a spawn adds nothing on this axis.
            if(temporizadorX >= ritmo.crotchet * 2)
            {
                invocouEixoX = false;
                temporizadorX = 0f;
            }
        }

        if(invocouEixoY)
        {
            temporizadorY += Time.deltaTime;
            // Same two-crotchet lock for the Y axis, timed independently of X.
            if(temporizadorY >= ritmo.crotchet * 2)
            {
                invocouEixoY = false;
                temporizadorY = 0;
            }
        }
    }

    private void CastingSkill2()
    {
        if(casting2)
        {
            VerificarPosX();
            VerificarPosY();
            // Clearing after a single pass means a request raised while both axes are locked is
            // dropped, not queued.
            casting2 = false;
        }
    }

    private void VerificarPosX()
    {
        // The else-if chain gives lower indices priority: with x1 and x5 both set, only x1 spawns
        // and x5 stays set for a later cast.
        if(verificaX.x1 && !invocouEixoX)
        {
            // A 90-degree rotation about Z turns the prefab for the X list; the Y list spawns
            // unrotated.
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[0].position, Quaternion.Euler(0f, 0f, 90f));
            // Clearing the consumed flag keeps the same point from firing again unless the checker
            // sets it anew.
            verificaX.x1 = false;
            invocouEixoX = true;
        }
        else if(verificaX.x2 && !invocouEixoX)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[1].position, Quaternion.Euler(0f, 0f, 90f));
            verificaX.x2 = false;
            invocouEixoX = true;
        }
        else if(verificaX.x3 && !invocouEixoX)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[2].position, Quaternion.Euler(0f, 0f, 90f));
            verificaX.x3 = false;
            invocouEixoX = true;
        }
        else if(verificaX.x4 && !invocouEixoX)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[3].position, Quaternion.Euler(0f, 0f, 90f));
            verificaX.x4 = false;
            invocouEixoX = true;
        }
        else if(verificaX.x5 && !invocouEixoX)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[4].position, Quaternion.Euler(0f, 0f, 90f));
            verificaX.x5 = false;
            invocouEixoX = true;
        }
        else if(verificaX.x6 && !invocouEixoX)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[5].position, Quaternion.Euler(0f, 0f, 90f));
            verificaX.x6 = false;
            invocouEixoX = true;
        }
        else if(verificaX.x7 && !invocouEixoX)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[6].position, Quaternion.Euler(0f, 0f, 90f));
            verificaX.x7 = false;
            invocouEixoX = true;
        }
        else if(verificaX.x8 && !invocouEixoX)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[7].position, Quaternion.Euler(0f, 0f, 90f));
            verificaX.x8 = false;
            invocouEixoX = true;
        }
        else if(verificaX.x9 && !invocouEixoX)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[8].position, Quaternion.Euler(0f, 0f, 90f));
            verificaX.x9 = false;
            invocouEixoX = true;
        }
        else if(verificaX.x10 && !invocouEixoX)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[9].position, Quaternion.Euler(0f, 0f, 90f));
            verificaX.x10 = false;
            invocouEixoX = true;
        }
        else if(verificaX.x11 && !invocouEixoX)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[10].position, Quaternion.Euler(0f, 0f, 90f));
            verificaX.x11 = false;
            invocouEixoX = true;
        }
        else if(verificaX.x12 && !invocouEixoX)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[11].position, Quaternion.Euler(0f, 0f, 90f));
            verificaX.x12 = false;
            invocouEixoX = true;
        }
        else if(verificaX.x13 && !invocouEixoX)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[12].position, Quaternion.Euler(0f, 0f, 90f));
            verificaX.x13 = false;
            invocouEixoX = true;
        }
        else if(verificaX.x14 && !invocouEixoX)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[13].position, Quaternion.Euler(0f, 0f, 90f));
            verificaX.x14 = false;
            invocouEixoX = true;
        }
        else if(verificaX.x15 && !invocouEixoX)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[14].position, Quaternion.Euler(0f, 0f, 90f));
            verificaX.x15 = false;
            invocouEixoX = true;
        }
        else if(verificaX.x16 && !invocouEixoX)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[15].position, Quaternion.Euler(0f, 0f, 90f));
            verificaX.x16 = false;
            invocouEixoX = true;
        }
        else if(verificaX.x17 && !invocouEixoX)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[16].position, Quaternion.Euler(0f, 0f, 90f));
            verificaX.x17 = false;
            invocouEixoX = true;
        }
        
    }
    private void VerificarPosY()
    {
        // Same priority rule as the X chain, over y1 to y10; a spawn here sets the Y lock
        // independently of the X lock.
        if(verificaY.y1 && !invocouEixoY)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnY[0].position, Quaternion.Euler(0f, 0f, 0f));
            verificaY.y1 = false;
            invocouEixoY = true;
        }
        else if(verificaY.y2 && !invocouEixoY)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnY[1].position, Quaternion.Euler(0f, 0f, 0f));
            verificaY.y2 = false;
            invocouEixoY = true;
        }
        else if(verificaY.y3 && !invocouEixoY)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnY[2].position, Quaternion.Euler(0f, 0f, 0f));
            verificaY.y3 = false;
            invocouEixoY = true;
        }
        else if(verificaY.y4 && !invocouEixoY)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnY[3].position, Quaternion.Euler(0f, 0f, 0f));
            verificaY.y4 = false;
            invocouEixoY = true;
        }
        else if(verificaY.y5 && !invocouEixoY)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnY[4].position, Quaternion.Euler(0f, 0f, 0f));
            verificaY.y5 = false;
            invocouEixoY = true;
        }
        else if(verificaY.y6 && !invocouEixoY)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnY[5].position, Quaternion.Euler(0f, 0f, 0f));
            verificaY.y6 = false;
            invocouEixoY = true;
        }
        else if(verificaY.y7 && !invocouEixoY)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnY[6].position, Quaternion.Euler(0f, 0f, 0f));
            verificaY.y7 = false;
            invocouEixoY = true;
        }
        else if(verificaY.y8 && !invocouEixoY)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnY[7].position, Quaternion.Euler(0f, 0f, 0f));
            verificaY.y8 = false;
            invocouEixoY = true;
        }
        else if(verificaY.y9 && !invocouEixoY)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnY[8].position, Quaternion.Euler(0f, 0f, 0f));
            verificaY.y9 = false;
            invocouEixoY = true;
        }
        else if(verificaY.y10 && !invocouEixoY)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnY[9].position, Quaternion.Euler(0f, 0f, 0f));
            verificaY.y10 = false;
            invocouEixoY = true;
        }
    }
}
