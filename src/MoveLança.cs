/*
 * Slides the object right along its local axis at velocidadeDoObjeto units per second. It
 * deactivates the object when it touches a Player-tagged collider.
 */
using UnityEngine;

public class MoveLança : MonoBehaviour
{
    [SerializeField] private float velocidadeDoObjeto;
    
    void Start()
    {
        
    }

    void Update()
    {
        transform.Translate(Vector3.right * velocidadeDoObjeto * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Logs on any trigger contact, Player or not.
        Debug.Log("Destruiu");
        if (other.gameObject.CompareTag("Player"))
        {
            gameObject.SetActive(false);
        }
    }
}
