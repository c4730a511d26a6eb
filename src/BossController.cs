/*
 * Schedules the boss fight against Ritmo's beat counter. Each frame, AtivarSkills compares
 * ritm.beatCount with a fixed list of beats. While Ritmo's bumbo or caixa timer is above zero, it
 * raises the start flag of the matching skill: the instance flag on Skill0, static flags on the
 * Skill1 to Skill7 classes, and acabou on BossDestruction to end the fight. The skill scripts
 * consume those flags. The two pulse attacks are handled here instead: Pulso1 and Pulso2 show each
 * pulse's sprite and animation for 1.5 seconds and drive Skill1's starter flags.
 */
using UnityEngine;

public class BossController : MonoBehaviour
{
    /// <summary>
    /// Countdown for pulse one's visible cast; reset to 1.5 seconds in Start and after each pulse.
    /// </summary>
    [SerializeField] private float timerCastingPulso1;
    [SerializeField] private float timerCastingPulso2;
    /// <summary>
    /// True while pulse one's sprite and animation are showing; Pulso1 only counts down while it is
    /// set.
    /// </summary>
    [SerializeField] private bool pulso1;
    [SerializeField] private SpriteRenderer srPulso1;
    [SerializeField] private Animator animPulso1;
    /// <summary>
    /// Handoff flag: set when pulse one ends, it makes Pulso2 start pulse two, and it stays true
    /// until pulse two's timer runs out.
    /// </summary>
    [SerializeField] private bool ativarPulso2;
    [SerializeField] private bool pulso2;
    [SerializeField] private SpriteRenderer srPulso2;
    [SerializeField] private Animator animPulso2;
    
    //Skills das Pedras
    private Skill0 skillPadrao;

    //Skills de Pulsos
    private Skill1 starter1, starter2;

    //Skills de Ataques que seguem os eixos
    private Skill2 casting2;

    //Skill que cai pedras
    private Skill3 casting3;

    //Ataques que seguem o player
    private Skill4 casting4;
    private Skill5 casting5, casting51;

    //Skills Ventinho
    private Skill6 starter;

    //Zoada
    private Skill7 ativouSkill7;

    //Referências para variáveis.
    private Skill5 skill5;
    /// <summary>
    /// Receives acabou at beat 318, which makes BossDestruction destroy its object.
    /// </summary>
    private BossDestruction bossEnd;
    /// <summary>
    /// Source of beatCount and of the bumbo/caixa timers that gate every trigger in AtivarSkills.
    /// </summary>
    private Ritmo ritm;

    //Váriáveis Inteiras
    public int beatParaAtivar;
    /// <summary>
    /// Reset to 0 whenever the Skill0 trigger fires; Update compares it with 12.
    /// </summary>
    public int countBeatParaAtivar;

    /// <summary>
    /// The FindObjectOfType lookups expect a Ritmo, Skill0, Skill5 and BossDestruction in the
    /// scene; if one is missing, later member accesses on it throw.
    /// </summary>
    private void Start()
    {
        beatParaAtivar = 12;
        countBeatParaAtivar = 0;
        ritm = FindObjectOfType<Ritmo>();
        skillPadrao = FindObjectOfType<Skill0>();
        skill5 = FindObjectOfType<Skill5>();
        bossEnd = FindObjectOfType<BossDestruction>();
        pulso1 = false;
        timerCastingPulso1 = 1.5f;
        // Both pulses begin hidden, with the animator's ativar parameter off.
        srPulso1.enabled = false;
        animPulso1.SetBool("ativar", false);
        ativarPulso2 = false;
        pulso2 = false;
        timerCastingPulso2 = 1.5f;
        srPulso2.enabled = false;
        animPulso2.SetBool("ativar", false);
    }

    private void Update()
    {
        // AtivarSkills runs first, so a pulse cast on this frame already counts down in Pulso1.
        // Pulso1 then runs before Pulso2, so the handoff flag it sets starts pulse two on the same
        // frame.
        AtivarSkills();
        Pulso1();
        Pulso2();
        // Each frame in which countBeatParaAtivar equals 12 pushes beatParaAtivar 12 beats later,
        // for example from 12 to 24; this class itself only ever assigns 0 to the counter.
        if(countBeatParaAtivar == 12)
        {
            beatParaAtivar += 12;
        }
    }

    /// <summary>
    /// Starts pulse one's visual without touching the timer, so repeated calls during one beat
    /// window keep the countdown running instead of restarting it.
    /// </summary>
    private void CastingSkill1()
    {
        pulso1 = true;
        srPulso1.enabled = true;
        animPulso1.SetBool("ativar", true);
    }

    /// <summary>
    /// Called every frame while ativarPulso2 is set; repeating it only re-applies the same visible
    /// state.
    /// </summary>
    private void CastingPulso2()
    {
        pulso2 = true;
        srPulso2.enabled = true;
        animPulso2.SetBool("ativar", true);
    }

    private void Pulso1()
    {
        if(pulso1)
        {
            // Example: at 60 frames per second deltaTime is about 0.0167, so the 1.5-second
            // countdown takes roughly 90 frames.
            timerCastingPulso1 -= Time.deltaTime;
            if(timerCastingPulso1 <= 0)
            {
                srPulso1.enabled = false;
                animPulso1.SetBool("ativar", false);
                timerCastingPulso1 = 1.5f;
                pulso1 = false;
                // Clearing starter1 makes Skill1 disable pulse one's colliders on its next Update.
                Skill1.starter1 = false;
                // Hands off to pulse two, which Pulso2 starts during this same Update.
                ativarPulso2 = true;
            }
        }
    }

    private void Pulso2()
    {
        if(ativarPulso2)
        {
            CastingPulso2();
            // Keeps Skill1's pulse-two collider timer running from the moment of the handoff.
            Skill1.starter2 = true;
        }
        if(pulso2)
        {
            timerCastingPulso2 -= Time.deltaTime;
            if(timerCastingPulso2 <= 0)
            {
                srPulso2.enabled = false;
                animPulso2.SetBool("ativar", false);
                timerCastingPulso2 = 1.5f;
                pulso2 = false;
                // Clearing both flags ends the chain; pulse two will not start again until pulse
                // one finishes again.
                Skill1.starter2 = false;
                ativarPulso2 = false;
            }
        }
    }

    //Ativa as skills no momento em que for preciso
    private void AtivarSkills()
    {
        // Every check below is a separate if. Several skills can therefore fire on the same beat,
        // for example at 73, 152, 275, 305 and 318. Each check also repeats on every frame while
        // its beat and the bumbo/caixa window both hold, so the receiving scripts see the flag
        // raised repeatedly.
        if(ritm.beatCount == beatParaAtivar)
        {
            // Either drum timer being open is enough; with both at zero the beat passes without
            // triggering.
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                countBeatParaAtivar = 0;
                skillPadrao.ativar = true;
            }
        }
        // Fixed extra Skill0 triggers at beats 294, 306 and 318, independent of beatParaAtivar.
        if(ritm.beatCount == 294)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                skillPadrao.ativar = true;
            }
        }
        if(ritm.beatCount == 306)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                skillPadrao.ativar = true;
            }
        }

        if(ritm.beatCount == 318)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                skillPadrao.ativar = true;
            }
        }

        // Pulse attack: pulse one, then pulse two when Pulso1 hands off.
        if(ritm.beatCount == 28)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                // The visual and Skill1's collider flag are set together, so Skill1's one-second
                // collider delay counts from the same frame as the 1.5-second visual.
                CastingSkill1();
                Skill1.starter1 = true;
            }
        }

        // Skill2 clears casting2 after one check, so each frame in the window requests a fresh
        // axis attack; Skill2's own axis locks stop duplicates.
        if(ritm.beatCount == 41)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill2.casting2 = true;
            }
        }
        if(ritm.beatCount == 46)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill2.casting2 = true;
            }
        }
        if(ritm.beatCount == 56)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill2.casting2 = true;
            }
        }
        if(ritm.beatCount == 61)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill2.casting2 = true;
            }
        }
        if(ritm.beatCount == 265)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill2.casting2 = true;
            }
        }
        if(ritm.beatCount == 275)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill2.casting2 = true;
            }
        }
        if(ritm.beatCount == 285)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill2.casting2 = true;
            }
        }
        if(ritm.beatCount == 295)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill2.casting2 = true;
            }
        }
        if(ritm.beatCount == 305)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill2.casting2 = true;
            }
        }

        if(ritm.beatCount == 71)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill3.casting3 = true;
                // A request made while caiu is set, within one crotchet after the last rock, is
                // withdrawn instead of being left pending for Skill3.
                if(Skill3.caiu == true) 
                {
                    Skill3.casting3 = false;
                }
            }
        }
        if(ritm.beatCount == 72)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill3.casting3 = true;
                if(Skill3.caiu == true) 
                {
                    Skill3.casting3 = false;
                }
            }
        }
        if(ritm.beatCount == 73)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill3.casting3 = true;
                if(Skill3.caiu == true) 
                {
                    Skill3.casting3 = false;
                }
            }
        }

        if(ritm.beatCount == 106)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill3.casting3 = true;
                if(Skill3.caiu == true) 
                {
                    Skill3.casting3 = false;
                }
            }
        }
        if(ritm.beatCount == 107)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill3.casting3 = true;
                if(Skill3.caiu == true) 
                {
                    Skill3.casting3 = false;
                }
            }
        }
        if(ritm.beatCount == 108)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill3.casting3 = true;
                if(Skill3.caiu == true) 
                {
                    Skill3.casting3 = false;
                }
            }
        }
        if(ritm.beatCount == 109)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill3.casting3 = true;
                if(Skill3.caiu == true) 
                {
                    Skill3.casting3 = false;
                }
            }
        }
        if(ritm.beatCount == 110)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill3.casting3 = true;
                if(Skill3.caiu == true) 
                {
                    Skill3.casting3 = false;
                }
            }
        }

        // Skill4 fires at beats 152, 216, 224 and 261; beat 152 also starts Skill6 further down.
        if(ritm.beatCount == 152)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill4.casting4 = true;
            }
        }
        if(ritm.beatCount == 216)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill4.casting4 = true;
            }
        }
        if(ritm.beatCount == 224)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill4.casting4 = true;
            }
        }
        if(ritm.beatCount == 261)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill4.casting4 = true;
            }
        }

        // Beat 50 raises casting5; the later beats raise the separate casting51 flag.
        if(ritm.beatCount == 50)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill5.casting5 = true;
            }
        }
        if(ritm.beatCount == 65)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill5.casting51 = true;
            }
        }
        if(ritm.beatCount == 138)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill5.casting51 = true;
            }
        }
        if(ritm.beatCount == 153)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill5.casting51 = true;
            }
        }

        // Skill6.starter is raised in two clusters of beats, 111 to 168 and 275 to 322.
        if(ritm.beatCount == 111)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill6.starter = true;
            }
        }
        if(ritm.beatCount == 139)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill6.starter = true;
            }
        }
        if(ritm.beatCount == 146)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill6.starter = true;
            }
        }
        if(ritm.beatCount == 152)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill6.starter = true;
            }
        }
        if(ritm.beatCount == 166)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill6.starter = true;
            }
        }
        if(ritm.beatCount == 168)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill6.starter = true;
            }
        }

        if(ritm.beatCount == 275)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill6.starter = true;
            }
        }
        if(ritm.beatCount == 282)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill6.starter = true;
            }
        }
        if(ritm.beatCount == 289)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill6.starter = true;
            }
        }
        if(ritm.beatCount == 296)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill6.starter = true;
            }
        }
        if(ritm.beatCount == 301)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill6.starter = true;
            }
        }
        if(ritm.beatCount == 308)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill6.starter = true;
            }
        }
        if(ritm.beatCount == 315)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill6.starter = true;
            }
        }
        if(ritm.beatCount == 322)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill6.starter = true;
            }
        }

        // Beat 73 also triggers the last Skill3 rock of the first drop group above.
        if(ritm.beatCount == 73)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill7.ativarSkill7 = true;
            }
        }
        if(ritm.beatCount == 305)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                Skill7.ativarSkill7 = true;
            }
        }

        // Beat 318 also raised Skill0 above; on this frame acabou is set, and BossDestruction acts
        // on it in its own Update.
        if(ritm.beatCount == 318)
        {
            if(ritm.timerForBumbo > 0f || ritm.timerForCaixa > 0f)
            {
                bossEnd.acabou = true;
            }
        }
    }
}
