/*
 * Tracks which of seventeen tagged trigger regions, x1 to x17, this object's 2D collider currently
 * overlaps, keeping one public bool per region. Entering a region's trigger sets its flag and
 * leaving clears it. Skill6 reads the flags to pick a spawn lane and clears a flag itself after
 * spawning there, so a flag can be false while the overlap still lasts.
 */
using UnityEngine;

public class VerificaPosicaoXSkill2 : MonoBehaviour
{
    /// <summary>
    /// Several flags can be true at once when regions overlap; Skill6 reads them lowest number
    /// first.
    /// </summary>
    public bool x1,
                x2,
                x3,
                x4,
                x5,
                x6,
                x7,
                x8,
                x9,
                x10,
                x11,
                x12,
                x13,
                x14,
                x15,
                x16,
                x17;
    private void Start()
    {
        
    }

    private void Update()
    {

    }

    /// <summary>
    /// Unity calls this when a trigger overlap starts, which needs a Rigidbody2D on at least one of
    /// the two objects; the else-if chain stops at the first match, and since a GameObject has one
    /// tag, only one flag changes per call.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        //Eixo X
        if (other.gameObject.CompareTag("x1") )
            x1 = true;
        else if (other.gameObject.CompareTag("x2"))
            x2 = true;
        else if (other.gameObject.CompareTag("x3"))
            x3 = true;
        else if (other.gameObject.CompareTag("x4"))
            x4 = true;
        else if (other.gameObject.CompareTag("x5"))
            x5 = true;
        else if (other.gameObject.CompareTag("x6"))
            x6 = true;
        else if (other.gameObject.CompareTag("x7"))
            x7 = true;
        else if (other.gameObject.CompareTag("x8"))
            x8 = true;
        else if (other.gameObject.CompareTag("x9"))
            x9 = true;
        else if (other.gameObject.CompareTag("x10"))
            x10 = true;
        else if (other.gameObject.CompareTag("x11"))
            x11 = true;
        else if (other.gameObject.CompareTag("x12"))
            x12 = true;
        else if (other.gameObject.CompareTag("x13"))
            x13 = true;
        else if (other.gameObject.CompareTag("x14"))
            x14 = true;
        else if (other.gameObject.CompareTag("x15"))
            x15 = true;
        else if (other.gameObject.CompareTag("x16"))
            x16 = true;
        else if (other.gameObject.CompareTag("x17"))
            x17 = true;
    }

            private void OnTriggerExit2D(Collider2D other)
    {

        // Mirrors the enter chain: the flag of the tag being left is cleared, and a tag outside x1
        // to x17 changes nothing.
        if (other.gameObject.CompareTag("x1"))
            x1 = false;
        else if (other.gameObject.CompareTag("x2"))
            x2 = false;
        else if (other.gameObject.CompareTag("x3"))
            x3 = false;
        else if (other.gameObject.CompareTag("x4"))
            x4 = false;
        else if (other.gameObject.CompareTag("x5"))
            x5 = false;
        else if (other.gameObject.CompareTag("x6"))
            x6 = false;
        else if (other.gameObject.CompareTag("x7"))
            x7 = false;
        else if (other.gameObject.CompareTag("x8"))
            x8 = false;
        else if (other.gameObject.CompareTag("x9"))
            x9 = false;
        else if (other.gameObject.CompareTag("x10"))
            x10 = false;
        else if (other.gameObject.CompareTag("x11"))
            x11 = false;
        else if (other.gameObject.CompareTag("x12"))
            x12 = false;
        else if (other.gameObject.CompareTag("x13"))
            x13 = false;
        else if (other.gameObject.CompareTag("x14"))
            x14 = false;
        else if (other.gameObject.CompareTag("x15"))
            x15 = false;
        else if (other.gameObject.CompareTag("x16"))
            x16 = false;
        else if (other.gameObject.CompareTag("x17"))
            x17 = false;

    }
}
