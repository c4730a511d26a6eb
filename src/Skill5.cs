/*
 * Fires two independent volleys of nine disparo copies each, driven by the static flags casting5
 * and casting51 that other code raises. Each volley has its own ativou flag and temp timer; while
 * a volley is active its request flag is cleared every frame, so requests made during the cooldown
 * are dropped. The cooldown ends after four Ritmo beats, 2 s at 120 bpm.
 */
using UnityEngine;

public class Skill5 : MonoBehaviour
{
    public static bool casting5;
    public static bool casting51;

    [SerializeField]
    private GameObject disparo;
    
    [SerializeField]
    private Transform pontoDeDisparo1,
                      pontoDeDisparo11,

                      pontoDeDisparo2,
                      pontoDeDisparo21,

                      pontoDeDisparo3,
                      pontoDeDisparo31,

                      pontoDeDisparo4,
                      pontoDeDisparo41,

                      pontoDeDisparo5,
                      pontoDeDisparo51,

                      pontoDeDisparo6,
                      pontoDeDisparo61,

                      pontoDeDisparo7,
                      pontoDeDisparo71,

                      pontoDeDisparo8,
                      pontoDeDisparo81,

                      pontoDeDisparo9,
                      pontoDeDisparo91;

   /// <summary>
   /// True while the first (ativou) or second (ativou1) volley is cooling down.
   /// </summary>
   public bool ativou,
                      ativou1;

    private Ritmo rhytm;

    /// <summary>
    /// Seconds elapsed in each volley's cooldown, reset to 0 once it reaches 4 * crotchet.
    /// </summary>
    public float temp,
                 temp1;

    private void Start()
    {
        rhytm = FindAnyObjectByType<Ritmo>();
        temp = 0;
        temp1 = 0;
        casting5 = false;
        casting51 = false;
        ativou = false;
        ativou1 = false;
    }
    private void Update()
    {
        // Spawning runs before the cooldown checks, so on the frame a volley fires its request
        // flag is already cleared below.
        CastingSkill5();

        if (ativou == true)
        {
            casting5 = false;
            temp += Time.deltaTime;

            // Four beats: at 90 bpm crotchet is about 0.667 s, so roughly 2.67 s.
            if (temp >= (4 * rhytm.crotchet))
            {
                ativou = false;
                temp = 0;
            }
        }

        if (ativou1 == true)
        {
            casting51 = false;
            temp1 += Time.deltaTime;

            if (temp1 >= 4 * rhytm.crotchet)
            {
                ativou1 = false;
                temp1 = 0;
            }
        }
    }

    private void CastingSkill5()
    {
        // The first volley uses the nine points without the trailing 1; all nine spawn with
        // identity rotation at the points' world positions.
        if (casting5 == true && ativou == false)
        {
            ativou = true;
            Instantiate(disparo, pontoDeDisparo1.position, Quaternion.Euler(0, 0, 0));
            Instantiate(disparo, pontoDeDisparo2.position, Quaternion.Euler(0, 0, 0));
            Instantiate(disparo, pontoDeDisparo3.position, Quaternion.Euler(0, 0, 0));
            Instantiate(disparo, pontoDeDisparo4.position, Quaternion.Euler(0, 0, 0));
            Instantiate(disparo, pontoDeDisparo5.position, Quaternion.Euler(0, 0, 0));
            Instantiate(disparo, pontoDeDisparo6.position, Quaternion.Euler(0, 0, 0));
            Instantiate(disparo, pontoDeDisparo7.position, Quaternion.Euler(0, 0, 0));
            Instantiate(disparo, pontoDeDisparo8.position, Quaternion.Euler(0, 0, 0));
            Instantiate(disparo, pontoDeDisparo9.position, Quaternion.Euler(0, 0, 0));
        }

        // The second volley uses the nine points ending in 1 and can fire in the same frame as the
        // first, since the two checks are independent.
        if (casting51 == true && ativou1 == false)
        {
            ativou1 = true;
            Instantiate(disparo, pontoDeDisparo11.position, Quaternion.Euler(0, 0, 0));
            Instantiate(disparo, pontoDeDisparo21.position, Quaternion.Euler(0, 0, 0));
            Instantiate(disparo, pontoDeDisparo31.position, Quaternion.Euler(0, 0, 0));
            Instantiate(disparo, pontoDeDisparo41.position, Quaternion.Euler(0, 0, 0));
            Instantiate(disparo, pontoDeDisparo51.position, Quaternion.Euler(0, 0, 0));
            Instantiate(disparo, pontoDeDisparo61.position, Quaternion.Euler(0, 0, 0));
            Instantiate(disparo, pontoDeDisparo71.position, Quaternion.Euler(0, 0, 0));
            Instantiate(disparo, pontoDeDisparo81.position, Quaternion.Euler(0, 0, 0));
            Instantiate(disparo, pontoDeDisparo91.position, Quaternion.Euler(0, 0, 0));
        }       
    }
}
