/*
 * Spawns objetoParaSpawnar at the lane reported by VerificaPosicaoXSkill2 when another script
 * raises the static starter flag. Update first advances the two-beat cooldown, then, if starter is
 * set, checks the lane flags once and clears starter, so a request is consumed whether or not it
 * spawns. VerificarPosX takes the lowest-numbered true flag from x1 to x17, spawns at the matching
 * entry of pontosDeSpawnX, clears that flag and starts the cooldown.
 */
using UnityEngine;

public class Skill6 : MonoBehaviour
{

    /// <summary>
    /// Replaced in Start by the first VerificaPosicaoXSkill2 found in the scene, so any Inspector
    /// value is overwritten.
    /// </summary>
    [SerializeField]
    private VerificaPosicaoXSkill2 verificaX;

    [SerializeField]
    private GameObject objetoParaSpawnar;

    /// <summary>
    /// Indexed by flag number minus one: x1 maps to [0] and x17 to [16], so every flag that can be
    /// true needs an entry here.
    /// </summary>
    [SerializeField]
    private Transform[] pontosDeSpawnX;

    /// <summary>
    /// True during the cooldown after a spawn; every branch of VerificarPosX requires it to be
    /// false.
    /// </summary>
    public bool invocouEixoX;

    public float temporizadorX;

    private Ritmo ritmo;

    public static bool starter; 

    private void Start()
    {
        // A Ritmo must exist in the scene, since its crotchet is read every frame while the
        // cooldown runs.
        ritmo = FindObjectOfType<Ritmo>();

        starter = false;
        temporizadorX = 0;
        invocouEixoX = false;
        verificaX = FindObjectOfType<VerificaPosicaoXSkill2>();
    }

    private void Update()
    {
        if (invocouEixoX == true)
        {
            temporizadorX += Time.deltaTime;

            // Two beats of the Ritmo crotchet, e.g. 1 s at 120 bpm; because this check runs before
            // starter is handled, a request arriving on the frame the cooldown ends can already
            // spawn.
            if (temporizadorX >= ritmo.crotchet * 2)
            {
                invocouEixoX = false;
                temporizadorX = 0;
            }
        }

        if (starter == true)
        {
            VerificarPosX();
            // Cleared even when nothing spawned, so a request during the cooldown or with no flag
            // set is lost rather than queued.
            starter = false;

        } 
    }

    /// <summary>
    /// Only one object spawns per call even when several lane flags are true; the else-if chain
    /// picks the first in order x1 to x17.
    /// </summary>
    private void VerificarPosX()
    {
        if (verificaX.x1 == true && invocouEixoX == false)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[0].position, Quaternion.Euler(0, 0, 0));
            // Clearing the flag means this lane is not reported again until the detector's
            // OnTriggerEnter2D fires for the x1 tag again, even if the overlap continues.
            verificaX.x1 = false;
            invocouEixoX = true;
        }
        else if (verificaX.x2 == true && invocouEixoX == false)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[1].position, Quaternion.Euler(0, 0, 0));
            verificaX.x2 = false;
            invocouEixoX = true;
        }
        else if (verificaX.x3 == true && invocouEixoX == false)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[2].position, Quaternion.Euler(0, 0, 0));
            verificaX.x3 = false;
            invocouEixoX = true;
        }
        else if (verificaX.x4 == true && invocouEixoX == false)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[3].position, Quaternion.Euler(0, 0, 0));
            verificaX.x4 = false;
            invocouEixoX = true;
        }
        else if (verificaX.x5 == true && invocouEixoX == false)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[4].position, Quaternion.Euler(0, 0, 0));
            verificaX.x5 = false;
            invocouEixoX = true;
        }
        else if (verificaX.x6 == true && invocouEixoX == false)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[5].position, Quaternion.Euler(0, 0, 0));
            verificaX.x6 = false;
            invocouEixoX = true;
        }
        else if (verificaX.x7 == true && invocouEixoX == false)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[6].position, Quaternion.Euler(0, 0, 0));
            verificaX.x7 = false;
            invocouEixoX = true;
        }
        else if (verificaX.x8 == true && invocouEixoX == false)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[7].position, Quaternion.Euler(0, 0, 0));
            verificaX.x8 = false;
            invocouEixoX = true;
        }
        else if (verificaX.x9 == true && invocouEixoX == false)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[8].position, Quaternion.Euler(0, 0, 0));
            verificaX.x9 = false;
            invocouEixoX = true;
        }
        else if (verificaX.x10 == true && invocouEixoX == false)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[9].position, Quaternion.Euler(0, 0, 0));
            verificaX.x10 = false;
            invocouEixoX = true;
        }
        else if (verificaX.x11 == true && invocouEixoX == false)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[10].position, Quaternion.Euler(0, 0, 0));
            verificaX.x11 = false;
            invocouEixoX = true;
        }
        else if (verificaX.x12 == true && invocouEixoX == false)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[11].position, Quaternion.Euler(0, 0, 0));
            verificaX.x12 = false;
            invocouEixoX = true;
        }
        else if (verificaX.x13 == true && invocouEixoX == false)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[12].position, Quaternion.Euler(0, 0, 0));
            verificaX.x13 = false;
            invocouEixoX = true;
        }
        else if (verificaX.x14 == true && invocouEixoX == false)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[13].position, Quaternion.Euler(0, 0, 0));
            verificaX.x14 = false;
            invocouEixoX = true;
        }
        else if (verificaX.x15 == true && invocouEixoX == false)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[14].position, Quaternion.Euler(0, 0, 0));
            verificaX.x15 = false;
            invocouEixoX = true;
        }
        else if (verificaX.x16 == true && invocouEixoX == false)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[15].position, Quaternion.Euler(0, 0, 0));
            verificaX.x16 = false;
            invocouEixoX = true;
        }
        else if (verificaX.x17 == true && invocouEixoX == false)
        {
            Instantiate(objetoParaSpawnar, pontosDeSpawnX[16].position, Quaternion.Euler(0, 0, 0));
            verificaX.x17 = false;
            invocouEixoX = true;
        }
    }
}
