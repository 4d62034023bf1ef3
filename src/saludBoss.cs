/*
 * Tracks the boss's salud and reacts to hit triggers by tag. A "kame" hit is taken unless inmune
 * is set without vulnerable, and it also knocks the boss into machine.Avatido. "combo"/"poder"
 * triggers are light hits and "comboStrong"/"picoExplo" are strong hits; both apply knockback,
 * sounds and pain timers. Every hit ends in restarSalud, which updates healthBar.healthB and steps
 * switchActAt. switchActAt is a one-way ladder of stages keyed on salud that unlocks flight,
 * bossfly attacks and the super attack, and finally calls morir. morir plays the death launch,
 * bends Time.timeScale, then hands off to estadoJuego.estJuego for the KO and victory screens.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class saludBoss : MonoBehaviour {

    public float FX = 3;
    public float FY = 5;
    public GameObject hit;
    public GameObject superPoderExplotion;
    /// <summary>
    /// Start copies the initial value to the health bar as its maximum; the thresholds in
    /// switchActAt compare against this value.
    /// </summary>
    public float salud = 10;
    public float activarSperPower = 25;
    /// <summary>
    /// Degrees per second of z spin in muerteGiros.
    /// </summary>
    public float giros = 1800;
    public GameObject polvoStun;
    public bool pain;
    public bool inmune;
    /// <summary>
    /// Lets "kame" hits through even while inmune; light and strong hits only check inmune.
    /// </summary>
    public bool vulnerable;
    public AnimationClip normalPain, strongPain;
    Animator animator;
    private Avatido avatido;
    bool superAtackActivated;
    public AudioClip finalHit;
    public AudioClip groundHit;
    public AudioClip[] dolor;
    public AudioClip[] golpeSound;
    public AudioClip[] gPStrong;
    public AudioClip[] SpGolpeado;
    public bigPower PoderStrong;
    /// <summary>
    /// Switched off on a kame hit, a strong hit and death.
    /// </summary>
    public GameObject[] objetosDesactivar;
    public MonoBehaviour[] desactivarScriptsToDeath;
    /// <summary>
    /// Selects which facing maps to which push direction in morir.
    /// </summary>
    public int idRotationY;

    AudioSource audios;
    Rigidbody cuerpo;
    stateMachineBoss machine;
    [HideInInspector]
    public bool bigHit;
    [HideInInspector]
    public bool muerto;
    [HideInInspector]
    public bool detener;
    [HideInInspector]
    public bool detener2;
    float tiempo;
    /// <summary>
    /// x impulse for a light hit while grounded; in the air a fixed 0.06 is used instead.
    /// </summary>
    public float fuerzaImpulsoResivido = 0.4f;
    bossSpecialAtacks specialAtack;
    bossFly bossfly;
    /// <summary>
    /// Current stage, 0 to 6, read by switchActAt.
    /// </summary>
    int idActivarAtaques;
    float resta;
    /// <summary>
    /// Set by sonidoAsig or sonidoBig and added to the next restarSalud. Light hits set it before
    /// subtracting, so at idTrans 1 a light hit costs 1.1. The kame path subtracts first, so it
    /// uses the value left by the previous hit.
    /// </summary>
    float danhoExtra;
    int suma;

	void Start () {
        avatido = GetComponent<Avatido>();
        machine = GetComponent<stateMachineBoss>();
        animator = GetComponent<Animator>();
        audios = GetComponent<AudioSource>();
        cuerpo = GetComponent<Rigidbody>();
        specialAtack = GetComponent<bossSpecialAtacks>();
        bossfly = GetComponent<bossFly>();
        // Needs healthBar.healthB to exist already, since both bar values start at the initial
        // salud.
        healthBar.healthB.MaxBossSalud = salud;
        healthBar.healthB.BossSaludSum = salud;
    }

    void activarSuperAtack()
    {
        // Enters superAtack only when no other boss action is running. The call reschedules itself
        // every 13.5–33.3 s either way, so once stage 3 starts it, it keeps recurring.
        if (!avatido.enabled && !machine.superAtack.enabled && !specialAtack.enabled
            && !bossfly.specialAttacks && !bossfly.disparando)
        {
            machine.activarEstado(machine.superAtack);
        }
        Invoke("activarSuperAtack", Random.Range(13.5f, 33.3f));
    }

    public void atacar()
    {
        if (superAtackActivated && !machine.superAtack.enabled && !avatido.enabled && !specialAtack.enabled
            && !bossfly.specialAttacks && !bossfly.disparando) {
            // Warrior x minus boss x; within 3 units the call does nothing. Warrior 5 and boss 3
            // gives 2, so it returns; boss 0 gives 5, so the super attack starts.
            resta = warrior.Twarrior.gameObject.transform.position.x - this.transform.position.x;
            if (resta > -3 && resta < 3)
            {
                return;
            }
            machine.activarEstado(machine.superAtack);
        }
    }

    public void desesperationAtack()
    {
        if (superAtackActivated && !machine.superAtack.enabled && !avatido.enabled &&
            !specialAtack.enabled && !bossfly.specialAttacks && !bossfly.disparando) {
            resta = warrior.Twarrior.gameObject.transform.position.x - this.transform.position.x;
            // The opposite of atacar: it only acts when the warrior is within 3 units.
            if (resta > -3 && resta < 3)
            {
                cuerpo.velocity = cuerpo.velocity * 0;
                specialAtack.teleportFunction();
                // With the warrior's rotation y at zero, the boss lands 0.6 units to the warrior's
                // left; otherwise 0.6 to the right, at the warrior's y and z.
                if (warrior.Twarrior.transform.rotation.y == 0)
                {
                    transform.position = new Vector3(warrior.Twarrior.transform.position.x-0.6f,
                         warrior.Twarrior.transform.position.y, warrior.Twarrior.transform.position.z);
                }
                else
                {
                    transform.position = new Vector3(warrior.Twarrior.transform.position.x + 0.6f,
                             warrior.Twarrior.transform.position.y,warrior.Twarrior.transform.position.z);
                }
                specialAtack.teleportFunction();
            }
        }
        
    }

    void volar()
    {
        machine.activarEstado(machine.volar);
    }

    void sonidoAsig()
    {
        audios.clip = dolor[Random.Range(0, dolor.Length)];
        audios.Play();
        // idTrans 0 charges the bar and adds no extra damage; idTrans 1 shakes and adds 0.1. Other
        // values leave danhoExtra unchanged.
        switch (estadoJuego.estJuego.idTrans)
        {
            case 0:
                healthBar.healthB.llenarTrans();
                AudioSource.PlayClipAtPoint(golpeSound[Random.Range(0, golpeSound.Length)],transform.position, 0.5f);
                danhoExtra = 0;
                break;
            case 1:
                NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);
                estadoJuego.estJuego.strongHitSounds();
                danhoExtra = 0.1f;
                break;
        }
    }

    void sonidoAsigDeath()
    {
        audios.clip = dolor[Random.Range(0, dolor.Length)];
        audios.Play();
    }

    void sonidoAsigGround()
    {
        audios.clip = groundHit;
        audios.Play();
    }

    void sonidoBig()
    {
        // Same idTrans split as sonidoAsig, with the strong sound set.
        switch (estadoJuego.estJuego.idTrans)
        {
            case 0:
                danhoExtra = 0;
                healthBar.healthB.llenarTrans();
                AudioSource.PlayClipAtPoint(gPStrong[Random.Range(0, gPStrong.Length)], transform.position, 0.5f);
                break;
            case 1:
                estadoJuego.estJuego.bigHitSounds();
                danhoExtra = 0.1f;
                break;
        }
    }

    void OnCollisionEnter(Collision col)
    {
        // The two checks are independent, so a landing while both flags hold spawns polvoStun
        // twice.
        if (muerto && col.gameObject.tag == "suelo")
        {
            Instantiate(polvoStun, transform.position, Quaternion.identity);
            sonidoAsigGround();
        }
        if (avatido.avatido && col.gameObject.tag == "suelo")
        {
            Instantiate(polvoStun, transform.position, Quaternion.identity);
            AudioSource.PlayClipAtPoint(groundHit, transform.position,0.5f);
        }
    }

    void OnTriggerEnter(Collider colli)
    {

        if (!muerto)
        {
            // The three blocks below run in sequence on the same trigger; the kame block returns
            // early, and the other two match different tags.
            if (!inmune || vulnerable)
            {
                if (colli.tag == "kame")
                {
                    audios.clip = SpGolpeado[0];
                    audios.Play();
                    estadoJuego.estJuego.funcionPuntosCombo();
                    if (estadoJuego.estJuego.colision)
                    {
                        // 4 damage when estadoJuego.estJuego.colision is set, else 3, each plus
                        // danhoExtra.
                        restarSalud(4f);
                    }
                    else
                    {
                        restarSalud(3);
                    }
                    Instantiate(superPoderExplotion, transform.position, Quaternion.identity);
                    NotificationCenter.DefaultCenter().PostNotification(this, "destroySuperPowers");
                    // A kame hit knocks the boss out of flight, so gravity comes back on and the
                    // flying animation stops.
                    cuerpo.useGravity = true;
                    NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie", 0.6f);
                    animator.SetBool("volando", false);
                    // Zeroing x first makes the push independent of prior motion; the side follows
                    // the sign of velocidadKame.
                    cuerpo.velocity = new Vector3(cuerpo.velocity.x * 0, cuerpo.velocity.y, cuerpo.velocity.z);
                    if (estadoJuego.estJuego.velocidadKame > 0)
                    {
                        cuerpo.AddForce(new Vector3(FX, FY,Random.Range(-0.7f,0.7f)), ForceMode.Impulse);
                    }
                    else
                    {
                        cuerpo.AddForce(new Vector3(-FX, FY,
                            Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                    }
                    NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);
                    sonidoBig();
                    // Clears pain and bigHit after 0.3 s.
                    Invoke("normalizar", 0.3f);
                    estadoJuego.estJuego.sonidoStop();
                    for(int i=0; i < objetosDesactivar.Length; i++)
                    {
                        objetosDesactivar[i].SetActive(false);
                    }
                    machine.activarEstado(machine.Avatido);
                    return;
                }
            }
        }

        if (!muerto && !inmune)
        {
            if (colli.tag == "combo" || colli.tag == "poder")
            {
                estadoJuego.estJuego.funcionPuntosCombo();
                sonidoAsig();
                animator.SetBool("golpeado", true);
                // Zeroes z velocity only.
                cuerpo.velocity = new Vector3(cuerpo.velocity.x, cuerpo.velocity.y,cuerpo.velocity.y*0);
                // A flying boss gets only 0.06, so it barely moves in the air; the attacker's
                // facing y of 0 pushes toward +x.
                if (!machine.volando)
                {
                    if (colli.transform.eulerAngles.y == 0)
                    {
                        cuerpo.AddForce(new Vector3(+fuerzaImpulsoResivido, 0, 0), ForceMode.Impulse);
                    }
                    else
                    {
                        cuerpo.AddForce(new Vector3(-fuerzaImpulsoResivido, 0, 0), ForceMode.Impulse);
                    }
                }
                else
                {
                    if (colli.transform.eulerAngles.y == 0)
                    {
                        cuerpo.AddForce(new Vector3(+0.06f, 0, 0), ForceMode.Impulse);
                    }
                    else
                    {
                        cuerpo.AddForce(new Vector3(-0.06f, 0, 0), ForceMode.Impulse);
                    }
                }
                animator.SetTrigger("pain");
                // Cancelling before rescheduling makes each light hit restart the full
                // normalPain.length pain window.
                CancelInvoke("normalidad");
                Invoke("normalidad",normalPain.length);
                pain = true;
                genHits();
                restarSalud(1);
            }
        }

        if (!muerto && !inmune)
        {
            // Ignored while bigHit is set, so overlapping strong triggers count once until the
            // flags clear.
            if (((colli.tag == "comboStrong") || (colli.tag=="picoExplo")) && !bigHit)
            {
                estadoJuego.estJuego.funcionPuntosCombo();
                bigHit = true;
                pain = true;
                animator.SetBool("golpeado", true);
                animator.SetTrigger("strongPain");
                cuerpo.velocity = new Vector3(cuerpo.velocity.x, cuerpo.velocity.y, cuerpo.velocity.y*0);
                float Fy;
                if (stateMachineBoss.bossMachine.volando)
                {
                    // In the air, a random vertical push from -1 to 1 replaces FY.
                    Fy = Random.Range(-1f, 1f);
                }
                else
                {
                    Fy = FY;
                }
                if (colli.transform.rotation.y == 0)
                {
                    cuerpo.AddForce(new Vector3(FX, Fy, Random.Range(-0.9f, 0.9f)), ForceMode.Impulse);
                }
                else
                {
                    cuerpo.AddForce(new Vector3(-FX, Fy, Random.Range(-0.9f, 0.9f)), ForceMode.Impulse);
                }
                NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);
                sonidoBig();
                genHits();
                restarSalud(2);
                CancelInvoke("normalidad");
                // After strongPain.length, normalizar clears the flags and estavilizar halts
                // motion.
                Invoke("normalizar",strongPain.length);
                Invoke("estavilizar", strongPain.length);
                for (int i = 0; i < objetosDesactivar.Length; i++)
                {
                    objetosDesactivar[i].SetActive(false);
                }
            }
        }
    }

    void estavilizar()
    {
        // Skipped after death so the death launch is not cancelled.
        if (!muerto)
        {
            cuerpo.velocity = new Vector3(cuerpo.velocity.x * 0, cuerpo.velocity.y * 0, cuerpo.velocity.z * 0);
        }
    }

    void normalizar()
    {
        pain = false;
        bigHit = false;
        animator.SetBool("golpeado", false);
    }

    void normalidad()
    {
        bigHit = false;
        pain = false;
        animator.SetBool("golpeado", false);
    }

    void restarSalud(float danho = 0)
    {
        // With danho 1 and danhoExtra 0.1, salud and the bar both drop by 1.1.
        danho += danhoExtra;
        salud -= danho;
        healthBar.healthB.vaciarsaludBoss(danho);
        switchActAt(idActivarAtaques);
    }

    /// <summary>
    /// Each call moves at most one stage, even if salud jumped past several thresholds. Case 0 runs
    /// both checks, so at 150 only the avatido range changes; below 145 the stage advances.
    /// </summary>
    void switchActAt(int etapa = 0)
    {
        switch (etapa)
        {
            case 0:
                if (salud < 180)
                {
                    avatido.min = 0.3f;
                    avatido.max = 0.7f;
                }
                if (salud < 145)
                {
                    // Flight starts 5–7 s later.
                    Invoke("volar", Random.Range(5f, 7f));
                    idActivarAtaques = 1;
                }
                break;
            case 1:
                // From 100, bossfly attacks start and the stage becomes 2; a next hit to 89 sets
                // idTurnos 2 and stage 3.
                if (salud < 110)
                {
                    bossfly.activarAtaques(1);
                    idActivarAtaques = 2;
                }
                break;
            case 2:
                if (salud <90)
                {
                    bossfly.idTurnos = 2;
                    idActivarAtaques = 3;
                }
                break;
            case 3:
                if(salud < 75)
                {
                    Invoke("activarSuperAtack", Random.Range(13.5f, 33.3f));
                    idActivarAtaques = 4;
                }
                break;
            case 4:
                if (salud < 46)
                {
                    superAtackActivated = true;
                    idActivarAtaques = 5;
                }
                break;
            case 5:
                // Below 10 the special attacks come faster and the last stage starts.
                if (salud < 10)
                {
                    bossfly.specialAtMin = 0.5f;
                    bossfly.speialAtMax = 1.5f;
                    idActivarAtaques = 6;
                }
                break;
            case 6:
                // All callers come from OnTriggerEnter paths guarded by !muerto, so morir runs
                // once.
                if (salud < 1)
                {
                    morir();
                }
                break;
        }
    }

    void stopTime()
    {
        healthBar.healthB.detener = true;
        // Stops the health bar's timer coroutine by its name.
        healthBar.healthB.StopCoroutine("PlayTimer");
    }

    IEnumerator muerteGiros()
    {
        while (!detener2)
        {
            yield return new WaitForSeconds(0.01f);
            transform.eulerAngles = new Vector3(0,transform.eulerAngles.y
                , transform.eulerAngles.z + giros * Time.deltaTime);
            suma++;
            // At step 50 the spin stops and z snaps back to 0.
            if (suma == 50)
            {
                StopCoroutine("muerteGiros");
                transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            }
            
        }
    }

    void morir()
    {
        stopTime();
        estadoJuego.estJuego.desactivarMusic();
        estadoJuego.estJuego.OnOffKoBackground(0);
        CancelInvoke("normalizar");
        StartCoroutine(PlayTimer());
        avatido.muerto = true;
        animator.SetBool("avatido", true);
        muerto = true;
        NotificationCenter.DefaultCenter().PostNotification(this, "destroySuperPowers");
        cuerpo.useGravity = true;
        NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.2f);
        animator.SetBool("volando", false);
        // Vertical velocity is zeroed first, so the FY impulse alone sets the arc.
        cuerpo.velocity = new Vector3(cuerpo.velocity.x, cuerpo.velocity.y * 0, cuerpo.velocity.z);
        // Under idRotationY 0, a boss at y=0 is pushed toward -x; 1 swaps the sides.
        switch (idRotationY)
        {
            case 0:
                if (transform.eulerAngles.y == 0)
                {
                    cuerpo.AddForce(new Vector3(-FX, FY,
                        Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                }
                else
                {
                    cuerpo.AddForce(new Vector3(FX, FY,
                        Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                }
                break;
            case 1:
                if (transform.eulerAngles.y == 0)
                {
                    cuerpo.AddForce(new Vector3(FX, FY,
                        Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                }
                else
                {
                    cuerpo.AddForce(new Vector3(-FX, FY,
                        Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                }
                break;
        }
        switch (estadoJuego.estJuego.idTrans)
        {
            case 1:
                // idTrans 1 adds an extra upward impulse and the spin.
                cuerpo.AddForce(new Vector3(0, 1, 0), ForceMode.Impulse);
                StartCoroutine("muerteGiros");
                break;
        }
        sonidoBig();
        AudioSource.PlayClipAtPoint(finalHit, transform.position);
        estadoJuego.estJuego.sonidoStop();
        for (int i = 0; i < objetosDesactivar.Length; i++)
        {
            objetosDesactivar[i].SetActive(false);
        }
        machine.activarEstado(machine.Avatido);
        // The bar's x scale goes straight to 0, whatever fraction of salud remains.
        healthBar.healthB.bossHealth.transform.localScale = new Vector3(
            0f, healthBar.healthB.bossHealth.transform.localScale.y, healthBar.healthB.bossHealth.transform.localScale.z);
        // Invoke and WaitForSeconds run on scaled time. timeScale goes 1 → 0.02 at 0.05 s
        // (lowTime) → 0.1 at 0.1 s (PlayTimer) → 1 at 0.5 s (normalTime). That stretches the half
        // second to roughly 6.5 real seconds.
        Invoke("lowTime", 0.05f);
        Invoke("normalTime", 0.5f);
    }

    void lowTime()
    {
        animator.SetTrigger("lanzado");
        Time.timeScale = 0.02f;
    }

    IEnumerator PlayTimer()
    {
        while (!detener)
        {
            // Setting detener before the yield makes the loop body run only once.
            detener = true;
            yield return new WaitForSeconds(0.1f);
            tiempo++;
            sonidoAsigDeath();
            Time.timeScale = 0.1f;
        }
    }

    void normalTime()
    {
        Time.timeScale = 1;
        estadoJuego.estJuego.OnOffKoBackground(1);
        // The KO background switches to 1, then to 2 after 0.8 s; the victory screen comes after 3
        // s.
        Invoke("activarWinScreen", 3f);
        Invoke("activarKOAnimator", 0.8f);
    }

    void activarKOAnimator()
    {
        estadoJuego.estJuego.OnOffKoBackground(2);
    }

    void activarWinScreen()
    {
        estadoJuego.estJuego.acticarVictoryScreen();
    }

    void genHits()
    {
        GameObject obj = poolObjectEnemies.poolEnemies.GetHits();
        // The pool can return null, and then no hit effect appears.
        if(obj == null)
        {
            return;
        }
        obj.transform.position = transform.position;
        obj.SetActive(true);
    }
}
