/*
 * Runs a one-shot timed hit for this object. While the static starter flag is set, Ativou marks
 * the attack live. On the beat two past the boss's beatParaAtivar, if either Ritmo timer is still
 * positive, it tints the sprite blue and enables the collider. Pedra1 counts two seconds and then
 * clears starter, after which Ativou keeps the collider off.
 */
using UnityEngine;

public class AtaqueUnico : MonoBehaviour
{
    [SerializeField] private bool dentro;
    [SerializeField] private Collider2D colliderPedra;
    /// <summary>
    /// Static, so it is shared by every AtaqueUnico: when one instance's Pedra1 clears it, the
    /// window ends for all of them.
    /// </summary>
    public static bool starter;
    [SerializeField] private float timerColliderPedraAtivo;
    [SerializeField] private bool collider1On;
    [SerializeField] private float timerCastingPedra1;
    [SerializeField] private bool ativou;
    public SpriteRenderer sr;
    Ritmo rt;
    BossController boss;

    void Start()
    {
        ativou = false;
        timerCastingPedra1 = 2f;
        colliderPedra.enabled = false;
        timerColliderPedraAtivo = 0f;
        sr = GetComponent<SpriteRenderer>();
        rt = FindObjectOfType<Ritmo>();
        boss = FindObjectOfType<BossController>();
        starter = true;
    }

    void Update()
    {
        Ativou();
        Pedra1();
    }

    void Ativou()
    {
        if(starter == true)
        {
            ativou = true;
            // Example: with beatParaAtivar at 4 the hit can open only while beatCount is 6.
            if (rt.beatCount == boss.beatParaAtivar + 2)
            {
                if(rt.timerForBumbo > 0f || rt.timerForCaixa > 0)
                {
                    sr.color = Color.blue;
                    collider1On = true;
                    colliderPedra.enabled = true;
                }
            }
        }
        // Runs every frame once starter is false, so the collider stays off until starter is set
        // true again.
        if(starter == false)
        {
            collider1On = false;
            colliderPedra.enabled = false;
        }
    }

    void Pedra1()
    {
        if(ativou == true)
        {
            timerCastingPedra1 -= Time.deltaTime;
            if(timerCastingPedra1 <= 0)
            {
                // Resetting to 2 gives the next window a full two seconds if starter is set again.
                timerCastingPedra1 = 2f;
                ativou = false;
                starter = false;
            }
        }
    }
}
