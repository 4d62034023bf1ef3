/*
 * Drives the player fighter. Update clamps the position to the limites bounds, reads the current
 * animator clip, and decides whether the fighter is grounded or flying. It also charges ki while
 * the ki input is held and turns keyboard or cross-platform input into rigidbody velocity, jumps
 * and the ki-costing beam. FixedUpdate spends a buffered CP press on a blast, halts idle motion
 * and feeds ground, walk and ki values to the animator. Blasts, beams, dust and trail sprites come
 * from pools filled in Start and reused while inactive. Flags such as choque, kameha, kamehaming,
 * ki and poder gate input, and Invoke timers clear them later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityStandardAssets.CrossPlatformInput;

public class warrior : MonoBehaviour {

    /// <summary>
    /// Animation clip names compared against clip[0].clip.name to tell whether a combo or strong
    /// hit is playing; movement, ki start and the blast are blocked while one runs.
    /// </summary>
    public string hit1 = "combo";
    public string hit2 = "combo2";
    public string hit3 = "combo3";
    public string sHit = "strong Punch";
    /// <summary>
    /// Clip names for the beam and the beam clash; jumping and the blast are refused while either
    /// clip plays.
    /// </summary>
    public string superPower = "KameHameHa";
    public string choqPoder = "manternerKameHa";

    /// <summary>
    /// Horizontal speed multiplied by the horizontal axis in Update; set to trueVelocityX by left
    /// or right input, and zeroed when idle in FixedUpdate, when firing a beam and by respaldo.
    /// </summary>
    public float velocidad = 10f;
    public float comboDuration = 1;
    /// <summary>
    /// Upward impulse used by the jump in Update.
    /// </summary>
    public float fuerzaSalto = 2;
    public float rangoSuelo = -1f;
    /// <summary>
    /// Delay in seconds between the beam press and crearKame spawning the beam.
    /// </summary>
    public float tiempoKameHa = 1.5f;
    /// <summary>
    /// Length of the downward ground raycast made in Update.
    /// </summary>
    public float hitDistance = 0.35f;
    /// <summary>
    /// Current ki. It rises 61 per second while charging and falls by kiForKame per beam, by
    /// ki4poder per blast and by 20 per second while flying.
    /// </summary>
    public float kiAcumulacion = 100f;
    /// <summary>
    /// Ki must exceed this value for flight to keep draining ki and for mode 1 to fly the fighter
    /// toward the boss.
    /// </summary>
    public float kiDismincionyminimok = 0.5f;
    /// <summary>
    /// Ki cost of a beam; the beam is refused while kiAcumulacion is below it.
    /// </summary>
    public float kiForKame = 200f;
    public float ki4poder = 50f;
    /// <summary>
    /// Cap for charging; Update stops adding ki and FixedUpdate ends charging once it is reached.
    /// </summary>
    public float maxKi = 500f;

    /// <summary>
    /// Initial size of each beam pool built in crearPoderes.
    /// </summary>
    public int cantidadKamehas = 2;
    /// <summary>
    /// Static reference to the instance whose Awake ran last; combinationAtack reads its ensuelo.
    /// </summary>
    public static warrior Twarrior;

    bool willGrow = true;
    /// <summary>
    /// Movement mode. 0 uses ground raycasts only. 1 adds boss tracking, paid flight and flying
    /// toward the boss. 2 takes the same input as 0 but skips the ground raycast in Update, so
    /// ensuelo keeps whatever value it had.
    /// </summary>
    public int IDTipoMovimiento;

    [HideInInspector]
    public List<GameObject> poderes;
    [HideInInspector]
    public List<GameObject> kamehas;
    [HideInInspector]
    public List<GameObject> kamehas2;
    [HideInInspector]
    public List<GameObject> polvos;
    [HideInInspector]
    public List<GameObject> sombraList;

    public Animator animator;

    /// <summary>
    /// Particle emitters switched on when ki charging starts and off in FixedUpdate when it ends.
    /// </summary>
    public EllipsoidParticleEmitter[] kis;

    /// <summary>
    /// podPosition is the spawn point for beams, basicPodPosition for basic blasts, and targetY the
    /// camera point moved between the fighter and the boss.
    /// </summary>
    public Transform podPosition;
    public Transform targetY;
    public Transform basicPodPosition;

    public GameObject power;
    public GameObject kamePower;
    public GameObject kamePower2;
    public GameObject dashPolvo;
    public GameObject shadow;
    public GameObject superKi;
    public bool ki;
    public bool sue;
    /// <summary>
    /// When true, acts like a held ki button in both Update and FixedUpdate.
    /// </summary>
    public bool kising;

    /// <summary>
    /// True from combinationAtack until finCombinationAtack; blocks movement, ki, the blast and the
    /// idle stop in FixedUpdate.
    /// </summary>
    public bool choque;

    /// <summary>
    /// ensuelo is the grounded state, volando is flight in mode 1, and sueloFly records whether the
    /// ground ray hit while flying, which ends flight on the next frame.
    /// </summary>
    public bool ensuelo;
    public bool volando;
    public bool sueloFly;

    /// <summary>
    /// While true, ki, jump, beam and blast are refused and FixedUpdate keeps horizontal speed at
    /// zero.
    /// </summary>
    public bool transformation;

    /// <summary>
    /// kameha lasts from the beam press until kamehaStop. kamehaming lasts until kamehamingGone,
    /// three seconds after the beam spawns, or until destroySuperPowers.
    /// </summary>
    public bool kameha;
    public bool kamehaming;

    public LayerMask layer;

    /// <summary>
    /// Set for one second when flight drain leaves ki within 0.3 of maxKi; while set, flight drains
    /// no ki.
    /// </summary>
    bool disminuirKi;

    /// <summary>
    /// Holds whether S went down this frame. TipoMovimiento runs before it is assigned in Update,
    /// so the air hit sees the previous frame's value.
    /// </summary>
    private bool C1;
    /// <summary>
    /// Lets the landing sound play once per landing; OnCollisionEnter sets it and FixedUpdate
    /// clears it once the fighter is airborne.
    /// </summary>
    bool touchGround;

    public Rigidbody body;
    /// <summary>
    /// In mode 1, fighter x minus target x; for example, fighter at 2 and boss at 5 gives -3,
    /// meaning the boss is to the right.
    /// </summary>
    public float resta;
    public float resta2;
    /// <summary>
    /// Walk value sent to the animator: 5 while a move key is pressed, 0 when stopped or attacking.
    /// </summary>
    public float moviendo;
    /// <summary>
    /// When 0, a ground collision moves targetY to the fighter's height; 1 leaves it.
    /// </summary>
    public int idTargetY;
    public float trueVelocityX;
    public float trueVelocityZ;
    /// <summary>
    /// Depth speed; Update applies half of it, scaled by the vertical axis.
    /// </summary>
    public float velocidadZ;
    /// <summary>
    /// Input source for movement axes: 0 reads Input, 1 reads CrossPlatformInputManager.
    /// </summary>
    public int idMovement;

    GameObject target;

    public saludWarrior salud;

    public AnimationClip comboClip, poderClip, kamehaClip;
    /// <summary>
    /// Clip info of animator layer 0, refreshed at the start of each Update and read there, in
    /// FixedUpdate and in Transformar.
    /// </summary>
    AnimatorClipInfo[] clip;

    doCombo docombo;

    public Light lighty;
    public AudioClip sonidoKame;
    public AudioClip kiInicia;
    public AudioClip pisar;

    private RaycastHit hit;
    /// <summary>
    /// 0 means the next idle physics step zeroes horizontal velocity; that step sets it to 1 so
    /// later idle steps leave velocity alone. Any move input resets it to 0.
    /// </summary>
    private int idDtener = 0;
    private bool dashGolpe;
    private bool CP;
    /// <summary>
    /// poder is true from the blast press until parar runs after poderClip's length. corriendo is
    /// true during the dash beam, so Update does not overwrite its velocity.
    /// </summary>
    private bool poder; 
    private bool corriendo;

    public float moveHorizontal;
    public float moveVertical;

    protected Collider coll;
    public AudioSource kiSound;

    public AudioSource reprod;

    SpriteRenderer spriteW;

    public int idTipoKame;

    public Color shadowColor;
    public Color colorTrans;

    transformations transWar;
    /// <summary>
    /// Velocity at Awake; it is only used multiplied by zero, which gives a zero vector.
    /// </summary>
    Vector3 cero;

    void Awake()
    {
        // Hands maxKi to the health bar before any ki is spent or gained.
        healthBar.healthB.establecerKi(maxKi);
        Twarrior = this;
        salud = GetComponent<saludWarrior>();
        coll = GetComponent<Collider>();
        animator = GetComponent<Animator>();
        body = GetComponent<Rigidbody>();
        docombo = GetComponent<doCombo>();
        // Start looks the target up too; this runs again one second after Awake for a boss state
        // machine that comes later.
        Invoke("findTarget", 1);
        // Registers under the name destroySuperPowers, which matches the public method of that
        // name below.
        NotificationCenter.DefaultCenter().AddObserver(this, "destroySuperPowers");
        spriteW = GetComponent<SpriteRenderer>();
        cero = body.velocity;
    }

    void Start()
    {
        // Takes the camera's targetY, which mode 1 repositions every frame.
        targetY = camara.cama.targetY;
        findTarget();

        // The pools are built here, so the pool getters and the launch methods need Start to have
        // run first.
        crearPoderes();
        sombraAmount();
        Instantiate(superKi, transform.position, Quaternion.identity);

        transWar = GetComponent<transformations>();
    }

    public void activarSuperKi()
    {
        superKi.transform.position = transform.position;
        superKi.SetActive(true);
    }

    /// <summary>
    /// Builds a new list of six inactive trail sprites tinted shadowColor, replacing any earlier
    /// list.
    /// </summary>
    public void sombraAmount()
    {
        sombraList = new List<GameObject>();
        for (int i = 0; i < 6; i++)
        {
            GameObject sombraNueva = (GameObject)Instantiate(shadow);
            sombraNueva.GetComponent<SpriteRenderer>().color = shadowColor;
            sombraNueva.SetActive(false);
            sombraList.Add(sombraNueva);
        }
    }

    /// <summary>
    /// Id 0 tints every trail sprite with colorTrans and id 1 restores shadowColor; other ids
    /// change nothing. The loop covers sprites added later by getSombra, which are not tinted when
    /// created.
    /// </summary>
    public void changeStelasColor(int id = 0)
    {
        switch (id)
        {
            case 0:
                for (int i = 0; i < sombraList.Count; i++)
                {
                    sombraList[i].GetComponent<SpriteRenderer>().color = colorTrans;
                }
                break;

            case 1:

                for (int i = 0; i < sombraList.Count; i++)
                {
                    sombraList[i].GetComponent<SpriteRenderer>().color = shadowColor;
                }
                break;
        }
    }

    /// <summary>
    /// Stops horizontal and depth motion but keeps vertical velocity, so a fall or jump continues.
    /// </summary>
    public void VporCero()
    {
        body.velocity = new Vector3(body.velocity.x * 0, body.velocity.y, body.velocity.z*0);
    }

    /// <summary>
    /// Returns the first inactive trail sprite in list order; the caller activates it.
    /// </summary>
    public GameObject getSombra()
    {
        for (int i = 0; i < sombraList.Count; i++)
        {
            if (sombraList[i].activeInHierarchy == false)
                return sombraList[i];
        }
        // willGrow stays true, so once all six trail sprites are active this pool grows like the
        // others instead of returning null.
        if (willGrow == false)
            return null;
        else
        {
            GameObject sombraNueva = (GameObject)Instantiate(shadow);
            sombraList.Add(sombraNueva);
            return sombraNueva;
        }
    }

    /// <summary>
    /// Fills four pools with inactive copies: eight blasts, cantidadKamehas of each beam and two
    /// dust effects. kamehas2 is filled only when kamePower2 is assigned.
    /// </summary>
    public void crearPoderes()
    {
        poderes = new List<GameObject>();
        for (int i = 0; i < 8; i++)
        {
            GameObject poderNuevo = (GameObject)Instantiate(power);
            poderNuevo.SetActive(false);
            poderes.Add(poderNuevo);
        }

        kamehas = new List<GameObject>();
        for (int i = 0; i < cantidadKamehas; i++)
        {
            GameObject kameNuevo = (GameObject)Instantiate(kamePower);
            kameNuevo.SetActive(false);
            kamehas.Add(kameNuevo);
        }

        if (kamePower2)
        {
            kamehas2 = new List<GameObject>();
            for (int i = 0; i < cantidadKamehas; i++)
            {
                GameObject kameNuevo = (GameObject)Instantiate(kamePower2);
                kameNuevo.SetActive(false);
                kamehas2.Add(kameNuevo);
            }
        }
        polvos = new List<GameObject>();
        for (int i = 0; i < 2; i++)
        {
            GameObject polvoNuevo = (GameObject)Instantiate(dashPolvo);
            polvoNuevo.SetActive(false);
            polvos.Add(polvoNuevo);
        }
    }

    //Encontrar un target, en este caso el boss
    void findTarget()
    {
        // When no boss exists, target keeps its previous value, which is null until one is found.
        if (stateMachineBoss.bossMachine)
        {
            target = stateMachineBoss.bossMachine.gameObject;
        }
    }

    public void disminuirVida(float pain)
    {
        salud.restarSalud(pain);
    }

    /// <summary>
    /// Cancelling crearKame means a beam whose spawn delay is still running never appears.
    /// </summary>
    public void destroySuperPowers()
    {
        kamehaming = false;
        kameha = false;
        CancelInvoke("crearKame");
        animator.SetBool("choqueDePoder", false);
    }

    /// <summary>
    /// Clash state: keeps kamehaming on and cancels the three-second timer that would clear it, so
    /// only destroySuperPowers ends it.
    /// </summary>
    public void choquePoder()
    {
        animator.SetBool("choqueDePoder", true);
        kamehaming = true;
        CancelInvoke("kamehamingGone");
    }

    /// <summary>
    /// Ids 0 and 1 behave the same. Any other id skips the switch and only clears meteor, leaving
    /// choque set.
    /// </summary>
    public void finCombinationAtack(int id = 0)
    {
        switch (id)
        {
            case 0:
                choque = false;
                // Stops all motion; gravity returns only when not flying, so a flying fighter
                // stays in the air.
                body.velocity = new Vector3(body.velocity.x * 0, body.velocity.y * 0, body.velocity.z * 0);
                if (!volando && !sueloFly)
                {
                    body.useGravity = true;
                }
                break;
            case 1:
                choque = false;
                body.velocity = new Vector3(body.velocity.x * 0, body.velocity.y * 0, body.velocity.z * 0);
                if (!volando && !sueloFly)
                {
                    body.useGravity = true;
                }
                break;
        }
        animator.SetBool("meteor", false);
    }
    //Animacion de hit normal
    public void combinationAtack()
    {
        if (choque == false)
        {
            Invoke("apagarDPunch",0.5f);
            moviendo = 0;
            choque = true;
            body.velocity = new Vector3(body.velocity.x * 0, body.velocity.y * 0, body.velocity.z * 0);
            if (!Twarrior.ensuelo)
            {
                animator.SetTrigger("combination");
            }
            animator.SetBool("meteor", true);
            body.useGravity = false;

            animator.SetBool("dashPunch", false);
        }
    }

    void apagarDPunch()
    {
        animator.SetBool("dashPunch", false);
    }

    public void velocidadZero()
    {
        body.velocity = cero * 0;
    }

    void stip() {
        kameha = false;
    }

    /// <summary>
    /// Uses the previous ensuelo to pick the ray length, then recasts from the centre down by half
    /// the collider height plus 0.1.
    /// </summary>
    void updateStated()
    {
        if (ensuelo)
        { 
            hitDistance = 0.35f;
        }
        else
        { 
            hitDistance = 0.15f;
        }
        if (Physics.Raycast (transform.position, Vector3.down, coll.bounds.extents.y + 0.1F, layer)) {
            ensuelo = true;
		} else {
			ensuelo = false;
		}
    }

    /// <summary>
    /// Flies straight at the target at the fighter's own depth. Copying z keeps LookAt turning in
    /// the x-y plane, and Translate moves trueVelocityX per second along the facing. Velocity is
    /// zeroed and gravity is off, so only this translation moves it, and setting volando puts
    /// Update into flight handling.
    /// </summary>
    void respaldo2()
    {
        volando = true;
        velocidad = 0;
        Vector3 posTarget = target.transform.position;
        posTarget.z = transform.position.z;
        transform.LookAt(posTarget);
        transform.Translate(Vector3.forward * trueVelocityX * Time.deltaTime);
        body.useGravity = false;
        body.velocity = new Vector3(body.velocity.x * 0, body.velocity.y * 0, body.velocity.z * 0);
    }

    /// <summary>
    /// Same as respaldo2 but looks at the target's full position, so depth changes too.
    /// </summary>
    void respaldo()
    {
        volando = true;
        velocidad = 0;
        transform.LookAt(target.transform);
        transform.Translate(Vector3.forward * trueVelocityX * Time.deltaTime);
        body.useGravity = false;
        body.velocity = new Vector3(body.velocity.x * 0, body.velocity.y * 0, body.velocity.z * 0);
    }

    /// <summary>
    /// Runs every Update before the movement block and chooses speeds and facing from input; Update
    /// then applies them as velocity. Each mode skips input while attacking, charging, firing or
    /// dead.
    /// </summary>
    void TipoMovimiento()
    {
        switch (IDTipoMovimiento)
        {
            case 0:
                // Modes 0 and 2 also refuse input while the hit1 clip plays; mode 1 instead checks
                // kamehaming and tests the clips per direction.
                if (choque == false && kameha == false && this.ki == false && this.poder == false && salud.muerto == false && (clip[0].clip.name != hit1))
                {
                    if (ensuelo == false)
                    {
                        if (C1 == true || CrossPlatformInputManager.GetButtonDown("combo"))
                        {
                            animator.SetBool("airHit", true);
                        }
                    }

                    if (Input.GetKey(KeyCode.RightArrow) || CrossPlatformInputManager.GetAxis("Horizontal") > 0.0f){
                        velocidad = trueVelocityX;
                        // Facing right is yaw 0 and left is yaw 180. The rest of the class reads
                        // rotation.y == 0 as facing right, since the quaternion's y is 0 only at
                        // yaw 0.
                        transform.eulerAngles = new Vector3(0, 0, 0);
                        moviendo = 5;
                        idDtener = 0;
                    }
                    if (Input.GetKey(KeyCode.LeftArrow) || CrossPlatformInputManager.GetAxis("Horizontal") < 0.0f)
                    {
                        velocidad = trueVelocityX;
                        transform.eulerAngles = new Vector3(0, 180, 0);
                        moviendo = 5;
                        idDtener = 0;
                    }

                    // Both vertical directions set the same positive speed; the sign comes from
                    // the vertical axis when Update builds the velocity.
                    if (Input.GetAxis("Vertical") > 0 || CrossPlatformInputManager.GetAxis("Vertical") > 0.99f)
                    {
                        velocidadZ = trueVelocityZ;
                        moviendo = 5;
                        idDtener = 0;
                    }
                    if (Input.GetAxis("Vertical") < 0 || CrossPlatformInputManager.GetAxis("Vertical") < -0.99f)
                    {
                        velocidadZ = trueVelocityZ;
                        moviendo = 5;
                        idDtener = 0;
                    }
                }
                break;
            case 1:
                // Mode 1 needs target set, as it reads the boss position every frame.
                resta = transform.position.x - target.transform.position.x;
                if (choque == false && this.poder == false && kameha == false && this.ki == false && kamehaming == false && salud.muerto == false)
                {
                    if (ensuelo == false)
                    {

                        if (C1 == true || CrossPlatformInputManager.GetButtonDown("combo"))
                        { 
                             animator.SetBool("airHit", true);
                        }
                    }

                    if (Input.GetKey(KeyCode.RightArrow) || CrossPlatformInputManager.GetAxis("Horizontal") > 0.0f)
                    {
                        // Pressing toward the boss with spare ki and no combo, hit, charge or
                        // transformation flies at it instead of walking. For example, resta -3
                        // with right held calls respaldo2, and velocidad stays 0.
                        if(resta < 0 && kiAcumulacion > kiDismincionyminimok && docombo.nume == 0 && choque == false
                            && transformation == false && salud.golpeado == false && ki == false && clip[0].clip.name != hit1
                        && clip[0].clip.name != hit2 && clip[0].clip.name != hit3 && clip[0].clip.name != sHit)
                            respaldo2();
                        else
                            velocidad = trueVelocityX;
                        transform.eulerAngles = new Vector3(0, 0, 0);
                        moviendo = 5;
                        idDtener = 0;
                    }
                    if (Input.GetKey(KeyCode.LeftArrow) || CrossPlatformInputManager.GetAxis("Horizontal") < 0.0f)
                    {

                        if (resta > 0 && kiAcumulacion > kiDismincionyminimok && docombo.nume == 0 && choque == false
                            && transformation == false && salud.golpeado == false && ki == false && clip[0].clip.name != hit1
                        && clip[0].clip.name != hit2 && clip[0].clip.name != hit3 && clip[0].clip.name != sHit)
                            respaldo2();
                        else
                            velocidad = trueVelocityX;
                        transform.eulerAngles = new Vector3(0, 180, 0);
                        moviendo = 5;
                        idDtener = 0;
                    }

                    // Mode 1 uses the arrow keys and a 0.98 threshold, the same value FixedUpdate
                    // uses to clear the depth speed.
                    if (Input.GetKey(KeyCode.UpArrow) || CrossPlatformInputManager.GetAxis("Vertical") > 0.98f)
                    {
                        velocidadZ = trueVelocityZ;
                        moviendo = 5;
                        idDtener = 0;
                    }
                    if (Input.GetKey(KeyCode.DownArrow) || CrossPlatformInputManager.GetAxis("Vertical") < -0.98f)
                    {
                        velocidadZ = trueVelocityZ;
                        moviendo = 5;
                        idDtener = 0;
                    }
                }
                break;
            case 2:
                if (choque == false && kameha == false && this.ki == false && this.poder == false && salud.muerto == false
                && (clip[0].clip.name != hit1))
                {
                    if (ensuelo == false)
                    {
                        if (C1 == true || CrossPlatformInputManager.GetButtonDown("combo"))
                        {  
                            animator.SetBool("airHit", true);
                        }
                    }
                    if (Input.GetKey(KeyCode.RightArrow) || CrossPlatformInputManager.GetAxis("Horizontal") > 0.0f)
                    {
                        velocidad = trueVelocityX;
                        transform.eulerAngles = new Vector3(0, 0, 0);
                        moviendo = 5;
                        idDtener = 0;
                    }
                    if (Input.GetKey(KeyCode.LeftArrow) || CrossPlatformInputManager.GetAxis("Horizontal") < 0.0f)
                    {
                        velocidad = trueVelocityX;
                        transform.eulerAngles = new Vector3(0, 180, 0);
                        moviendo = 5;
                        idDtener = 0;
                    }

                    if (Input.GetAxis("Vertical") > 0 || CrossPlatformInputManager.GetAxis("Vertical") > 0.99f)
                    {
                        velocidadZ = trueVelocityZ;
                        moviendo = 5;
                        idDtener = 0;
                    }
                    if (Input.GetAxis("Vertical") < 0 || CrossPlatformInputManager.GetAxis("Vertical") < -0.99f)
                    {
                        velocidadZ = trueVelocityZ;
                        moviendo = 5;
                        idDtener = 0;
                    }
                }
                break;

        }



    }
    
    

    /// <summary>
    /// Calls salud.normalidad one second later.
    /// </summary>
    public void normalizarGoleado()
    {
        Invoke("normalizar", 1f);
    }
    void normalizar()
    {
        salud.normalidad();
    }

    void Update()
    {
        // Keeps the fighter inside the limites box; downward y is only limited at -100.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, limites.Limits.minX, limites.Limits.maxX),
                                         Mathf.Clamp(transform.position.y, -100, limites.Limits.maxY),
                                         Mathf.Clamp(transform.position.z, limites.Limits.minZ, limites.Limits.maxZ));
        clip = animator.GetCurrentAnimatorClipInfo(0);

        switch (IDTipoMovimiento)
        {
            case 0:
                ensuelo = Physics.Raycast(transform.position, -transform.up, hitDistance, layer);
                break;
            case 1:
                // Midpoint of fighter and boss: fighter (0,0,0) and boss (4,2,0) place targetY at
                // (2,1,0).
                targetY.position = centerOfChars(transform.position, stateMachineBoss.bossMachine.transform.position);
                if (volando == false)
                {
                    ensuelo = Physics.Raycast(transform.position, -transform.up, hitDistance, layer);
                }
                else
                {
                    // Flight counts as grounded, so ki charging, the beam and the blast, which all
                    // require ensuelo, work while flying.
                    ensuelo = true;
                    if (kiAcumulacion > kiDismincionyminimok && transformation == false && this.ki == false && kamehaming == false &&
                        choque == false && sueloFly == false && disminuirKi == false)
                    {
                        // Flight costs 20 ki per second, for example about 0.33 per frame at 60
                        // frames per second.
                        float kiVuelo = 20f * Time.deltaTime;
                        kiAcumulacion -= kiVuelo;
                        healthBar.healthB.vaciarKi(kiVuelo);
						healthBar.healthB.vaciarBtns();

                        if (kiAcumulacion > maxKi - 0.3f)
                        {
                            disminuirKi = true;
                            Invoke("kiDisminuir", 1);
                        }
                    }
                    // Flight ends when ki falls below 1 or when the previous frame's ground ray
                    // hit.
                    if (kiAcumulacion < 1 || sueloFly == true)
                    {
                        body.useGravity = true;
                        volando = false;
                    }
                    if (choque == false && clip[0].clip.name != superPower && clip[0].clip.name != choqPoder)
                    {
                        // While flying, the jump button drops out of flight instead of jumping.
                        if (Input.GetKeyDown(KeyCode.A) || CrossPlatformInputManager.GetButtonDown("Jump"))
                        {
                            ensuelo = false;
                            body.useGravity = true;
                            volando = false;
                        }
                    }
                    // Read on the next frame by the check above.
                    sueloFly = Physics.Raycast(transform.position, -transform.up, hitDistance, layer);
                }
     
                break;
            case 2:
                break;
        }
        
        

        if (Input.GetKey(KeyCode.E) || CrossPlatformInputManager.GetButton("ki") || kising)
        {
            // Charging starts only once per hold, when grounded and idle and below maxKi; it also
            // plays the start sound and the loop sound.
            if (ensuelo == true && this.ki == false && salud.golpeado == false && choque == false
                && transformation == false && docombo.nume == 0 && kiAcumulacion < maxKi)
            {
                this.ki = true;
                body.velocity = cero * 0;
                for (int i = 0; i < kis.Length; i++)
                {
                    kis[i].emit = true;
                }
                reproducirSonido();
                kiSound.Play();
                if (transform.rotation.y != 0)
                {
                    kis[0].transform.position = new Vector3(kis[0].transform.position.x,
                                                        kis[0].transform.position.y, transform.position.z + 0.1f);
                }
                else
                {
                    kis[0].transform.position = new Vector3(kis[0].transform.position.x,
                                            kis[0].transform.position.y, transform.position.z + 0.1f);
                }
            }
        }
        // Adds 61 ki per second, so 100 to 500 takes about 6.6 seconds; the last frame can
        // overshoot maxKi slightly, which FixedUpdate then treats as full.
        if (this.ki == true && kameha == false && kamehaming == false && kiAcumulacion 
                      < maxKi && salud.golpeado == false && Time.timeScale != 0)
        {
            kiAcumulacion += 61f * Time.deltaTime;
            healthBar.healthB.llenarKi(1, kiAcumulacion);
        }

        // CP holds the press until the next FixedUpdate reads and clears it, so a frame without a
        // physics step does not lose it.
        if (Input.GetKeyDown(KeyCode.W) || CrossPlatformInputManager.GetButtonDown("poder"))
            CP = true;

        //------------------MovimientosMagicos-------------------
        TipoMovimiento();

        //------------------------Movimiento--------------------
        if (choque == false && this.poder == false && salud.golpeado == false && this.ki == false && (clip[0].clip.name != hit1)
        && (clip[0].clip.name != hit2) && (clip[0].clip.name != hit3) && clip[0].clip.name != sHit)
        {
            switch (idMovement)
            {
                case 0:
                    moveHorizontal = Input.GetAxis("Horizontal");
                    moveVertical = Input.GetAxis("Vertical");
                    break;
                case 1:
                    moveHorizontal = CrossPlatformInputManager.GetAxis("Horizontal");
                    moveVertical = CrossPlatformInputManager.GetAxis("Vertical");
                    break;

            }
            
            // Example: axis 1 with velocidad 6 and velocidadZ 4 gives an x speed of 6 and a z
            // speed of 2. Velocity is left alone during a combo step or the dash beam so their
            // forces stand.
            if (docombo.nume == 0 && corriendo == false)
            {
                body.velocity = new Vector3(moveHorizontal * velocidad,
                                            body.velocity.y,
                                            moveVertical * (velocidadZ / 2));
            }
            
            //--------------------------------------------
            C1 = Input.GetKeyDown(KeyCode.S);
            //--------------------------------------------
            if (kamehaming == false && docombo.nume != 1 && kiAcumulacion >= kiForKame && kameha == false && ensuelo == true && transformation == false)
            {
                if (Input.GetKeyDown(KeyCode.Q) || CrossPlatformInputManager.GetButtonDown("kameha"))
                {
                    if (salud.muerto == false)
                    {
                        
                        moviendo = 0;
                        // The cost is paid at the press, before the spawn delay, so
                        // destroySuperPowers during the delay keeps the ki spent.
                        kiAcumulacion -= kiForKame;
                        healthBar.healthB.vaciarKi(kiForKame);
                        kameha = true;
                        kamehaming = true;
                        // In flight mode, gravity stays off for the beam so the fighter does not
                        // fall.
                        if (IDTipoMovimiento != 0 && volando)
                        {
                            body.useGravity = false;
                        }

                        AudioSource.PlayClipAtPoint(sonidoKame, transform.position, 0.1f);
                        

                        velocidad = 0;
                        velocidadZ = 0;
                        animator.SetTrigger("kameha");
                        CancelInvoke("kamehaStop");
                        // Replacing a pending kamehaStop makes kameha end one beam-clip length
                        // after the latest press.
                        Invoke("kamehaStop", kamehaClip.length);
                        Invoke("crearKame", tiempoKameHa);
                        if (target)
                        {
                            // Notifies the boss through its saludBoss component's atacar.
                            target.GetComponent<saludBoss>().atacar();
                        }
                        healthBar.healthB.vaciarBtns();
                        
                    }
                }
            }
            // Jump needs real ground contact: volando must be false, since flight forces ensuelo
            // true.
            if (transformation == false && ensuelo == true && clip[0].clip.name != superPower 
                && clip[0].clip.name != choqPoder && volando == false)
            {
                if (Input.GetKeyDown(KeyCode.A) || CrossPlatformInputManager.GetButtonDown("Jump"))
                {
                    
                    animator.SetBool("airHit", false);
                    // The Vector2 widens to a Vector3 with z 0, giving a purely upward impulse.
                    body.AddForce(new Vector2(0, fuerzaSalto), ForceMode.Impulse);
                }
            }
        }
    }

    /// <summary>
    /// P switches time scale to 0.1 unless it already is 0.1, in which case it returns to 1.
    /// </summary>
    void camaraLenta()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            if (Time.timeScale != 0.1f)
            {
                Time.timeScale = 0.1f;
            } else
            {
                Time.timeScale = 1;
            }
        }
    }
    void reproducirSonido()
    {
        reprod.clip = kiInicia;
        reprod.Play();
    }

    void kiDisminuir()
    {
        disminuirKi = false;
    }
    public void crearShadow()
    {
        // Each call queues the next one 0.02 s later, so trail sprites keep spawning until a
        // CancelInvoke on crearShadow. A call while a chain runs replaces its pending step, so
        // one chain runs.
        crearSombra();
        CancelInvoke("crearShadow");
        Invoke("crearShadow", 0.02f);
    }

    /// <summary>
    /// The force helpers that zero velocity first make each impulse set a known speed, impulse
    /// divided by mass, instead of adding to the current motion.
    /// </summary>
    public void agregarFuerza(float fuerzaJump)
    {
        body.velocity = new Vector3(body.velocity.x * 0, body.velocity.y * 0, body.velocity.z * 0);
        body.AddForce(new Vector2(0, fuerzaJump), ForceMode.Impulse);

    }
    public void agregarFuerzaX(float fuerzaX)
    {
        body.velocity = new Vector3(body.velocity.x * 0, body.velocity.y * 0, body.velocity.z * 0);
        body.AddForce(new Vector2(fuerzaX, 0), ForceMode.Impulse);

    }

    /// <summary>
    /// ForceMode.Force is scaled by the physics step, so a single call nudges far less than the
    /// impulse helpers.
    /// </summary>
    public void agregarVelocidad(float vx, float vy, float vz)
    {
        body.AddForce(new Vector3(vx, vy, vz), ForceMode.Force);
    }

    public void agregarFuerza2(float fuerzaJump, float fuerzaX)
    {
        body.velocity = new Vector3(body.velocity.x * 0, body.velocity.y * 0, body.velocity.z * 0);
        body.AddForce(new Vector2(fuerzaX, fuerzaJump), ForceMode.Impulse);

    }
    /// <summary>
    /// Ends the beam pose and the dash-beam lock on velocity.
    /// </summary>
    void kamehaStop()
    {
        kameha = false;
        corriendo = false;
    }

    /// <summary>
    /// Id 0 clears poder after comboClip's length; ids 1 and 2 both fire the combo2 trigger.
    /// </summary>
    void combosSwitch(int idCombo = 0)
    {
        switch (idCombo)
        {
            case 0:
                Invoke("parar", comboClip.length);
                break;
            case 1:
                animator.SetTrigger("combo2");
                break;
            case 2:
                animator.SetTrigger("combo2");
                break;
        }
    }

    /// <summary>
    /// Enables the transformations component only when grounded and fully idle, and dims the health
    /// bar's transform button.
    /// </summary>
    public void Transformar()
    {
        if (ensuelo == true && docombo.nume == 0 && choque == false && clip[0].clip.name != choqPoder
            && salud.golpeado == false && salud.muerto == false && kameha == false && this.poder == false && this.ki == false)
        {
            transWar.enabled = true;
            healthBar.healthB.trandBtnImg.color = healthBar.healthB.colorOff;
        }
    }
    public void DesactivarTrans()
    {
        transWar.desactivarTrans();
    }

    void FixedUpdate()
    {
        if (choque == false && salud.golpeado == false)
        {
            // The blast costs ki4poder. The projectile spawns 0.13 seconds into the animation and
            // poder clears after poderClip's length.
            if (kiAcumulacion >= ki4poder && CP == true && ensuelo == true && transformation == false && this.poder == false 
                && this.ki == false && salud.golpeado == false && choque == false && docombo.nume == 0 && clip[0].clip.name 
                != superPower && clip[0].clip.name != choqPoder)
            {
                kiAcumulacion -= ki4poder;
                moviendo = 0;
                healthBar.healthB.vaciarKi(ki4poder);
                this.poder = true;
                animator.SetTrigger("poder");
                Invoke("getPoderes", 0.13f);
                Invoke("parar", poderClip.length);
                healthBar.healthB.vaciarBtns();
            }


            // && binds before ||, so this reads as (no combo step and both cross-platform axes at
            // zero) or the hit1 clip or poder or transformation.
            if (docombo.nume == 0 && CrossPlatformInputManager.GetAxis("Vertical") == 0 && CrossPlatformInputManager.GetAxis("Horizontal") == 0
                 || (clip[0].clip.name == hit1 || this.poder == true || transformation == true))
            {
                moviendo = 0;
                velocidad = 0;
                velocidadZ = 0;
                switch (idDtener)
                {
                    case 0:
                        body.velocity = new Vector3(body.velocity.x * 0, body.velocity.y, body.velocity.z * 0);
                        idDtener = 1;
                        break;
                    case 1:
                        //Do nothing
                        break;
                }

            }

            // The depth speed survives only while the vertical axis is past ±0.98.
            if (CrossPlatformInputManager.GetAxis("Vertical") < 0.98f && CrossPlatformInputManager.GetAxis("Vertical") > -0.98f)
            {
                velocidadZ = 0;
            }
        }
        // Cleared on every step, so a press that did not qualify for a blast is dropped, not kept
        // for later.
        CP = false;

        // Any of these ends charging: key released, airborne, hit, in a combination attack, in
        // combo step 1 or at full ki.
        if ((!Input.GetKey(KeyCode.E) && !CrossPlatformInputManager.GetButton("ki") && !kising) || ensuelo == false 
            || salud.golpeado == true || choque == true || docombo.nume == 1 || kiAcumulacion >= maxKi)
        {
            for (int i = 0; i < kis.Length; i++)
            {
                kis[i].emit = false;
            }
            this.ki = false;
            kiSound.Stop();
        }
        // ensuelo is already true in flight, so the animator sees flight as ground.
        animator.SetBool("suelo", ensuelo);
        animator.SetFloat("walk", moviendo);
        animator.SetBool("ki", this.ki);
        if (ensuelo == false)
        {
            touchGround = false;
        }
    }

    /// <summary>
    /// The pool getters share one pattern: return the first inactive entry, else instantiate a new
    /// copy, add it to the list and return it.
    /// </summary>
    public GameObject getpolvos()
    {
        for (int i = 0; i < polvos.Count; i++)
        {
            if (polvos[i].activeInHierarchy == false)
                return polvos[i];
        }
        if (willGrow == false)
            return null;
        else
        {
            GameObject polvoNuevo = (GameObject)Instantiate(dashPolvo);
            polvos.Add(polvoNuevo);
            return polvoNuevo;
        }
    }

    public GameObject getKamehas()
    {
        for (int i = 0; i < kamehas.Count; i++)
        {
            if (kamehas[i].activeInHierarchy == false)
                return kamehas[i];
        }
        if (willGrow == false)
            return null;
        else
        {
            GameObject kameNuevo = (GameObject)Instantiate(kamePower);
            kamehas.Add(kameNuevo);
            return kameNuevo;
        }
    }

    public GameObject getKamehas2()
    {
        for (int i = 0; i < kamehas2.Count; i++)
        {
            if (kamehas2[i].activeInHierarchy == false)
                return kamehas2[i];
        }
        if (willGrow == false)
            return null;
        else
        {
            GameObject kameNuevo = (GameObject)Instantiate(kamePower2);
            kamehas2.Add(kameNuevo);
            return kameNuevo;
        }
    }
    
    /// <summary>
    /// Spawns a second-type beam at podPosition, with poder.inversa set when the fighter faces
    /// left.
    /// </summary>
    public void lanzarKameha2()
    {
        GameObject kom = getKamehas2();
        if (kom == null)
            return;
        kom.transform.position = podPosition.transform.position;
        if (transform.rotation.y == 0)
            kom.GetComponent<poder>().inversa = false;
        else
            kom.GetComponent<poder>().inversa = true;
        kom.SetActive(true);
    }

    public void crearSombra()
    {
        GameObject shaw = getSombra();
        if(shaw == null)
        {
            return;
        }
        shaw.GetComponent<SpriteRenderer>().sprite = spriteW.sprite;
        if (transform.rotation.y != 0)
        {
            shaw.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.1f);
        }
        else
        {
            shaw.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.1f);
        }
        shaw.transform.rotation = transform.rotation;
        shaw.SetActive(true);
    }

    public void lanzarKameha()
    {

        GameObject kom = getKamehas();
        if (kom == null)
            return;
        kom.transform.position = podPosition.transform.position;
        if (transform.rotation.y == 0)
            kom.GetComponent<poder>().inversa = false;
        else
            kom.GetComponent<poder>().inversa = true;
        kom.SetActive(true);
    }

    /// <summary>
    /// While kameha holds, spawns another beam from the pool every 0.03 seconds. Once kamehaStop
    /// clears kameha, the chain stops and posts activarSpecialAtack 0.2 seconds later.
    /// </summary>
    void specialPo()
    {
        if (kameha)
        {
            GameObject kom = getKamehas();
            if (kom == null)
                return;
            kom.transform.position = podPosition.transform.position;
            kom.SetActive(true);
            Invoke("specialPo", 0.03f);
        } else
        {
            CancelInvoke("specialPo");
            Invoke("specialAtack", 0.2f);
        }
    }

    void specialAtack()
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "activarSpecialAtack");
    }

    public GameObject getPowers()
    {
        for (int i = 0; i < poderes.Count; i++)
        {
            if (poderes[i].activeInHierarchy == false)
                return poderes[i];
        }
        if (willGrow == false)
            return null;
        else
        {
            GameObject poderNuevo = (GameObject)Instantiate(power);
            poderes.Add(poderNuevo);
            return poderNuevo;
        }
    }
    void getPoderes()
    {
        GameObject pod = getPowers();
        if (pod == null)
            return;
        pod.transform.position = basicPodPosition.transform.position;
        if (transform.rotation.y == 0)
            pod.GetComponent<poder>().inversa = false;
        else
            pod.GetComponent<poder>().inversa = true;
        pod.SetActive(true);
    }
    void parar()
    {
        this.poder = false;
    }

    /// <summary>
    /// Sets inversa on the prefab itself, so the instance created next copies that facing.
    /// </summary>
    void crearPoder()
    {
        if (transform.rotation.y == 0)
            power.GetComponent<poder>().inversa = false;
        else
            power.GetComponent<poder>().inversa = true;
        Instantiate(power, podPosition.transform.position, Quaternion.identity);
    }

    /// <summary>
    /// Posts a shake with 0.5, then fires by idTipoKame: 0 is one beam, 1 a beam stream, 2 a dash
    /// with an x impulse of 7 toward the facing, and 3 nothing. kamehaming clears three seconds
    /// later unless choquePoder cancels it.
    /// </summary>
    public void crearKame()
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.5f);
        switch (idTipoKame) {
            case 0:
                lanzarKameha();
            break;
            case 1:
                specialPo();
            break;
            case 2:
                // Keeps Update from overwriting the dash velocity until kamehaStop.
                corriendo = true;
                animator.SetBool("asestado", false);
                if (transform.rotation.y == 0)
                {
                    agregarFuerzaX(7);
                }
                else
                {
                    agregarFuerzaX(-7);
                }
            break;
            case 3:
            break;
        }
        Invoke("kamehamingGone", 3f);
    }

    void kamehamingGone()
    {
        kamehaming = false;
    }

    /// <summary>
    /// Sets only the vertical velocity, to the argument (0 by default); x and z are kept.
    /// </summary>
    public void zeroYZ(float velocidad = 0)
    {
        body.velocity = new Vector3(body.velocity.x, velocidad, body.velocity.z);
    }
    
    void OnCollisionEnter(Collision colli)
    {
        if (colli.gameObject.tag == "suelo")
        {
            // Plays the landing sound only when the ground ray already reports contact and no
            // landing sound has played since leaving the ground.
            if (!touchGround && ensuelo)
            {
                touchGround = true;
                reprod.clip = pisar;
                reprod.Play();
            }
            switch (idTargetY)
            {
                case 0:
                    targetY.position = new Vector3(targetY.position.x, transform.position.y, targetY.position.z);
                    break;
                case 1:
                    //Do nothing
                    break;
            }
        }
    }

    public void levantar()
    {
        salud.levantar();
    }

    /// <summary>
    /// Midpoint of the two positions, used as the mode 1 camera target.
    /// </summary>
    private Vector3 centerOfChars(Vector3 pCharPos1 ,Vector3 pCharPos2)
    {
        return (pCharPos1 + pCharPos2) * 0.5f;
    }
}
