/*
 * Plays two audio tracks together, scales three objects from two spectrum bins of one track each
 * frame, and counts beats on the audio DSP clock. Start turns bpm into crotchet, the seconds per
 * beat that the skill scripts read for their cooldowns. Update compares the DSP sample position
 * with nextTick and, once per beat, raises beatCount, the boss counter and the alternating hit
 * value.
 */
using UnityEngine;

public class Ritmo : MonoBehaviour
{
    public int FrequenciaBateriaY = 8;
    public int FrequenciaBateriaX = 5;
    public float BateriaYDensidadeDaCurva = 2;
    public float BateriaXDensidadeDaCurva = -3;
    private float lowRangeOfBPM = 60;
    private float highRangeOfBPM = 240;
    /// <summary>
    /// Sample position of the next beat on the DSP clock, in the same units as dspTime times
    /// sampleRate.
    /// </summary>
    private double nextTick;
    [SerializeField] double sampleRate;

    public string tagName;

    public float ScalaDaFrequencia1;
    public float ScalaDaFrequencia2;

    public AudioSource BateriaAudio;
    public AudioSource SemBateriaAudio;
    public GameObject GeladeiraAudioTreme;
    public GameObject GeladeiraAudioTrem;
    public GameObject GeladeiraAudioTre;

    private GameObject[] soundObject;


    public float bpm;
    
    public float crotchet;

    public float hit;

    public float timerForBumbo;
    public float timerForCaixa;

    public int beatCount;

    public float timerMusicCount;

    public int seconds;

    private BossController boss;


    void Awake()
    {
        BateriaAudio.Play();
        SemBateriaAudio.Play();
    }

    void Start()
    {
        boss = FindAnyObjectByType<BossController>();
       
        soundObject = GameObject.FindGameObjectsWithTag(tagName);

        double startTick = AudioSettings.dspTime;

        sampleRate = AudioSettings.outputSampleRate;

        nextTick = startTick * sampleRate;

        // bpm is clamped to 60..240, so crotchet lies between 0.25 and 1 second; 120 bpm gives
        // 0.5.
        bpm = Mathf.Clamp(bpm, lowRangeOfBPM, highRangeOfBPM);

        crotchet = 60.0f / bpm;

        timerForBumbo = 0;

        timerForCaixa = 0;
    }

    void Update()
    {
        float[] spectrum1 = BateriaAudio.GetSpectrumData(1024, 1, FFTWindow.BlackmanHarris);

        // The bins are indexes into the 1024-value spectrum; a negative density shrinks the axis,
        // e.g. spectrum 0.1 with -3 gives a scale of 0.7.
        ScalaDaFrequencia1 = 1 + (spectrum1[FrequenciaBateriaX] * BateriaXDensidadeDaCurva);

        ScalaDaFrequencia2 = 1 + (spectrum1[FrequenciaBateriaY] * BateriaYDensidadeDaCurva);

        GeladeiraAudioTreme.transform.localScale = new Vector3(ScalaDaFrequencia1, ScalaDaFrequencia2, 1);

        GeladeiraAudioTrem.transform.localScale = new Vector3(ScalaDaFrequencia1, ScalaDaFrequencia2, 1);

        GeladeiraAudioTre.transform.localScale = new Vector3(ScalaDaFrequencia1, ScalaDaFrequencia2, 1);

        double actualTick = AudioSettings.dspTime * sampleRate; 

        timerMusicCount += Time.deltaTime;
        seconds = (int)(timerMusicCount % 60);


        if (actualTick >= nextTick) 
        {

            hit += 1;
            beatCount += 1;
            boss.countBeatParaAtivar++;
            
            // Advances one beat in samples, e.g. 48000 * 0.5 = 24000; only one beat is counted per
            // frame, so a frame spanning several beats leaves nextTick behind until later frames
            // catch up.
            nextTick += (sampleRate * crotchet);
            Debug.Log(crotchet);
            // Starting from 0, hit becomes 1 on odd beats and returns to 0 on even beats, so the
            // two timers below take turns.
            if (hit >= 2)
            {

                hit = 0;

            }
        }

        if (hit == 1)
        {
            timerForBumbo += Time.deltaTime;
            timerForCaixa = 0;
        }
        if (hit == 0)
        {
            timerForCaixa += Time.deltaTime;
            timerForBumbo = 0;
        }
    }
}
