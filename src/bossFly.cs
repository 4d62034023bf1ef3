/*
 * Drives the boss while flying. Enabling it marks both boss and player as flying, turns off
 * gravity, lets the boss rise for 0.7 to 1 s while below limiteAltura, and starts the timer chains
 * chosen by idTurnos. Each Update measures the player offset, jumps to the attack state when close
 * on X and Z, and runs the mode in idComportamiento: 0 holds still, 1 chases, 2 lines up Z and Y
 * then attacks, 3 matches height, and 4 fires the basic power. The seguirW and poderes timers
 * switch the mode to 1 or 4, and the finPoderes notification ends firing.
 */
using UnityEngine;

public class bossFly : MonoBehaviour {
	public float velocidad = 1f;
	public float vel;
	public float resta;
	public float restaZ;
	public float restaY;
	public float TopeZ = 0.05f;
	public float TopeY = 0.05f;
	public float TopeY2 = -0.4f;
	public float limiteAltura = -0.8f;
	private Rigidbody cuerpo;
	public bool subir;
	public bool seguir;
	public float specialAtMin = 2.5f;
	public float speialAtMax = 9.3f;
	public bool disparando;
	public bool siguiendo;
	public int idComportamiento;
	public int idRotacion;
	Vector3 direccion;
	public GameObject basiPoder;
	GameObject target;
	Animator animator;
	saludBoss salud;
	public int[] posibilidades;
	public int[] posibilitiesAtack;
	public bool listoZ;
	public bool listoY;
	stateMachineBoss machine;
	public MonoBehaviour specialAtackScript;
	public int idTurnos;
	bool unavez;
	Avatido avtido;
	[HideInInspector] bossSuperAtack bossSuperAtacks;
	public bool specialAttacks;
	void Awake(){
		cuerpo = GetComponent<Rigidbody>();
		animator = GetComponent<Animator>();
		salud = GetComponent<saludBoss>();
		machine = GetComponent<stateMachineBoss>();
		avtido = GetComponent<Avatido>();
		bossSuperAtacks = GetComponent<bossSuperAtack> ();
	}
	void Start(){
		target = warrior.Twarrior.gameObject;
		// Registers for the notification that ataqueMultiplesPoderes posts when its volley ends;
		// the handler below has the same name.
		NotificationCenter.DefaultCenter().AddObserver(this,"finPoderes");
	}
	void finPoderes(){
		disparando = false;
		animator.SetBool("atacando",false);
	}
	void OnEnable(){
		// Gives way to an active super attack and stops there.
		if (bossSuperAtacks.enabled) {
			enabled = false;
			return;
		}
		animator.SetFloat("walk",0f);
		// The rise and the player's flying flags are set here only when the boss is not knocked
		// down and not returning from a special attack; the lines after this block set the flags
		// in every case.
		if (!avtido.avatido && !machine.Avatido.enabled && !specialAttacks) {
			subir = true;
			warrior.Twarrior.IDTipoMovimiento = 1;
			warrior.Twarrior.volando = true;
		}
		stateMachineBoss.bossMachine.volando = true;
		warrior.Twarrior.IDTipoMovimiento = 1;
		warrior.Twarrior.volando = true;
		animator.SetBool("volando",true);
		cuerpo.useGravity = false;
		Invoke("noSubir",Random.Range(0.7f,1f));
		activarAtaques(idTurnos);
		// seguirW reschedules itself and keeps running while this component is disabled, so it is
		// started only on the first enable.
		if (!unavez) {
			unavez = true;
			Invoke ("seguirW", Random.Range (2.5f, 4.5f));
		}
	}
	public void activarAtaques(int numero = 0){
		switch (numero) {
		case 0:
			break;
		case 1:
			// poderes reschedules itself and runs on while disabled, so only one chain is started.
			if (!IsInvoking("poderes"))
				Invoke("poderes",Random.Range(5.2f,7.4f));
			break;
		case 2:
			Invoke ("activarSpecialAtack", Random.Range (specialAtMin, speialAtMax));
			break;
		}
	
	}

	public void activarSpecialAtack(){
		if (!disparando && !machine.specialAtack.enabled && !specialAttacks && !machine.Avatido.enabled && !machine.superAtack.enabled) {
			specialAttacks = true;
			idComportamiento = 0;
			specialAtackScript.enabled = true;
			enabled = false;
		}
		// Setting enabled to false above runs OnDisable before this line, so its cancel does not
		// stop this rescheduling.
		Invoke ("activarSpecialAtack", Random.Range (specialAtMin, speialAtMax));
	}
	void seguirW(){
		int modo = 0;
		switch (modo) {
		case 0:
			// When nothing else holds the boss, it switches to chase mode; mode 1 hands on to mode
			// 2 once the boss is close on X.
			if(!salud.muerto && !disparando && !machine.specialAtack.enabled && !specialAttacks && !avtido.enabled){
				this.siguiendo = true;
				idComportamiento = 1;
			}
			break;
		case 1:
			if(enabled && !disparando && !specialAttacks && !machine.Avatido.enabled && !machine.superAtack.enabled){
				specialAttacks = true;
				idComportamiento = 0;
				specialAtackScript.enabled = true;
				enabled = false;
			}
			break;
		}
		Invoke ("seguirW", Random.Range (4.5f, 7.5f));
	}
	void noSubir(){
		subir = false;
	}
	void poderes(){
		// Sets mode 4, which fires the basic power on the next Update and drops back to mode 0.
		// disparando stays true until finPoderes clears it.
		if (enabled && !specialAttacks && !avtido.enabled) {
			animator.SetBool("atacando",false);
			disparando = true;
			idComportamiento = 4;
		}
		Invoke("poderes",Random.Range(20f,40f));
	}
	void Update () {
		resta = warrior.Twarrior.transform.position.x - transform.position.x;
		restaZ = warrior.Twarrior.transform.position.z - transform.position.z;
		restaY = warrior.Twarrior.transform.position.y - transform.position.y;
		if (!salud.pain) {
			// Close means resta within ±0.5 and restaZ within ±TopeZ, which is 0.05 by default.
			if (!specialAttacks && !disparando && resta > -0.5f && resta < 0.5f && restaZ > -TopeZ && restaZ < TopeZ) {
				machine.activarEstado (machine.ataques);
			}
			comportamiento ();
			rotacionY ();
			animator.SetFloat ("walk", vel);
			if (Input.GetKeyDown (KeyCode.O)) {
				lanzarPoders ();
			}
			// Rising only happens below limiteAltura; above it the vertical speed is left alone.
			if (subir && !siguiendo) {
				if (transform.position.y < limiteAltura) {
					cuerpo.velocity = new Vector3 (cuerpo.velocity.x, velocidad, cuerpo.velocity.z);
				}
			}
		}
	}
	void lanzarPoders(){
		basiPoder.SetActive(true);
		animator.SetBool("atacando",true);
	}
	void rotacionY(){
		switch (idRotacion) {
		case 0:
			if (resta < 0f) {
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 180f, transform.eulerAngles.z);
			} else {
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 0, transform.eulerAngles.z);
			}
			break;
		case 1:
			if (resta > 0f) {
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 180f, transform.eulerAngles.z);
			} else {
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 0, transform.eulerAngles.z);
			}
			break;
		}
	}
	void comportamiento(){
		switch (idComportamiento) {
		case 0:
			vel = 0f;
			// During a big hit the velocity is kept, so knockback still moves the boss.
			if(!salud.bigHit)
				cuerpo.velocity = new Vector3 (cuerpo.velocity.x * 0f, cuerpo.velocity.y * 0f, cuerpo.velocity.z * 0f);
			break;
		case 1:
			FollowRarrior ();
			vel = 1f;
			// This is the same ±0.5 X window as in Update; reaching it stops the boss and starts
			// the Z and Y alignment.
			if (resta > -0.5f && resta < 0.2f || resta < 0.5f && resta > 0.2f) {
				cuerpo.velocity = new Vector3 (cuerpo.velocity.x * 0f, cuerpo.velocity.y * 0f, cuerpo.velocity.z * 0f);
				vel = 0f;
				idComportamiento = 2;
			}
			break;
		case 2:
			// X velocity is zeroed and the boss is pulled with four times the chase force until Z
			// and Y are both within TopeZ and TopeY. After that, the boss attacks.
			if (restaZ > TopeZ || restaZ < -TopeZ || restaY > TopeY || restaY < -TopeY) {
				cuerpo.velocity = new Vector3 (cuerpo.velocity.x * 0f, cuerpo.velocity.y,cuerpo.velocity.z);
				FollowRarrior2 ();
				listoZ = false;
				listoY = false;
			} else {
				listoZ = true;
				listoY = true;
			}
			if (listoY && listoZ) {
				machine.activarEstado (machine.ataques);
				siguiendo = false;
				cuerpo.velocity = new Vector3 (cuerpo.velocity.x * 0f, cuerpo.velocity.y * 0f, cuerpo.velocity.z * 0f);
			}
			break;
		case 3:
			if (restaY > TopeY) {
				cuerpo.velocity = new Vector3 (cuerpo.velocity.x, velocidad, cuerpo.velocity.z);
			} else if (restaY < -TopeY) {
				cuerpo.velocity = new Vector3 (cuerpo.velocity.x, -velocidad, cuerpo.velocity.z);
			} else {
				idComportamiento = 0;
				cuerpo.velocity = new Vector3 (cuerpo.velocity.x * 0f, cuerpo.velocity.y * 0f, cuerpo.velocity.z * 0f);
			}
			break;
		case 4:
			lanzarPoders();
			idComportamiento = 0;
			break;
		}
	}
	void comportanmiento(){
		if (salud.pain || 
			resta > -0.5f && resta < 0.2f || 
			resta < 0.5f && resta > 0.2f) {
			seguir = false;
			if (restaZ > TopeZ) {
				cuerpo.velocity = new Vector3 (cuerpo.velocity.x, cuerpo.velocity.y, velocidad);
			} else if (restaZ < -TopeZ) {
				cuerpo.velocity = new Vector3 (cuerpo.velocity.x, cuerpo.velocity.y, -velocidad);
			}
		}
		if (subir) {
			cuerpo.velocity = new Vector3 (cuerpo.velocity.x,velocidad , cuerpo.velocity.z);
		} else if (seguir) {
			FollowRarrior ();
			vel = 1f;
		} else {
			cuerpo.velocity = new Vector3 (cuerpo.velocity.x * 0f, cuerpo.velocity.y * 0f, cuerpo.velocity.z * 0f);
			vel = 0f;
		}
	}
	void FollowRarrior(){
		// The force grows with distance: 3 units away with velocidad 1 pushes with 3, while at 0.5
		// away it pushes with only 0.5.
		direccion = target.transform.position - transform.position;
		GetComponent<Rigidbody>().AddForce(direccion*velocidad);
	}
	void FollowRarrior2(){
		direccion = target.transform.position - transform.position;
		GetComponent<Rigidbody>().AddForce(direccion * (velocidad*4f));
	}
	void OnDisable(){
		// Only these two timers are cancelled; seguirW and poderes keep running while the
		// component is disabled.
		CancelInvoke ("noSubir");
		CancelInvoke ("activarSpecialAtack");
		idComportamiento = 0;
		animator.SetFloat("walk",0f);
		disparando = false;
		subir = false;
		// The flying animation stays on while the state machine still counts the boss as flying.
		if (!stateMachineBoss.bossMachine.volando) {
			animator.SetBool("volando",false);
		}
		idComportamiento = 0;
	}
}
