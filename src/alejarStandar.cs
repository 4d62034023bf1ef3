/*
 * Enemy state that backs away from warrior.Twarrior along x for a random time, then picks its next
 * action at random from probabilidadesAlejar. Control runs activarAlejar → terminar → OtherState,
 * driven by Invoke timers that CancelInvoke clears whenever a new branch takes over. OtherState
 * either hands control back to machine.enemieFollow, retreats again, or queues one of three
 * attacks or a jump. Each of those later calls machine.activarEstado and disables this component.
 * Update moves the body only while detener is false, and also turns the enemy to face the warrior
 * according to idRotacionY.
 */
using UnityEngine;

public class alejarStandar : MonoBehaviour {

    public float velocida = 0.5f;
    public float distancia;
    Rigidbody cuerpo;
    public float tiempoTermino = 1.5f;
    bool detener;
    stateMachine machine;
    /// <summary>
    /// Action codes 0–5, each entry equally likely, so repeating a code weights it: {0,0,2} picks
    /// follow two times in three. An unknown code does nothing, leaving the enemy stopped with no
    /// timer pending.
    /// </summary>
    public int[] probabilidadesAlejar;
    Animator animator;
    /// <summary>
    /// Only element 0 is read, and its length times bigAtack.
    /// </summary>
    public AnimationClip[] bigAttacks;
    saludMalotes salud;
    private Avatido avatido;
    public MonoBehaviour specialScript;
    public MonoBehaviour jumpScript;
    public float resta;
    float resta2;
    /// <summary>
    /// 0 gives y=0 when the enemy is right of the warrior, 1 swaps the two angles, and any other
    /// value leaves rotation alone.
    /// </summary>
    public int idRotacionY;

    void Awake()
    {
        cuerpo = GetComponent<Rigidbody>();
        machine = GetComponent<stateMachine>();
        animator = GetComponent<Animator>();
        salud = GetComponent<saludMalotes>();
        avatido = GetComponent<Avatido>();
    }

    void activarAlejar()
    {
        // Drops any pending terminar, OtherState or attack so timers do not stack when the retreat
        // restarts.
        CancelInvoke();
        resta = Camera.main.transform.position.x - transform.position.x;
        // The retreat runs only within 2.8 units of the camera on x: camera 10 and enemy 8 gives
        // 2, so it retreats; enemy 6 gives 4, so it goes straight to terminar.
        if(resta < 2.8f && resta > -2.8f)
        {
            detener = false;
            // The sign is captured once, so the retreat direction stays fixed even if the warrior
            // crosses over.
            distancia = warrior.Twarrior.transform.position.x - this.transform.position.x;
            Invoke("terminar", Random.Range(0.8f, tiempoTermino));
        }
        else
        {
            terminar();
        }
    }

    void OnEnable()
    {
        activarAlejar();
    }


    void Update()
    {
        // Positive when the enemy is to the right of the warrior; used only for facing.
        resta2 = transform.position.x - warrior.Twarrior.transform.position.x;
        // Avatido, pain and bigHit pause the walk without ending the state; y and z velocity are
        // always kept as they are.
        if (!detener && !avatido.avatido && !salud.pain && !salud.bigHit)
        {
            // A negative distancia means the warrior was to the left, so +velocida moves right,
            // away from it.
            if (distancia < 0)
            {
                cuerpo.velocity = new Vector3(velocida, cuerpo.velocity.y, cuerpo.velocity.z);
                machine.animator.SetFloat("backWalk", 1);
            }
            else
            {
                cuerpo.velocity = new Vector3(-velocida, cuerpo.velocity.y, cuerpo.velocity.z);
                machine.animator.SetFloat("backWalk", 1);
            }
        }
        else 
        {
            machine.animator.SetFloat("backWalk", 0);
        }
        switch (idRotacionY)
        {
            case 0:
                if (resta2 > 0)
                {
                    transform.eulerAngles = new Vector3(0, 0, 0);
                }
                else
                {
                    transform.eulerAngles = new Vector3(0, 180, 0);
                }
                break;
            case 1:
                if (resta2 > 0)
                {
                    transform.eulerAngles = new Vector3(0, 180, 0);
                }
                else
                {
                    transform.eulerAngles = new Vector3(0, 0, 0);
                }
                break;
        }
    }

    void terminar()
    {
        // Only touches the animator while it is active.
        if (machine.animator.isActiveAndEnabled)
        {
            machine.animator.SetFloat("backWalk", 0);
        }
        detener = true;
        // Only x is zeroed, so a fall or vertical motion continues.
        cuerpo.velocity = new Vector3(cuerpo.velocity.x*0, cuerpo.velocity.y, cuerpo.velocity.z);
        // Waits 0 to 1.5 seconds before choosing the next action.
        Invoke("OtherState",Random.Range(0,1.5f));
    }

    void OtherState()
    {
        // The integer Random.Range excludes its upper bound, so every index can be drawn.
        switch (probabilidadesAlejar[Random.Range(0,probabilidadesAlejar.Length)])
        {
            case 0:
                machine.activarEstado(machine.enemieFollow);
                break;
            case 1:
                // Restarts the retreat, including the camera-distance check.
                activarAlejar();
                break;
            // Codes 2 to 5 stop the walk, clear timers and wait 0–5 s before bigAtack, bigAtack2,
            // bigAtack3 or bigJump, in that order.
            case 2:
                detener = true;
                CancelInvoke();
                machine.animator.SetFloat("backWalk", 0);
                detener = true;
                Invoke("bigAtack", Random.Range(0f, 5f));
                break;
            case 3:
                detener = true;
                CancelInvoke();
                machine.animator.SetFloat("backWalk", 0);
                detener = true;
                Invoke("bigAtack2", Random.Range(0f, 5f));
                break;
            case 4:
                detener = true;
                CancelInvoke();
                machine.animator.SetFloat("backWalk", 0);
                detener = true;
                Invoke("bigAtack3", Random.Range(0f, 5f));
                break;
            case 5:
                detener = true;
                CancelInvoke();
                machine.animator.SetFloat("backWalk", 0);
                detener = true;
                Invoke("bigJump", Random.Range(0f, 5f));
                break;
        }
    }

    void bigJump()
    {
        // jumpScript does the jumping; this component only sets the taunt id and checks for
        // landing after 3 s.
        jumpScript.enabled = true;
        CancelInvoke();
        animator.SetTrigger("lanza");
        Invoke("finishJump", 3f);
        salud.idStrongTaunt = 1;
    }

    void bigAtack()
    {
        CancelInvoke();
        animator.SetTrigger("lanza");
        Invoke("finishBigAttack", bigAttacks[0].length);
    }

    void finishJump()
    {
        // Polls every second until machine.enSuelo, so the state cannot end mid-air.
        if (machine.enSuelo)
        {
            salud.idStrongTaunt = 0;
            if(salud.stela)
            {
                salud.stela.enabled = false;
            }
            machine.activarEstado(machine.enemieFollow);
            enabled = false;
        }
        else
        {
            Invoke("finishJump", 1f);
        }
    }

    void bigAtack2()
    {
        // Same camera check as activarAlejar; off screen, the attack ends at once without the
        // "poder" trigger.
        resta = Camera.main.transform.position.x - transform.position.x;
        if(resta < 2.8f && resta > -2.8f)
        { 
            CancelInvoke();
            animator.SetTrigger("poder");
            Invoke("finishBigAttack", 3f);
        }
        else
        {
            finishBigAttack();
        }
    }

    void bigAtack3()
    {
        CancelInvoke();
        animator.SetTrigger("special");
        // specialScript is switched on and left running; this component only waits 3 s.
        specialScript.enabled = true;
        Invoke("finishBigAttack", 3f);
    }

    void finishBigAttack()
    {
        machine.activarEstado(machine.enemieFollow);
        // Disabling here also covers the case where this component was not the machine's
        // actualState.
        this.enabled = false;
    }

    void OnDisable()
    {
        // Clears every pending Invoke so a disabled state never later fires OtherState or an
        // attack.
        CancelInvoke();
        detener = true;
        if (animator&& animator.isActiveAndEnabled)
        {
            animator.SetFloat("backWalk", 0);
        }
    }
}
