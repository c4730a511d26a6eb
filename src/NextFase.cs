/*
 * Loads the scene whose name is passed, replacing the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextFase : MonoBehaviour
{
    public void ProximaFase(string name)
    {
        SceneManager.LoadScene(name);
    }
}
