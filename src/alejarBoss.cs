/*
 * Each Update while enabled turns the boss to face the player and pushes it away on X unless it is
 * stopped or in pain. If the player gets within about 0.5 on X, it hands over to the attack state
 * instead. After tiempoTermino seconds terminar halts the retreat, and OtherState picks another
 * retreat, a basic power, a big attack, or a return to flying or following. Timed steps run
 * through Invoke, so each restart cancels pending calls first.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Backs the boss away from the player along X, then picks a follow-up move; the state machine
/// enables it and, after a big attack, it hands the boss back to flying or following.
/// </summary>
public class alejarBoss : MonoBehaviour {
	private Rigidbody cuerpo;
	public float distancia;
	public float resta;
	public int idRotation;
	bool detener;
	bool atacar;
	stateMachineBoss machine;
	public int[] probabilidadesAlejar;
	Animator animator;
	public AnimationClip[] bigAttacks;
	public MonoBehaviour basicPowerScript;
	saludBoss salud;

	public float tiempoTermino = 1.5f;
	public float velocida = 0.5f;

	void Awake(){
		cuerpo = GetComponent<Rigidbody>();
		machine = GetComponent<stateMachineBoss>();
		animator = GetComponent<Animator>();
		salud = GetComponent<saludBoss>();
	}
	/// <summary>
	/// Cancelling first drops any pending terminar, OtherState or attack call, so a retreat
	/// restarted from case 1 has only one timer chain. atacar is armed 0.2 s later, so the
	/// close-range check does not fire at once.
	/// </summary>
	void activarAlejar(){
		CancelInvoke();
		atacar = false;
		detener = false;
		distancia = warrior.Twarrior.transform.position.x - transform.position.x;
		Invoke("terminar",tiempoTermino);
		Invoke("atack",0.2f);
	}
	void atack(){
		atacar = true;
	}
	void OnEnable(){
		activarAlejar();
	}
	void eulerposition(){
		// idRotation picks the facing mapping: with 0, a player to the left (resta below 0) gives
		// yaw 180, and with 1 the same case gives yaw 0.
		switch (idRotation) {
		case 0:
			if(resta<0f){
				transform.eulerAngles = new Vector3(transform.eulerAngles.x,180f,transform.eulerAngles.z);
			}else{
				transform.eulerAngles = new Vector3(transform.eulerAngles.x,0f,transform.eulerAngles.z);
			}
			break;
		case 1:
			if(resta>0f){
				transform.eulerAngles = new Vector3(transform.eulerAngles.x,180f,transform.eulerAngles.z);
			}else{
				transform.eulerAngles = new Vector3(transform.eulerAngles.x,0f,transform.eulerAngles.z);
			}
			break;
		}
	}
	void Update(){
		resta = warrior.Twarrior.transform.position.x - transform.position.x;
		if (atacar) {
			// The two ranges together cover resta from -0.5 to 0.5, except exactly 0.2.
			if(resta>-0.5f && resta <0.2f || resta <0.5f && resta > 0.2f){
				atacar = false;
				machine.animator.SetFloat("backWalk",0f);
				detener = true;
				machine.activarEstado(machine.ataques);
			}
		}
		eulerposition();
		if (!detener && !salud.pain) {
			// A player to the left gives positive X velocity and a player to the right negative,
			// so the boss moves away in both cases.
			if(resta <0f){
				cuerpo.velocity = new Vector3(velocida,cuerpo.velocity.y,cuerpo.velocity.z);
				machine.animator.SetFloat("backWalk",1f);
			}else{
				cuerpo.velocity = new Vector3(-velocida,cuerpo.velocity.y,cuerpo.velocity.z);
				machine.animator.SetFloat("backWalk",1f);
			}
		}else{
			machine.animator.SetFloat("backWalk",0f);
		}
	}

	void terminar(){
		machine.animator.SetFloat("backWalk",0f);
		detener = true;
		Invoke("OtherState",Random.Range(0f,1.5f));
	}

	void OtherState(){
		// One entry of probabilidadesAlejar is picked uniformly, so repeating a value weights it:
		// {0,0,1,4} gives 0 half the time. The array must not be empty.
		switch (probabilidadesAlejar[Random.Range(0,probabilidadesAlejar.Length)]) {
		case 0:
			if(stateMachineBoss.bossMachine.volando){
				machine.activarEstado(machine.volar);
			}else{
				machine.activarEstado(machine.enemieFollow);
			}
			break;
		case 1:
			activarAlejar();
			break;
		case 2:
			detener = true;
			CancelInvoke();
			machine.animator.SetFloat("backWalk",0f);
			detener = true;
			Invoke("bigAtack",Random.Range(0f,5f));
			break;
		case 3:
			detener = true;
			CancelInvoke();
			machine.animator.SetFloat("backWalk",0f);
			detener = true;
			Invoke("bigAtack2",Random.Range(0f,5f));
			break;
		case 4:
			detener = true;
			CancelInvoke();
			machine.animator.SetFloat("backWalk",0f);
			detener = true;
			Invoke("basicPower",Random.Range(0f,1f));
			break;
		}
	}
	void basicPower(){
		machine.animator.SetBool("atacando",true);
		Invoke("finishBasicPower",1f);
		Invoke("lanzarPoder", 0.5f);
	}
	void lanzarPoder(){
		basicPowerScript.enabled = true;
		basicPowerScript.enabled = false;
	}
	void finishBasicPower(){
		machine.animator.SetBool("atacando",false);
		Invoke("OtherState",Random.Range(0f,1.5f));
	}
	void bigAtack(){
		CancelInvoke();
		animator.SetTrigger("lanza");
		Invoke("finishBigAttack",bigAttacks[0].length);
	}
	void bigAtack2(){
		CancelInvoke();
		animator.SetTrigger("poder");
		Invoke("finishBigAttack",3f);
	}
	void finishBigAttack(){
		// Goes back to flying or following, as OtherState's case 0 does.
		machine.activarEstado(stateMachineBoss.bossMachine.volando ? machine.volar : machine.enemieFollow);
	}
	void OnDisable(){
		CancelInvoke();
		atacar = false;
		machine.animator.SetFloat("backWalk",0f);
		machine.animator.SetBool("atacando",false);
	}
}
