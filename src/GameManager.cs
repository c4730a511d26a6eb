/*
 * Loads the scene named "Fase1" on any frame in which the C key goes down.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    private void Start()
    {
        
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.C) )
        {
            SceneManager.LoadScene("Fase1");
        }
    }
}
