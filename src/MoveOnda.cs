/*
 * Slides the object down along its local axis at velocidadeDoObjeto units per second. It
 * deactivates the object on contact with a Player-tagged collider.
 */
using UnityEngine;

public class MoveOnda : MonoBehaviour
{
    [SerializeField] private float velocidadeDoObjeto;

    void Start()
    {
        
    }

    void Update()
    {
        transform.Translate(Vector3.down * velocidadeDoObjeto * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Logs for every trigger contact before filtering by tag.
        Debug.Log("Destruiu");
        if(other.gameObject.CompareTag("Player"))
        {
            gameObject.SetActive(false);
        }
    }
}
