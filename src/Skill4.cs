/*
 * Spawns one onda at its spawn point when the static casting4 flag is raised, then clears further
 * requests for eight beats of the Ritmo crotchet, 4 s at 120 bpm.
 */
using UnityEngine;

public class Skill4 : MonoBehaviour
{
    public static bool casting4;

    [SerializeField]
    private GameObject onda;

    [SerializeField]
    private Transform pontoDeSpawnOnda;

    [SerializeField]
    private bool ativou;

    private Ritmo rhyt;

    private float temp;

    private void Start()
    {
        rhyt = FindAnyObjectByType<Ritmo>();
        casting4 = false;
        ativou = false;
        temp = 0;
    }

    private void Update()
    {
        // Runs before the cooldown block, so a request that spawns is cleared in the same frame.
        CastingSkill4();

        if (ativou == true)
        {
            casting4 = false;
            temp += Time.deltaTime;

            if (temp >= (4 * rhyt.crotchet) * 2)
            {
                ativou = false;
                temp = 0;
            }
        }       
    }

    private void CastingSkill4()
    {
        if (casting4 == true && ativou == false)
        {
            Instantiate(onda, pontoDeSpawnOnda.position, Quaternion.Euler(0, 0, 0));

            ativou = true;
        }      
    }
}
