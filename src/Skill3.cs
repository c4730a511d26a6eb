/*
 * Drops a rock at a random spawn point while the static casting3 is set, then blocks further drops
 * through the static caiu for one crotchet of Ritmo.
 */
using UnityEngine;

public class Skill3 : MonoBehaviour
{
    public static bool casting3;
    [SerializeField] private GameObject pedra;
    [SerializeField] private Transform[] pontoDeSpawnPedra;
    public static bool caiu;
    public float temp;
    private Ritmo rhy;

    private void Start()
    {
        casting3 = false;
        rhy = FindAnyObjectByType<Ritmo>();
        caiu = false;
        temp = 0f;
    }

    private void Update()
    {
        CastingSkill3();
        if(caiu) 
        {
            temp += Time.deltaTime;
            if(temp >= rhy.crotchet)
            {
                caiu = false;
                temp = 0f;
            }
        }
    }

    private void CastingSkill3()
    {
        if(casting3 && !caiu)
        {
            // The integer overload of Random.Range excludes its upper bound, so num runs from 0 to
            // Length minus 1.
            int num = Random.Range(0, pontoDeSpawnPedra.Length);
            Instantiate(pedra, pontoDeSpawnPedra[num].position, Quaternion.Euler(0f, 0f, 0f));
            caiu = true;
        }
    }
}
