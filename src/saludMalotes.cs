/*
 * Tracks an enemy's health and turns each hit into knockback, sound, score, pooled effects and
 * damage. Trigger and collision callbacks read the tag or name of what touched the enemy. They
 * pick a reaction through the configuration ids, then call restarSalud, which subtracts the damage
 * plus danhoExtra. Once health drops below 1, restarSalud marks death and calls morir. morir
 * either launches, spins and blinks the body until it deactivates, or hides it at once and spawns
 * a pooled explosion. Delayed Invoke calls clear the temporary bigHit and pain flags, and
 * OnDisable resets everything so a pooled enemy can be enabled again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
public class saludMalotes : MonoBehaviour
{

    public GameObject hit;
    /// <summary>
    /// Knockback impulse sizes: FX is the horizontal push and FY the vertical one; the slam-down
    /// branches apply FY negated to drive the enemy into the ground.
    /// </summary>
    public float FX = 3f, FY = 5f;
    /// <summary>
    /// Checked only for being set in morir: when assigned, death hides the object and spawns a
    /// pooled explosion instead of launching and blinking it.
    /// </summary>
    public GameObject xplosion;
    /// <summary>
    /// Set by light hits and cleared by normalidad once its delayed call fires.
    /// </summary>
    public bool pain;

    /// <summary>
    /// Set once by restarSalud when health drops below 1 and cleared only in OnDisable; most hit
    /// handling is skipped while it is true.
    /// </summary>
    public bool muerto;
    /// <summary>
    /// Only its length is used, as the delay before normalidad clears pain after a light hit.
    /// </summary>
    public AnimationClip normalPain;
    private Animator animator;
    public AudioClip[] dolor;
    public AudioClip[] golpeSound,gPStrong;
    /// <summary>
    /// Each id selects a branch of a switch below: idMuerte 0 mirrors muerto into the Animator,
    /// idAnimGolpeado 1 drives the "golpeado" bool, idTrapHit flips how a trap's rotation maps to
    /// push direction, idTipoColisiones 0 picks the full reaction set and 1 a reduced one,
    /// idTipoSprites picks single-sprite or all-children blinking, and idactivDesact picks what
    /// OnDisable does to partsToHide.
    /// </summary>
    public int idMuerte,  idAnimGolpeado, idTrapHit, idTipoColisiones, idTipoSprites, idactivDesact;
    /// <summary>
    /// Animator bool that OnEnable sets true and then false in the same call.
    /// </summary>
    public string parametroAnimator = "parar";
    AudioSource audios;
    Rigidbody cuerpo;
    stateMachine machine;
    Avatido avatido;
    /// <summary>
    /// salud is current health and trueSalud keeps the start value for resets; tiempoColor is the
    /// length of each blink phase after death; rotaForceDead is the spin rate used by muerteGiros;
    /// danhoExtra is added to every damage and is rewritten to 0 or 0.1 by sonidoAsig and
    /// sonidoBig.
    /// </summary>
    public float salud = 10f, tiempoColor = 0.2f, rotaForceDead = 900f, danhoExtra = 0.5f;
    public SpriteRenderer sprite;
    SpriteRenderer[] sprites;
    /// <summary>
    /// Filled with the child sprites' colors at death when idTipoSprites is 1; entries are appended
    /// on every death and never cleared, and colorOff2 and colorOn2 use only the first
    /// sprites.Length entries.
    /// </summary>
    public List<Color> colorSprites;
    /// <summary>
    /// Enabled together with stela while a slammed enemy falls, and disabled again when it touches
    /// "suelo".
    /// </summary>
    public BoxCollider box;
    public TrailRenderer stela;
    public Transform humoGen;
    public GameObject[] partsToHide;
    /// <summary>
    /// Applied to sprite only when the random pick from colorPosibilities in cambiarColor yields 1.
    /// </summary>
    public Material changeColor;
    public int[] colorPosibilities;
    [HideInInspector]
    public bool bigHit;
    public float trueSalud;
    /// <summary>
    /// idStrongTaunt 0 handles hits normally, while 1 and 2 turn a hit into a slam toward the
    /// ground; it returns to 0 on landing and in OnDisable. idSumarDerrota picks where a defeat is
    /// counted, and idColorExplotion picks whether the explosion color is reset.
    /// </summary>
    public int idStrongTaunt,idSumarDerrota, idColorExplotion;
    /// <summary>
    /// Counts completed blink cycles after death; the object deactivates when it reaches 20.
    /// </summary>
    int timeToDisabled;
    enemieFollow follow;
    /// <summary>
    /// Original tag saved in Awake; heavy hits and death set "Untagged", and normalizar and
    /// OnEnable put this value back.
    /// </summary>
    string tagg;
    bool detener;
    /// <summary>
    /// Step counter for muerteGiros, reset in OnDisable.
    /// </summary>
    int suma;

    void Awake()
    {
        // Captured before any hit can change the tag, so the value restored later is the prefab's
        // own tag.
        tagg = gameObject.tag;
        animator = GetComponent<Animator>();
        cuerpo = GetComponent<Rigidbody>();
        machine = GetComponent<stateMachine>();
        avatido = GetComponent<Avatido>();
        audios = GetComponent<AudioSource>();
        follow = GetComponent<enemieFollow>();
        // Stored here and again in Start; OnDisable copies it back into salud so every reuse
        // starts at full health.
        trueSalud = salud;
        if (sprite == null)
        {
            sprite = GetComponent<SpriteRenderer>();
        }
    }
    void Start()
    {
        trueSalud = salud;
        // Registers with NotificationCenter for "aturdir"; the aturdir method below applies a
        // knockback without damage.
        NotificationCenter.DefaultCenter().AddObserver(this, "aturdir");
        // colorPosibilities needs at least one entry whenever changeColor is set, since
        // cambiarColor indexes it.
        if (changeColor != null)
        {
            cambiarColor();
        }
    }

    void cambiarColor()
    {
        // Random.Range with ints excludes the upper bound, so any index from 0 to Length-1 can be
        // picked; values other than 1 leave the enemy unchanged.
        switch (colorPosibilities[UnityEngine.Random.Range(0, colorPosibilities.Length)])
        {
            case 0:
                break;
            case 1:
                // Half a second after the material swap, AsignarVelocity sets enemieFollow's speed
                // to a random value between 1.7 and 2.1.
                Invoke("AsignarVelocity", 0.5f);
                sprite.material = changeColor;
                break;
        }
    }

    void AsignarVelocity()
    {
        follow.velocityNav = UnityEngine.Random.Range(1.7f, 2.1f);
    }
    void sonidoAsig()
    {
        // Plays a random pain clip on the enemy's own AudioSource before the shared hit feedback.
        audios.clip = dolor[UnityEngine.Random.Range(0, dolor.Length)];  
        audios.Play();
        // Also sets danhoExtra for the damage that follows. Example: with idTrans 1 it becomes
        // 0.1, so a combo hit's restarSalud(1) removes 1.1, taking health from 10 to 8.9. With
        // idTrans 0 the extra is 0 and the health bar's transformation meter is filled instead.
        switch (estadoJuego.estJuego.idTrans)
        {
            case 0:
                danhoExtra = 0f;
                healthBar.healthB.llenarTrans();
                AudioSource.PlayClipAtPoint(golpeSound[UnityEngine.Random.Range(0, golpeSound.Length)], transform.position, 0.5f);
                break;
            case 1:
                danhoExtra = 0.1f;
                estadoJuego.estJuego.strongHitSounds();
                break;
        }
    }

    /// <summary>
    /// With idMuerte 0 it copies muerto into the Animator's "muerto" bool; OnEnable calls it after
    /// OnDisable has cleared muerto, which returns the animation to alive.
    /// </summary>
    void FuncionMuerte()
    {
        switch (idMuerte)
        {
            case 0:
                animator.SetBool("muerto", muerto);
                break;
            case 1:
                break;
        }
    }

    void OnEnable()
    {
        // Restores the tag that a heavy hit or death may have left as "Untagged" before the object
        // was disabled.
        gameObject.tag = tagg;
        // The blink counter must start at 0 because the blink loop tests for exactly 20.
        timeToDisabled = 0;
        switch (idTipoColisiones)
        {
            case 0:
                // Multiplying every component by 0 zeroes the velocity left over from the previous
                // life.
                cuerpo.velocity = new Vector3(cuerpo.velocity.x * 0f, cuerpo.velocity.y * 0f, cuerpo.velocity.z * 0f);
                animator.SetBool("avatido", false);
                FuncionMuerte();
                // Pulsing the bool on and off inside one call leaves it false once the Animator
                // next evaluates.
                animator.SetBool(parametroAnimator, true);
                animator.SetBool(parametroAnimator, false);
                break;
            case 1:

                break;
        }
    }

    //para eliminar al enemigo desde un script
    void asesinar()
    {
        if (isActiveAndEnabled)
        {
            // 1000 damage pushes health below 1 unless health is above 1000, and restarSalud does
            // nothing more once muerto is set.
            restarSalud(1000);
        }
    }

    /// <summary>
    /// Same split on idTrans as sonidoAsig, but it plays the strong-hit clip set and the global
    /// big-hit sounds, and it plays no pain clip.
    /// </summary>
    void sonidoBig()
    {
        switch (estadoJuego.estJuego.idTrans)
        {
            case 0:
                danhoExtra = 0f;
                healthBar.healthB.llenarTrans();
                AudioSource.PlayClipAtPoint(gPStrong[UnityEngine.Random.Range(0, gPStrong.Length)], transform.position, 0.5f);
                break;
            case 1:
                danhoExtra = 0.1f;
                estadoJuego.estJuego.bigHitSounds();
                break;
        }
    }

    void OnTriggerEnter(Collider colli)
    {
        // Branch 0 uses the Animator, the state machine and randomized knockback; branch 1 reacts
        // to fewer tags, uses no Animator triggers and keeps knockback on the x-y plane.
        switch (idTipoColisiones)
        {
            case 0:
                if (!muerto)
                {
                    // Chooses how combo and poder hits are handled; the heavy-hit checks after
                    // this switch run for every idStrongTaunt value.
                    switch (idStrongTaunt)
                    {
                        case 0:
                            // Light hits count only while the Avatido component's avatido flag is
                            // false.
                            if (avatido.avatido == false)
                            {

                                if (colli.tag == "combo" || colli.tag == "poder")
                                {
                                    estadoJuego.estJuego.funcionPuntosCombo();
                                    sonidoAsig();
                                    // Keeps the x and y velocity and sets the third component to
                                    // zero.
                                    cuerpo.velocity = new Vector3(cuerpo.velocity.x, cuerpo.velocity.y, cuerpo.velocity.y * 0f);
                                    switch (estadoJuego.estJuego.idTrans)
                                    {
                                        case 0:

                                            break;
                                        case 1:
                                            NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);
                                            break;
                                    }

                                    // Cancelling first restarts the timer, so pain ends
                                    // normalPain.length after the latest hit rather than the
                                    // first.
                                    CancelInvoke("normalidad");
                                    Invoke("normalidad", normalPain.length);
                                    pain = true;
                                    genHits();
                                    restarSalud(1f);
                                    // restarSalud may just have killed the enemy, so the pain
                                    // animation plays only if it is still alive and its Animator
                                    // is active.
                                    if (muerto == false && animator.isActiveAndEnabled)
                                    {
                                        animator.SetTrigger("pain");
                                        switchGolTrue();
                                    }
                                }
                            }
                            break;
                        case 1:

                            if (avatido.avatido == false)
                            {
                                if (colli.tag == "combo" || colli.tag == "poder")
                                {
                                    estadoJuego.estJuego.funcionPuntosCombo();
                                    if (warrior.Twarrior.ensuelo == false)
                                    {
                                        gameObject.tag = "Untagged";
                                        stela.enabled = true;
                                        box.enabled = true;
                                        bigHit = true;
                                        animator.SetTrigger("lanzado");
                                        cuerpo.velocity = new Vector3(cuerpo.velocity.x, cuerpo.velocity.y, cuerpo.velocity.y * 0f);
                                        cuerpo.AddForce(new Vector3(0, -FY, 0), ForceMode.Impulse);
                                        NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);
                                        AudioSource.PlayClipAtPoint(gPStrong[UnityEngine.Random.Range(0, gPStrong.Length)], transform.position, 0.5f);
                                        genHits();
                                        Invoke("normalizar", 0.3f);
                                    }
                                    else
                                    {
                                        // When warrior.Twarrior.ensuelo is true, this branch gives
                                        // light-hit feedback only; it deals no damage.
                                        sonidoAsig();

                                        cuerpo.velocity = new Vector3(cuerpo.velocity.x, cuerpo.velocity.y, cuerpo.velocity.y * 0f);
                                        CancelInvoke("normalidad");
                                        Invoke("normalidad", normalPain.length);
                                        pain = true;
                                        genHits();
                                        if (muerto == false)
                                        {
                                            animator.SetTrigger("pain");
                                            switchGolTrue();
                                        }
                                    }
                                }
                            }
                            // Checked even while avatido is set. Landing ends the slam: it
                            // disables box and trail, deals 1 damage, sets idStrongTaunt back to 0
                            // so later hits take the normal path, and puts the state machine into
                            // Avatido.
                            if (colli.tag == "suelo")
                            {
                                scennariosToDo.scenario.crearHumo(humoGen.transform);
                                NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);
                                cuerpo.AddForce(new Vector3(0, -FY, 0), ForceMode.Impulse);
                                box.enabled = false;
                                stela.enabled = false;
                                idStrongTaunt = 0;
                                restarSalud(1f);
                                machine.activarEstado(machine.Avatido);
                            }
                            break;
                        case 2:
                            if (avatido.avatido == false)
                            {
                                if (colli.tag == "combo" || colli.tag == "poder")
                                {
                                    estadoJuego.estJuego.funcionPuntosCombo();
                                    if (warrior.Twarrior.ensuelo == false)
                                    {
                                        // Same as the branch above, except that gravity is turned
                                        // on for the fall and the enemy stays tagged during it.
                                        cuerpo.useGravity = true;
                                        stela.enabled = true;
                                        box.enabled = true;
                                        bigHit = true;
                                        animator.SetTrigger("lanzado");
                                        cuerpo.velocity = new Vector3(cuerpo.velocity.x, cuerpo.velocity.y, cuerpo.velocity.y * 0f);
                                        cuerpo.AddForce(new Vector3(0, -FY, 0), ForceMode.Impulse);
                                        NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);
                                        AudioSource.PlayClipAtPoint(gPStrong[UnityEngine.Random.Range(0, gPStrong.Length)], transform.position, 0.5f);
                                        genHits();
                                        Invoke("normalizar", 0.3f);
                                    }
                                    else
                                    {
                                        sonidoAsig();
                                        cuerpo.velocity = new Vector3(cuerpo.velocity.x, cuerpo.velocity.y, cuerpo.velocity.y * 0f);
                                        CancelInvoke("normalidad");
                                        Invoke("normalidad", normalPain.length);
                                        pain = true;
                                        genHits();
                                        if (muerto == false)
                                        {
                                            animator.SetTrigger("pain");
                                            switchGolTrue();
                                        }
                                    }
                                }
                            }

                            if (colli.tag == "suelo")
                            {
                                scennariosToDo.scenario.crearHumo(humoGen.transform);
                                NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);
                                cuerpo.AddForce(new Vector3(0, -FY, 0), ForceMode.Impulse);
                                box.enabled = false;
                                stela.enabled = false;
                                idStrongTaunt = 0;
                                restarSalud(1f);
                                // Also clears enemieFlying's altura flag once the slammed enemy
                                // lands.
                                GetComponent<enemieFlying>().altura = false;
                                machine.activarEstado(machine.Avatido);
                            }

                            break;
                    }


                    // The heavy hits share one knockback rule. The quaternion's y component equals
                    // 1 for a 180-degree turn about the Y axis, and then the push is +FX; every
                    // other rotation gets -FX. A random z from -0.7 to 0.7 adds spread. Example:
                    // with FX 3 and FY 5 the impulse is (3, 5, z) or (-3, 5, z).
                    if (colli.tag == "picoExplo" && bigHit == false)
                    {
                        estadoJuego.estJuego.funcionPuntosCombo();
                        gameObject.tag = "Untagged";
                        bigHit = true;
                        cuerpo.velocity = new Vector3(cuerpo.velocity.x, cuerpo.velocity.y, cuerpo.velocity.y * 0f);
                        machine.activarEstado(machine.Avatido);
                        if (transform.rotation.y == 1)
                        {
                            cuerpo.AddForce(new Vector3(FX, FY, UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                        }
                        else
                        {
                            cuerpo.AddForce(new Vector3(-FX, FY, UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                        }
                        NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);
                        AudioSource.PlayClipAtPoint(gPStrong[UnityEngine.Random.Range(0, gPStrong.Length)], transform.position, 0.5f);
                        genHits();
                        // This hit deals 0.1 plus danhoExtra, so it mostly throws the enemy rather
                        // than damaging it.
                        restarSalud(0.1f);
                        CancelInvoke("normalizar");
                        Invoke("normalizar", 0.3f);
                    }
                    // Deals 2 plus danhoExtra; sonidoBig runs before restarSalud, so with idTrans
                    // 1 this removes 2.1.
                    if ((colli.tag == "comboStrong" || colli.tag == "kame") && bigHit == false)
                    {
                        estadoJuego.estJuego.funcionPuntosCombo();
                        gameObject.tag = "Untagged";
                        bigHit = true;
                        cuerpo.velocity = new Vector3(cuerpo.velocity.x, cuerpo.velocity.y, cuerpo.velocity.y * 0f);
                        machine.activarEstado(machine.Avatido);
                        if (transform.rotation.y == 1)
                        {
                            cuerpo.AddForce(new Vector3(FX, FY, UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                        }
                        else
                        {
                            cuerpo.AddForce(new Vector3(-FX, FY, UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                        }
                        NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie",0.1f);

                        sonidoBig();
                        genHits();
                        restarSalud(2f);
                        // Cancelling before re-invoking keeps a single pending normalizar, 0.3 s
                        // after this hit.
                        CancelInvoke("normalizar");
                        Invoke("normalizar", 0.3f);
                    }

                    else if (colli.tag == "bigPower" && bigHit == false)
                    {
                        // Reached only when the comboStrong/kame test fails; it knocks the enemy
                        // back and applies no damage.
                        bigHit = true;
                        cuerpo.velocity = new Vector3(cuerpo.velocity.x, cuerpo.velocity.y, cuerpo.velocity.y * 0f);
                        machine.activarEstado(machine.Avatido);
                        if (transform.rotation.y == 1)
                        {
                            cuerpo.AddForce(new Vector3(FX, FY, UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                        }
                        else
                        {
                            cuerpo.AddForce(new Vector3(-FX, FY, UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                        }
                        NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);

                        sonidoAsig();
                        genHits();
                        CancelInvoke("normalizar");
                        Invoke("normalizar", 0.3f);
                    }

                    // Matched by object name rather than tag; it deals 1000 damage, enough to kill
                    // in practice.
                    if (colli.name == "eliminador")
                    {
                        restarSalud(1000);
                    }
                }
                // Sits outside the muerto check, so only bigHit guards it.
                if (colli.tag == "deathTrap" && bigHit == false)
                {
                    bigHit = true;
                    cuerpo.velocity = new Vector3(cuerpo.velocity.x * 0f, cuerpo.velocity.y * 0f, cuerpo.velocity.y * 0f);
                    machine.activarEstado(machine.Avatido);
                    // idTrapHit 0 pushes forward when the trap has rotation.y 0, and idTrapHit 1
                    // reverses that test. Example: with FX 3 and FY 5 the impulse is (4, 6, z) one
                    // way and (-4.5, 6, z) the other. The trap deals no damage.
                    switch (idTrapHit)
                    {
                        case 0:
                            if (colli.transform.rotation.y == 0)
                            {
                                cuerpo.AddForce(new Vector3(FX + 1, FY + 1, UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                            }
                            else
                            {
                                cuerpo.AddForce(new Vector3(-FX * 1.5f, FY + 1, UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                            }
                            break;
                        case 1:
                            if (colli.transform.rotation.y != 0)
                            {
                                cuerpo.AddForce(new Vector3(FX + 1, FY + 1, UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                            }
                            else
                            {
                                cuerpo.AddForce(new Vector3(-FX * 1.5f, FY + 1, UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                            }
                            break;
                    }
                    NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);
                    sonidoAsig();
                    genHits();
                    CancelInvoke("normalizar");
                    Invoke("normalizar", 0.3f);
                }
                break;
            case 1:
                // Reduced set: no state machine changes, no pain animation, and pain always clears
                // after a fixed 0.5 s.
                if (!muerto)
                {

                    if (colli.tag == "combo" || colli.tag == "poder")
                    {
                        estadoJuego.estJuego.funcionPuntosCombo();
                        sonidoAsig();
                        cuerpo.velocity = new Vector3(cuerpo.velocity.x, cuerpo.velocity.y, cuerpo.velocity.y * 0f);
                        CancelInvoke("normalidad");
                        Invoke("normalidad", 0.5f);
                        pain = true;
                        genHits();
                        restarSalud(1f);
                    }

                    if (colli.tag == "picoExplo" && bigHit == false)
                    {
                        estadoJuego.estJuego.funcionPuntosCombo();
                        gameObject.tag = "Untagged";
                        bigHit = true;
                        cuerpo.velocity = new Vector3(cuerpo.velocity.x, cuerpo.velocity.y, cuerpo.velocity.y * 0f);
                        // Same facing test as branch 0, but the impulse has no z component.
                        if (transform.rotation.y == 1)
                        {
                            cuerpo.AddForce(new Vector3(FX, FY, 0), ForceMode.Impulse);
                        }
                        else
                        {
                            cuerpo.AddForce(new Vector3(-FX, FY, 0), ForceMode.Impulse);
                        }
                        NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie",0.1f);

                        AudioSource.PlayClipAtPoint(gPStrong[UnityEngine.Random.Range(0, gPStrong.Length)], transform.position, 0.5f);
                        genHits();
                        restarSalud(0.1f);
                        CancelInvoke("normalizar");
                        Invoke("normalizar", 0.3f);
                    }
                    if ((colli.tag == "comboStrong" || colli.tag == "kame") && bigHit == false)
                    {
                        estadoJuego.estJuego.funcionPuntosCombo();
                        gameObject.tag = "Untagged";
                        bigHit = true;
                        cuerpo.velocity = new Vector3(cuerpo.velocity.x, cuerpo.velocity.y, cuerpo.velocity.y * 0f);
                        if (transform.rotation.y == 1)
                        {
                            cuerpo.AddForce(new Vector3(FX, FY, 0), ForceMode.Impulse);
                        }
                        else
                        {
                            cuerpo.AddForce(new Vector3(-FX, FY, 0), ForceMode.Impulse);
                        }
                        NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);
                        sonidoBig();
                        genHits();
                        restarSalud(2f);
                        CancelInvoke("normalizar");
                        Invoke("normalizar", 0.3f);
                    }

                    else if (colli.tag == "bigPower" && bigHit == false)
                    {
                        // This branch deals no damage and schedules no normalizar.
                        bigHit = true;
                        cuerpo.velocity = new Vector3(cuerpo.velocity.x, cuerpo.velocity.y, cuerpo.velocity.y * 0f);

                        if (transform.rotation.y == 1)
                        {
                            cuerpo.AddForce(new Vector3(FX, FY, 0), ForceMode.Impulse);
                        }
                        else
                        {
                            cuerpo.AddForce(new Vector3(-FX, FY, 0), ForceMode.Impulse);
                        }
                        NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);

                        sonidoAsig();
                        genHits();
                    }
                }

                break;


        }
    }

    void switchGolTrue()
    {
        // Only idAnimGolpeado 1 touches the Animator, and only while it is active and enabled.
        switch (idAnimGolpeado)
        {
            case 0:
                break;
            case 1:
                if(animator.isActiveAndEnabled)
                    animator.SetBool("golpeado", true);
                break;
        }
    }
    void switchGolFalse()
    {
        switch (idAnimGolpeado)
        {
            case 0:
                break;
            case 1:
                if(animator.isActiveAndEnabled)
                    animator.SetBool("golpeado", false);
                break;
        }
    }

    void normalizar()
    {
        // The tag is restored even on a dead enemy; bigHit stays set after death, which blocks
        // further heavy reactions.
        gameObject.tag = tagg;
        if (!muerto)
        {
            bigHit = false;
            switchGolFalse();
        }
    }
    void normalidad()
    {
        // After death, pain is left as it was; OnDisable clears it.
        if (!muerto)
        {
            pain = false;
            switchGolFalse();
        }
    }

    public void restarSalud(float danho = 0)
    {
        // The default danho of 0 still subtracts danhoExtra. Example: salud 1.5 with danho 1 and
        // danhoExtra 0 leaves 0.5, which is below 1 and kills.
        salud -= (danho + danhoExtra);
        // The muerto test makes the death sequence run once per life, however many hits follow.
        if (salud < 1 && muerto == false)
        {
            muerto = true;
            FuncionMuerte();
            gameObject.tag = "Untagged";
            // Tested through Unity's object-to-bool conversion, so an enemy without an Avatido
            // component skips this.
            if (avatido)
            {
                avatido.muerto = true;
            }
            // 0 reports the defeat to the scenario, 2 to the tutorial, and 1 reports it nowhere.
            switch (idSumarDerrota)
            {
                case 0:
                    scennariosToDo.scenario.sumarEnemigos();
                    break;
                case 1:

                    break;
                case 2:
                    tutorial.tuto.sumarEnemigos();
                    break;
            }
            morir();
        }
    }
    void aturdir()
    {
        // Ignored for dead or inactive enemies, for those without a state machine, and for the
        // object named "FreezerFlySoldier(Clone)".
        if (muerto == false && machine != null && this.isActiveAndEnabled && this.gameObject.name != "FreezerFlySoldier(Clone)")
        {
            // Knockback like picoExplo, but with no score and no damage.
            gameObject.tag = "Untagged";
            bigHit = true;
            cuerpo.velocity = new Vector3(cuerpo.velocity.x, cuerpo.velocity.y, cuerpo.velocity.y * 0f);
            machine.activarEstado(machine.Avatido);
            if (transform.rotation.y == 1)
            {
                cuerpo.AddForce(new Vector3(FX, FY, UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
            }
            else
            {
                cuerpo.AddForce(new Vector3(-FX, FY, UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
            }
            NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);

            AudioSource.PlayClipAtPoint(gPStrong[UnityEngine.Random.Range(0, gPStrong.Length)], transform.position, 0.5f);
            genHits();
            CancelInvoke("normalizar");
            Invoke("normalizar", 0.3f);

        }
    }

    void respaldo()
    {
        // Knockback without a state change or damage, and it queues normalizar without cancelling
        // an earlier one.
        gameObject.tag = "Untagged";
        bigHit = true;
        cuerpo.velocity = new Vector3(cuerpo.velocity.x, cuerpo.velocity.y, cuerpo.velocity.y * 0f);
        if (transform.rotation.y == 1)
        {
            cuerpo.AddForce(new Vector3(FX, FY, 0), ForceMode.Impulse);
        }
        else
        {
            cuerpo.AddForce(new Vector3(-FX, FY, 0), ForceMode.Impulse);
        }
        NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);

        AudioSource.PlayClipAtPoint(gPStrong[UnityEngine.Random.Range(0, gPStrong.Length)], transform.position, 0.5f);
        genHits();
        Invoke("normalizar", 0.3f);
    }

    IEnumerator muerteGiros()
    {
        // Each step adds rotaForceDead × deltaTime degrees to z and keeps x at 0. Example: 900 ×
        // 0.02 turns 18 degrees per step.
        while (!detener)
        {
            yield return new WaitForSeconds(0.01f);
            transform.eulerAngles = new Vector3(0F, transform.eulerAngles.y, transform.eulerAngles.z + rotaForceDead * Time.deltaTime);
            suma++;
            switch (suma)
            {
                // After 50 steps it asks to stop the coroutine by name and levels the z rotation.
                case 50:
                    StopCoroutine("muerteGiros");
                    transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                    break;
            }

        }
    }
    public void morir()
    {
        if (!xplosion)
        {
            // Cancelled so that no pending timer clears flags or restores the tag on the dead
            // body.
            CancelInvoke("normalizar");
            CancelInvoke("normalidad");
            // The death launch is applied only when the enemy is not already rising at 1 or more
            // and is not in slam mode 1.
            if (cuerpo.velocity.y < 1 && idStrongTaunt != 1)
            {
                cuerpo.velocity = new Vector3(cuerpo.velocity.x * 0f, cuerpo.velocity.y * 0f, cuerpo.velocity.z * 0f);
                if (transform.rotation.y == 1)
                {
                    cuerpo.AddForce(new Vector3(FX, FY, UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                }
                else
                {
                    cuerpo.AddForce(new Vector3(-FX, FY, UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                }
            }
            machine.activarEstado(machine.Avatido);
            sonidoAsig();
            switch (estadoJuego.estJuego.idTrans)
            {
                case 0:

                    break;
                case 1:
                    // The spin adds a small upward impulse so the enemy turns in the air; it runs
                    // only when idTrans is 1.
                    if (this.gameObject.name != "FreezerFlySoldier(Clone)")//aqui asigno el giro en los aires que va dar el enemigo antes de morir, algunos no giran en los aires.
                    {

                            cuerpo.AddForce(new Vector3(0, 1, 0), ForceMode.Impulse);
                            StartCoroutine("muerteGiros");
                    }
                    break;
            }
            switch (idTipoSprites)
            {

                case 0:
                    // Blinking starts 3 s after death; colorOff and colorOn then alternate until
                    // the object deactivates.
                    Invoke("colorOff", 3);
                    break;
                case 1:
                    // Collects every SpriteRenderer in the hierarchy, including one on this
                    // object, so that all of them blink together.
                    sprites = GetComponentsInChildren<SpriteRenderer>();
                    for (int i = 0; i < sprites.Length; i++)
                    {
                        colorSprites.Add(sprites[i].color);
                    }
                    Invoke("colorOff2", 3);
                    break;
            }
        }
        else
        {
            // Deactivation runs OnDisable at once, resetting health and flags; the explosion still
            // spawns afterwards at this transform's position.
            gameObject.SetActive(false);
            genPlotions();
        }
        // Runs on both death paths, so the follower recomputes its path.
        if(follow)
            follow.repath();
    }
    void genPlotions()
    {
        GameObject obj;
        obj = poolObjectEnemies.poolEnemies.GetXplotionsEnemy();
        // An exhausted pool returns null, in which case no explosion appears.
        if (obj == null) return;
        switch (idColorExplotion)
        {
            case 0:
                obj.GetComponent<SpriteRenderer>().color = Color.white;
                break;
            case 1:
                break;
        }
 
        // Position and rotation are set before activation, so the effect appears in place.
        obj.transform.position = transform.position;
        obj.transform.rotation = transform.rotation;
        obj.SetActive(true);
    }
    void OnCollisionExit(Collision col)
    {
        if (col.gameObject.tag == "suelo")
        {
        }
    }

    void OnCollisionEnter(Collision col)
    {
        // Works like the deathTrap trigger, but it deals 2 damage first; the knockback below then
        // runs even if that damage killed the enemy.
        if (col.gameObject.tag == "demoledor")
        {
            if (!bigHit)
            {
                gameObject.tag = "Untagged";
                restarSalud(2f);
                bigHit = true;
                cuerpo.velocity = new Vector3(cuerpo.velocity.x * 0f, cuerpo.velocity.y * 0f, cuerpo.velocity.y * 0f);
                machine.activarEstado(machine.Avatido);
                switch (idTrapHit)
                {
                    case 0:
                        if (col.gameObject.transform.rotation.y == 0)
                        {
                            cuerpo.AddForce(new Vector3(FX + 1, FY + 1, UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                        }
                        else
                        {
                            cuerpo.AddForce(new Vector3(-FX * 1.5f, FY + 1, UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                        }
                        break;
                    case 1:
                        if (col.gameObject.transform.rotation.y != 0)
                        {
                            cuerpo.AddForce(new Vector3(FX + 1, FY + 1, UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                        }
                        else
                        {
                            cuerpo.AddForce(new Vector3(-FX * 1.5f, FY + 1, UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
                        }
                        break;
                }
                NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);

                sonidoAsig();
                genHits();
                Invoke("normalizar", 0.3f);
            }
        }
    }

    void genHits()
    {
        GameObject obj;
        // Pooled hit effect placed at the enemy; it is skipped when the pool returns null.
        obj = poolObjectEnemies.poolEnemies.GetHits();
        if (obj == null) return;
        obj.transform.position = transform.position;
        obj.SetActive(true);
    }
    void colorOff2()
    {
        for (int i = 0; i < sprites.Length; i++)
        {
            // Re-reads each color before hiding it, so the restore uses the latest color rather
            // than the color at death.
            colorSprites[i] = sprites[i].color;
            sprites[i].color = Color.clear;
        }

        // Each phase lasts tiempoColor. Example: with 0.2 a cycle takes 0.4 s, so 20 cycles end
        // about 8 s after the blinking starts, or about 11 s after death.
        Invoke("colorOn2", tiempoColor);
    }
    void colorOn2()
    {
        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i].color = colorSprites[i];
        }
        Invoke("colorOff2", tiempoColor);
        timeToDisabled++;
        // Uses == 20, so timeToDisabled must start at 0; OnEnable resets it on every life.
        if (timeToDisabled == 20)
        {
            gameObject.SetActive(false);
        }

    }

    void colorOff()
    {
        sprite.color = Color.clear;

        Invoke("colorOn", tiempoColor);
    }
    void colorOn()
    {
        // Restores plain white rather than the sprite's earlier color.
        sprite.color = Color.white;
        Invoke("colorOff", tiempoColor);
        // Counted once per visible phase; deactivation triggers OnDisable, whose CancelInvoke
        // stops the loop.
        timeToDisabled++;
        if (timeToDisabled == 20)
        {
            gameObject.SetActive(false);
        }
    }

    void OnDisable()
    {
        // Zeroes velocity and cancels every pending Invoke (blinks, normalizar, normalidad,
        // AsignarVelocity), so none of them fires on a pooled, inactive enemy.
        cuerpo.velocity = new Vector3(cuerpo.velocity.x * 0f, cuerpo.velocity.y * 0f, cuerpo.velocity.z * 0f);
        CancelInvoke();
        muerto = false;
        // Full health for the next use; muerto is cleared just before so that the death check can
        // fire again.
        salud = trueSalud;
        switch (idTipoColisiones)
        {
            case 0:
                // Only the full collision mode uses the state machine and Avatido, so only it
                // resets them.
                machine.activarEstado(machine.inicialState);
                avatido.avatido = false;
                avatido.muerto = false;
                break;
            case 1:

                break;
        }
        bigHit = false;
        pain = false;
        idStrongTaunt = 0;
        // idactivDesact 1 hides every entry of partsToHide on disable, 2 shows them all, and 0
        // leaves them as they are.
        switch (idactivDesact)
        {
            case 0:
                break;
            case 1:
                for (int i = 0; i < partsToHide.Length; i++)
                {
                    partsToHide[i].SetActive(false);
                }
                break;
            case 2:
                for (int i = 0; i < partsToHide.Length; i++)
                {
                    partsToHide[i].SetActive(true);
                }
                break;
        }
        // Resetting the counter and stopping the coroutine lets the next death spin for its full
        // 50 steps.
        suma = 0;
        StopCoroutine("muerteGiros");
    }

}
