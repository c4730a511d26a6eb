/*
 * Drives grid movement that is gated by the rhythm. movePoint is a detached target. Move glides
 * the player toward it, and once the player arrives it steps the target one unit along the input
 * axis unless a collider in whatStopsMovement is there. Update opens a short step window after
 * each beat and lets only one step happen per window. It also runs the dash, which disables the
 * shared collider for 1 s, then a cooldown, and it flips the sprite toward the direction of the
 * step.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    [SerializeField] private float moveSpeed = 5f;
    [SerializeField] private float raioMove;
    [SerializeField] private Transform movePoint;
    [SerializeField] private bool isMoving, podeMover, moveu, dash;
    public bool dashEnabled;
    [SerializeField] private bool podeDarDash;
    [SerializeField] private SpriteRenderer sr;
    [SerializeField] private Animator anim;
    [SerializeField] private float timeToDash, timeToDashEnabled;
    [SerializeField] private LayerMask whatStopsMovement;
    [SerializeField] private float x, y;
    [SerializeField] private AudioSource effectMove, effectDash;
    /// <summary>
    /// Static so PlayerHP can turn the player's collider off and on; it is set from this object's
    /// Start.
    /// </summary>
    public static Collider2D colliderPlayer;
    [SerializeField] private Ritmo rit;

    void Start()
    {
        rit = FindObjectOfType<Ritmo>();
        // Unparented so that moving the player does not drag its own target along.
        movePoint.parent = null;

        dash = false;
        timeToDash = 0f;
        timeToDashEnabled = 0f;
        dashEnabled = true;

        sr = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        colliderPlayer = GetComponent<Collider2D>();

        x = movePoint.position.x;
        y = movePoint.position.y;

        isMoving = false;
        podeMover = true;
        podeDarDash = false;
    }

    void Update()
    {
        // Move and Dash run before the gating below, so they use the podeMover and podeDarDash
        // values from the previous frame.
        Move();
        Dash();

        // The dash is allowed only while rit.hit is exactly 0 or 1.
        if (rit.hit == 0f || rit.hit == 1f)
        {
            podeDarDash = true;
        }
        else
        {
            podeDarDash = false;
        }

        if (dash == true)
        {
            // The dash speed is 10. After a dash the speed is set to 4, not the serialized default
            // of 5.
            moveSpeed = 10f;
            anim.SetBool("dash", true);
            anim.SetBool("isMoving", false);
            timeToDash += Time.deltaTime;
            if (timeToDash >= 1f)
            {
                moveSpeed = 4f;
                anim.SetBool("dash", false);
                dashEnabled = false;
                dash = false;
                colliderPlayer.enabled = true;
                timeToDash = 0f;
            }
        }

        // The cooldown counts only after the 1 s dash ends, so about 2.73 s pass from one press
        // until the next dash is available.
        if (dashEnabled == false && dash == false)
        {
            timeToDashEnabled += Time.deltaTime;
            if (timeToDashEnabled >= 1.7272f)
            {
                dashEnabled = true;
                timeToDashEnabled = 0f;
            }
        }

        // x and y hold the last seen target position; a drop in x means a step left, which flips
        // the sprite.
        if (x > movePoint.position.x)
        {
            sr.flipX = true;
            x = movePoint.position.x;
        }
        else if (x < movePoint.position.x)
        {
            sr.flipX = false;
            x = movePoint.position.x;
        }

        if (y > movePoint.position.y)
        {
            y = movePoint.position.y;
        }
        else if (y < movePoint.position.y)
        {
            y = movePoint.position.y;
        }

        // Which timer is checked depends on rit.hit: 1 checks timerForBumbo and 0 checks
        // timerForCaixa, and any other value closes the window. Example: a crotchet of 0.5 s gives
        // a window of 0.09 s.
        if ((rit.hit == 1f && rit.timerForBumbo <= rit.crotchet * 0.18f) || (rit.hit == 0f && rit.timerForCaixa <= rit.crotchet * 0.18f))
        {
            podeMover = true;
            // moveu is set by Move and cleared only when the window closes, which limits each
            // window to one step.
            if (moveu == true)
            {
                podeMover = false;
            }
        }
        else
        {
            podeMover = false;
            moveu = false;
        }
    }

    void Move()
    {
        transform.position = Vector3.MoveTowards(transform.position, movePoint.position, moveSpeed * Time.deltaTime);

        // New input is read only once the player is within 0.05 of the target, so input during a
        // glide is ignored.
        if (Vector3.Distance(transform.position, movePoint.position) <= 0.05f)
        {
            // The axis must read exactly ±1. Horizontal is checked first, so diagonal input steps
            // horizontally.
            if (Mathf.Abs(Input.GetAxisRaw("Horizontal")) == 1f && isMoving == false && podeMover == true)
            {
                // Probes a 0.2-radius circle at the destination cell, and any overlap on
                // whatStopsMovement cancels the step.
                if (!Physics2D.OverlapCircle(movePoint.position + new Vector3(Input.GetAxisRaw("Horizontal"), 0f, 0f), 0.2f, whatStopsMovement))
                {
                    isMoving = true;
                    anim.SetBool("isMoving", true);
                    movePoint.position += new Vector3(Input.GetAxisRaw("Horizontal"), 0f, 0f);
                    moveu = true;
                }
            }
            else if (Mathf.Abs(Input.GetAxisRaw("Vertical")) == 1f && isMoving == false && podeMover == true)
            {
                if (!Physics2D.OverlapCircle(movePoint.position + new Vector3(0f, Input.GetAxisRaw("Vertical"), 0f), 0.2f, whatStopsMovement))
                {
                    isMoving = true;
                    anim.SetBool("isMoving", true);
                    movePoint.position += new Vector3(0f, Input.GetAxisRaw("Vertical"), 0f);
                    moveu = true;
                }
            }
            else
            {
                anim.SetBool("isMoving", false);
                isMoving = false;
            }
        }
    }

    void Dash()
    {
        // GetKeyDown is true only on the frame the key is pressed, so holding Space starts a
        // single dash.
        if (Input.GetKeyDown(KeyCode.Space) && dashEnabled == true && podeDarDash == true)
        {
            dash = true;
            // With the collider off, trigger contacts on it stop for the 1 s of the dash.
            colliderPlayer.enabled = false;
            effectDash.Play();
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // Draws the same probe circles that Move tests for the current input.
        Gizmos.DrawWireSphere(movePoint.position + new Vector3(Input.GetAxisRaw("Horizontal"), 0f, 0f), 0.2f);
        Gizmos.DrawWireSphere(movePoint.position + new Vector3(0f, Input.GetAxisRaw("Vertical"), 0f), 0.2f);
    }
}
