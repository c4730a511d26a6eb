/*
 * Drives the damage colliders of two pulse attacks from static flags that BossController sets. For
 * each pulse, while its starter flag is true a timer accumulates, and after one second all five
 * colliders of that pulse are enabled. When the flag is false, the colliders are disabled and the
 * timer is zeroed every frame. Since BossController clears the flag 1.5 seconds after raising it,
 * colliders are live for roughly the last half second of each visual.
 */
using UnityEngine;

public class Skill1 : MonoBehaviour
{
    [SerializeField] private bool dentro;
    [SerializeField] private Collider2D[] colliderPulso1, colliderPulso2;
    public static bool starter1, starter2;
    [SerializeField] private float timerColliderPulso1Ativo, timerColliderPulso2Ativo;
    [SerializeField] private bool collider1On, collider2On;

    private void Start()
    {
        // These loops, like the ones in Pulso1 and Pulso2, expect at least five entries per
        // collider array; a shorter array throws IndexOutOfRangeException.
        for(int i = 0; i < 5; i++)
        {
            colliderPulso1[i].enabled = false;
        }
        for(int i = 0; i < 5; i++)
        {
            colliderPulso2[i].enabled = false;
        }
        timerColliderPulso1Ativo = 0f;
        // Static flags keep their values across scene loads; resetting them here starts each pulse
        // idle.
        starter1 = false;
        starter2 = false;
    }

    private void Update()
    {
        Pulso1();
        Pulso2();
    }

    private void Pulso1()
    {
        if(starter1)
        {
            timerColliderPulso1Ativo += Time.deltaTime;
            if(timerColliderPulso1Ativo >= 1f)
            {
                collider1On = true;
                for(int i = 0; i < 5; i++)
                {
                    colliderPulso1[i].enabled = true;
                }
            }
        }
        // Runs every frame while idle, so a flag cleared mid-pulse shuts the colliders off and
        // restarts the one-second delay for the next pulse.
        if(!starter1)
        {
            collider1On = false;
            for(int i = 0; i < 5; i++)
            {
                colliderPulso1[i].enabled = false;
            }
            timerColliderPulso1Ativo = 0f;
        }
    }

    private void Pulso2()
    {
        if(starter2)
        {
            timerColliderPulso2Ativo += Time.deltaTime;
            if(timerColliderPulso2Ativo >= 1f)
            {
                collider2On = true;
                for(int i = 0; i < 5; i++)
                {
                    colliderPulso2[i].enabled = true;
                }
            }
        }
        if(!starter2)
        {
            collider2On = false;
            for(int i = 0; i < 5; i++)
            {
                colliderPulso2[i].enabled = false;
            }
            timerColliderPulso2Ativo = 0f;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            dentro = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            dentro = false;
        }
    }
}
