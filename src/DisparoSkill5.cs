/*
 * Moves the object down along its local axis at velocidadeDoObjeto units per second. It
 * deactivates the object when it touches a Player-tagged collider.
 */
using UnityEngine;

public class DisparoSkill5 : MonoBehaviour
{
    [SerializeField] private float velocidadeDoObjeto;
    
    
    void Start()
    {
        
    }

    void Update()
    {
        Move();
    }

    void Move()
    {
        transform.Translate(Vector3.down * velocidadeDoObjeto * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Logs on every trigger contact, before the tag check.
        Debug.Log("Destruiu");
        if (other.gameObject.CompareTag("Player"))
        {
            gameObject.SetActive(false);
        }
    }
}
