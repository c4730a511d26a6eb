/*
 * Mirrors game state onto the HUD every frame. It shows the dash icon while the player's
 * dashEnabled is true and the bpm marker while rhythm.hit is 1, and it writes the beat count. It
 * hides game over at start and refreshes the FPS text once per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI : MonoBehaviour
{
    [SerializeField] private bool hit;
    [SerializeField] private GameObject bpm, dashUI, gameOver;
    Ritmo rhythm;
    PlayerController player;
    public Text bpmCount, fps;

    void Start()
    {
        rhythm = FindAnyObjectByType<Ritmo>();
        player = FindAnyObjectByType<PlayerController>();
        gameOver.SetActive(false);
        // The method is found by its string name and runs first at 0 s, then every second.
        InvokeRepeating("CalcularFPS", 0f, 1f);
    }

    void Update()
    {
        if(player.dashEnabled == true)
        {
            dashUI.SetActive(true);
        }
        else
        {
            dashUI.SetActive(false);
        }

        if (rhythm.hit == 1f)
        {
            bpm.SetActive(true);
            hit = true;
        }
        else
        {
            bpm.SetActive(false);
            hit = false;
        }

        // Concatenating with an empty string turns the beat count into text.
        bpmCount.text = rhythm.beatCount + "";
    }

    void CalcularFPS()
    {
        // Uses one frame's deltaTime as a sample. Example: 0.02 s gives "50 FPS", and "00" pads to
        // at least two digits.
        fps.text = (1f / Time.deltaTime).ToString("00 FPS");
    }
}
