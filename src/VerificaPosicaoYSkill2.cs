/*
 * Tracks which of ten tagged trigger regions, y1 to y10, this object's 2D collider overlaps, with
 * one public bool per region set on trigger enter and cleared on trigger exit.
 */
using UnityEngine;

public class VerificaPosicaoYSkill2 : MonoBehaviour
{
    public bool y1,
                y2,
                y3,
                y4,
                y5,
                y6,
                y7,
                y8,
                y9,
                y10;

    private void Start()
    {
        
    }

    private void Update()
    {

    }

    /// <summary>
    /// Only one flag changes per call, the one for the tag the other object carries; tags outside
    /// y1 to y10 are ignored, and overlapping regions can leave several flags true.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        //Eixo Y
        if (other.gameObject.CompareTag("y1") )
            y1 = true;
        else if (other.gameObject.CompareTag("y2"))
            y2 = true;
        else if (other.gameObject.CompareTag("y3"))
            y3 = true;
        else if (other.gameObject.CompareTag("y4"))
            y4 = true;
        else if (other.gameObject.CompareTag("y5"))
            y5 = true;
        else if (other.gameObject.CompareTag("y6"))
            y6 = true;
        else if (other.gameObject.CompareTag("y7"))
            y7 = true;
        else if (other.gameObject.CompareTag("y8"))
            y8 = true;
        else if (other.gameObject.CompareTag("y9"))
            y9 = true;
        else if (other.gameObject.CompareTag("y10"))
            y10 = true;

    }

            private void OnTriggerExit2D(Collider2D other)
    {
        // Exits are handled per tag just like enters, so leaving one region keeps the flags of any
        // other regions still overlapped.
        if (other.gameObject.CompareTag("y1"))
            y1 = false;
        else if (other.gameObject.CompareTag("y2"))
            y2 = false;
        else if (other.gameObject.CompareTag("y3"))
            y3 = false;
        else if (other.gameObject.CompareTag("y4"))
            y4 = false;
        else if (other.gameObject.CompareTag("y5"))
            y5 = false;
        else if (other.gameObject.CompareTag("y6"))
            y6 = false;
        else if (other.gameObject.CompareTag("y7"))
            y7 = false;
        else if (other.gameObject.CompareTag("y8"))
            y8 = false;
        else if (other.gameObject.CompareTag("y9"))
            y9 = false;
        else if (other.gameObject.CompareTag("y10"))
            y10 = false;

    }


}
