/*
 * Component whose Start and Update methods are both empty.
 */
using UnityEngine;

public class AlertaDeSkills : MonoBehaviour
{
    private void Start()
    {
        
    }

    private void Update()
    {
        
    }
}
