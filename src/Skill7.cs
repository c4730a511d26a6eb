/*
 * Runs a rotating super laser while the static ativarSkill7 flag is set: the object turns about
 * the negative Z axis at 16 degrees per second for 10 seconds (160 degrees), holds still until 13
 * seconds, then hides the laser, snaps to 90 degrees about Z, restores the speed and clears the
 * flag.
 */
using UnityEngine;

public class Skill7 : MonoBehaviour
{
    [SerializeField]
    private float timer;

    private bool start;

    private float velocidadeDeRotacao;

    public static bool ativarSkill7;

    public GameObject superLaser;

    private void Start()
    {
        timer = 0;

        start = true;

        velocidadeDeRotacao = 16;

        ativarSkill7 = false;
    }

    private void Update()
    {
        if (ativarSkill7 == true)
        {
            start = true;

            superLaser.SetActive(true);

            transform.Rotate(Vector3.back * velocidadeDeRotacao * Time.deltaTime);

            if (start == true)
            {
                timer += Time.deltaTime;

                if (timer >= 10)
                    velocidadeDeRotacao = 0;

                if (timer >= 13)
                {
                    start = false;
                    timer = 0;
                    superLaser.SetActive(false);
                    transform.rotation = Quaternion.Euler(0, 0, 90);
                    velocidadeDeRotacao = 16;
                    ativarSkill7 = false;
                }
            }
        }
    }
}
