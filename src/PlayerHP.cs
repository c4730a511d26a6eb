/*
 * Tracks three hit points and mirrors them onto the hp1–hp3 icons every frame. An Enemy-tagged
 * trigger costs one point and starts a 3 s damage state. During that state PlayerController's
 * shared collider is off and the animator's "dano" is set. At zero it shows the game-over object
 * and destroys this object and the collider object.
 */
using UnityEngine;

public class PlayerHP : MonoBehaviour
{
    [SerializeField] private float hp, newHp;
    [SerializeField] private GameObject hp1, hp2, hp3, gameOver, collider;
    PlayerController colliderPlayer;
    [SerializeField] private float timerColliderPlayer;
    [SerializeField] private bool dano;
    [SerializeField] Animator animP;

    void Start()
    {
        animP = GetComponent<Animator>();

        hp = 3;

        hp1.SetActive(true);
        hp2.SetActive(true);
        hp3.SetActive(true);
        
        timerColliderPlayer = 0;
    }

    void Update()
    {
        // The icons are rewritten every frame from hp, so any change to hp shows on the next
        // frame.
        if (hp == 3)
        {
            hp1.SetActive(true);
            hp2.SetActive(true);
            hp3.SetActive(true);
        }
        else if (hp == 2)
        {
            hp1.SetActive(true);
            hp2.SetActive(true);
            hp3.SetActive(false);
        }
        else if (hp == 1)
        {
            hp1.SetActive(true);
            hp2.SetActive(false);
            hp3.SetActive(false);
        }
        else if (hp == 0)
        {
            hp1.SetActive(false);
            hp2.SetActive(false);
            hp3.SetActive(false);
            gameOver.SetActive(true);
            // Destroying this object ends its Update. Game over is only shown here, when hp is
            // exactly 0.
            Destroy(gameObject);
            Destroy(collider.gameObject);
        }
        else
        {
            // Reached for any hp value outside 0–3.
            Debug.Log("Error");
        }

        if (dano == true)
        {
            animP.SetBool("dano", true);
            timerColliderPlayer += Time.deltaTime;
            // Damage state example: 60 frames at about 0.05 s each reach 3 s, then the collider
            // comes back and the flag clears.
            if (timerColliderPlayer >= 3f)
            {
                PlayerController.colliderPlayer.enabled = true;
                animP.SetBool("dano", false);
                timerColliderPlayer = 0f;
                dano = false;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("Enemy"))
        {
            // Turns off the collider that PlayerController registered until the 3 s timer in
            // Update restores it.
            PlayerController.colliderPlayer.enabled = false;
            hp--;
            newHp = hp;
            dano = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {

        }
    }
}
