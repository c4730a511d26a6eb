/*
 * Destroys its GameObject tempoDeVida seconds after it starts.
 */
using UnityEngine;

public class DestruirComOTempo : MonoBehaviour
{
    [SerializeField] private float tempoDeVida;

    void Start()
    {
        Destroy(gameObject, tempoDeVida);
    }

    void Update()
    {
        
    }
}
