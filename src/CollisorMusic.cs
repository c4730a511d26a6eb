/*
 * Player trigger that, once entered, activates a follow-up collider object and destroys itself;
 * newCollisor starts inactive and leaving resets the state.
 */
using UnityEngine;

public class CollisorMusic : MonoBehaviour
{
    [SerializeField] private bool dentro, iniciou;
    [SerializeField] private GameObject efeitoSonoroEntrada;
    [SerializeField] private float tempo;
    [SerializeField] private GameObject newCollisor;

    private void Start()
    {
        iniciou = false;
        dentro = false;
        newCollisor.SetActive(false);
    }

    private void Update()
    {
        if(dentro)
        {
            newCollisor.SetActive(true);
            tempo += Time.deltaTime;
            // Destroy takes effect at the end of the frame, so this block runs only once and the
            // tempo increment goes with the component.
            Destroy(gameObject);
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
            tempo = 0;
        }
    }
}
