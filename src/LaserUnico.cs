/*
 * Runs a one-shot laser on a fixed timeline. Laser shows the sprite and sets the animator's
 * "ativar" while the static starter flag is set, and enables the collider once 1.5 s have passed.
 * Laser1 counts down 2 s and then hides the sprite and clears starter. Laser then turns the
 * collider off and resets its timer. The trigger callbacks track whether a Player is inside.
 */
using UnityEngine;

public class LaserUnico : MonoBehaviour
{
    [SerializeField] private bool dentro;
    [SerializeField] private Collider2D colliderLaser;
    /// <summary>
    /// Static, so it is shared by all LaserUnico instances and cleared by whichever one finishes
    /// first.
    /// </summary>
    public static bool starter;
    [SerializeField] private float timerColliderLaserAtivo;
    [SerializeField] private bool collider1On;
    [SerializeField] private float timerCastingLaser1;
    [SerializeField] private bool laser1;
    [SerializeField] private SpriteRenderer srLaser1;
    [SerializeField] private Animator animLaser1;
    
    void Start()
    {
        laser1 = false;

        timerCastingLaser1 = 2f;

        srLaser1.enabled = false;

        animLaser1.SetBool("ativar", false);

        colliderLaser.enabled = false;
        timerColliderLaserAtivo = 0f;

        starter = true;
    }

    void Update()
    {
        Laser();
        Laser1();
    }

    void Laser()
    {
        if (starter == true)
        {
            laser1 = true;
            srLaser1.enabled = true;
            animLaser1.SetBool("ativar", true);

            timerColliderLaserAtivo += Time.deltaTime;
            // Timeline example: the collider turns on at 1.5 s and the cast ends at 2 s, so the
            // hitbox is live for about half a second.
            if (timerColliderLaserAtivo >= 1.5f)
            {
                collider1On = true;
                colliderLaser.enabled = true;
            }
        }
        if (starter == false)
        {
            collider1On = false;
            colliderLaser.enabled = false;
            // Resetting here lets the next cast wait the full 1.5 s again.
            timerColliderLaserAtivo = 0f;
        }
    }

    void Laser1()
    {
        if(laser1 == true)
        {
            timerCastingLaser1 -= Time.deltaTime;
            if(timerCastingLaser1 <= 0)
            {
                srLaser1.enabled = false;
                animLaser1.SetBool("ativar", false);
                timerCastingLaser1 = 2f;
                laser1 = false;
                starter = false;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // dentro is true while a Player collider overlaps this trigger.
            dentro = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            dentro = false;
        }
    }
}
