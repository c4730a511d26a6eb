/*
 * Trigger zone that spawns objeto at its own position while the player is inside and Skill0 is
 * active, once per Skill0 activation.
 */
using UnityEngine;

public class ScanSkill0 : MonoBehaviour
{
    public bool dentro;
    public GameObject objeto;
    public bool spawnou;
    private Skill0 skill0;

    private void Start()
    {
        skill0 = FindAnyObjectByType<Skill0>();
    }

    private void Update()
    {
        if(skill0.ativar == true && dentro == true && skill0.spawnou == false)
        {
            Instantiate(objeto, transform.position, Quaternion.Euler(0f, 0f, 0f));
            // Setting spawnou on the shared Skill0 stops every zone referencing it from spawning
            // until Skill0 clears it two seconds after activation.
            skill0.spawnou = true;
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
