/*
 * Timer flag for the rock skill: once ativar is raised, Update keeps it on for two seconds, then
 * clears ativar and spawnou together so ScanSkill0 zones can spawn again.
 */
using UnityEngine;

public class Skill0 : MonoBehaviour
{
    public bool ativar;
    private float timer;
    private ScanSkill0 scan;
    private Ritmo r;
    public bool spawnou;
    
    private void Start()
    {
        scan = FindAnyObjectByType<ScanSkill0>();
        r = FindAnyObjectByType<Ritmo>();
        ativar = false;
        timer = 0f;
        spawnou = false;
    }

    private void Update()
    {
        if(ativar == true)
        {
            timer += Time.deltaTime;
            if(timer >= 2)
            {
                ativar = false;
                spawnou = false;
                timer = 0f;
            }
        }
    }
}
