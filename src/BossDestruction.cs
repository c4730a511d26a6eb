/*
 * Turns on a final light object and destroys its own GameObject once acabou becomes true, which
 * BossController sets at beat 318.
 */
using UnityEngine;

public class BossDestruction : MonoBehaviour
{
    public GameObject lightFinaly;
    public bool acabou;

    private void Start()
    {
        lightFinaly.SetActive(false);
        acabou = false;
    }

    private void Update()
    {
        if(acabou)
        {
            BossEnd();
        }
    }

    public void BossEnd()
    {
        lightFinaly.SetActive(true);
        Destroy(gameObject);
    }
}
