/*
 * Drives a grabbing enemy that is thrown at the player, latches on and explodes. OnEnable stops
 * the body, plays the throw sound, adds an upward impulse and schedules agarre at 0.3 s and
 * normalizar at 3 s. Update launches it once toward warrior.Twarrior and, after a latch, pins it
 * to the player. explotar later deactivates the object, so OnDisable resets the flags and restarts
 * the initial state of scripts[1]'s stateMachine.
 */
using UnityEngine;

public class saibaiSpecialTechnique : MonoBehaviour {
	public AudioClip sonidoLanzar;
	public AudioClip destructionSound;

	public AudioSource carga;
	public GameObject mCnnon;
	public GameObject cannonn;
	public GameObject explotion;
	private Vector3 direccion;
	private bool posicion;

	/// <summary>
	/// These behaviours are switched off while latched. OnDisable needs at least two entries, and
	/// scripts[1] must carry a stateMachine.
	/// </summary>
	public MonoBehaviour[] scripts;
	private Transform canon2;
	private Animator animator;
	public float volumeLanzar = 1f;
	public float tiempoExplotion = 3;
	public float velocidad = 90;
	private bool activado;
	public float velocidadY = 5;
	private bool listo;
	private bool agarreOk;
	public Sprite spriteAgarrado;
	public BoxCollider cajaColisionadora;
	public EllipsoidParticleEmitter[] componentesDestellos;
	private SpriteRenderer thissprite;
	private Rigidbody cuerpo;
    private Avatido avatido;
    private saludMalotes salud;
    void Awake() {
        cuerpo = GetComponent<Rigidbody>();
        thissprite = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
        avatido = GetComponent<Avatido>();
        salud = GetComponent<saludMalotes>();
    }
	public void asignar(GameObject inicio, GameObject fin){
		mCnnon = inicio;
		cannonn = fin;
	}
	void OnEnable (){
		agarreOk = false;
		activado = true;
		gameObject.layer = 0;

		// These lines overwrite whatever asignar stored, so the launch starts from the enemy's own
		// position and aims at the player.
		mCnnon = gameObject;
		cannonn = warrior.Twarrior.gameObject;

		Invoke ("normalizar", 3);
		Invoke ("agarre", 0.3f);

		cuerpo.velocity = new Vector3 (cuerpo.velocity.x * 0,
			 cuerpo.velocity.y * 0, 
			 cuerpo.velocity.z * 0);

		AudioSource.PlayClipAtPoint (sonidoLanzar, transform.position,
			 volumeLanzar);

		if (velocidadY != 0) {
			GetComponent<Rigidbody> ().AddForce (new Vector2 (0,
				 velocidadY), ForceMode.Impulse);
		}
		// This is measured once per activation. If the camera is at x 10 and the enemy at 12,
		// resta is -2 and Update runs the attack; outside ±2.8, Update calls normalizar, which
		// disables an enemy that has not latched.
		resta = Camera.main.transform.position.x -transform.position.x;
	}
	void agarre(){
		agarreOk = true;
	}
	float resta;
	void Update () {
		if (resta < 2.8f && resta > -2.8f) {

			if (cannonn != null) { //aiming cannonn

				direccion = cannonn.transform.position - transform.position;

				// posicion limits the launch to one force per activation, and that force grows
				// with distance: direccion (4,0,0) and velocidad 90 give (360,0,0).
				if (!posicion) {
					transform.position = new Vector3 (
						mCnnon.transform.position.x,
						mCnnon.transform.position.y,
						mCnnon.transform.position.z);

					posicion = true;
					GetComponent<Rigidbody> ().AddForce (direccion * velocidad);
				}
			}
			if (listo) {
				cuerpo.velocity = new Vector3 (cuerpo.velocity.x * 0,
					 cuerpo.velocity.y * 0, 
					 cuerpo.velocity.z * 0);

				transform.position = warrior.Twarrior.transform.position;

			}
		
		} else {
			normalizar ();
		}
	}

	void normalizar(){
		// Disabling this script also runs OnDisable, so an enemy that has not latched is reset and
		// returned to layer 9.
		if (!listo) {
			this.enabled = false;
			gameObject.layer = 9;
		}
	}

	void OnTriggerEnter(Collider coll){
		// A latch needs the 0.3 s delay to have passed, no earlier latch, an active attack, a
		// living player and a Player-tagged collider.
		if ( agarreOk && !listo && activado && !warrior.Twarrior.salud.muerto && 
			coll.tag == "Player") {
			listo = true;
			salud.muerto = true;
			avatido.muerto = true;
			scennariosToDo.scenario.sumarEnemigos ();
			carga.Play ();
			GetComponent<CapsuleCollider> ().isTrigger = true;

			cuerpo.mass = 0;
			animator.enabled = false;
			

			for (int i = 0; i < scripts.Length; 
				i++) {
				scripts [i].enabled = false;
			}
			transform.parent = warrior.Twarrior.transform;

			cuerpo.velocity = new Vector3 (cuerpo.velocity.x * 0,
				 cuerpo.velocity.y * 0, 
				 cuerpo.velocity.z * 0);

			transform.position = warrior.Twarrior.transform.position;

			thissprite.sprite = spriteAgarrado;
			componentesDestellos [0].minEnergy = 6;
			componentesDestellos [0].maxEnergy = 6;

			for (int i = 0; i < componentesDestellos.Length; 
				i++) {
				componentesDestellos [i].GetComponent<Renderer> ().sortingLayerName = "warrior";
				componentesDestellos [i].emit = true;
			}
			// Cancelling normalizar keeps the 3 s timeout from dropping the latched enemy before
			// the explosion.
			CancelInvoke ("normalizar");
			Invoke ("explotar", tiempoExplotion);
		}
	}
	void explotar(){	

		componentesDestellos [0].minEnergy = 0.1f;
		componentesDestellos [0].maxEnergy = 0.1f;

		for (int i = 0; i < componentesDestellos.Length; i++) {
			componentesDestellos [i].emit = false;
		}

		AudioSource.PlayClipAtPoint (destructionSound, transform.position, 0.5f);
		explotion.transform.position = transform.position;
		// Detaching keeps the explosion active and in place when this object is deactivated just
		// below.
		explotion.transform.parent = null;
		explotion.SetActive (true);

		transform.parent = null;
		animator.enabled = true;
		gameObject.SetActive (false);
		this.enabled = false;
	}

	void OnDisable(){
		CancelInvoke ();

		agarreOk = false;
		scripts [1].enabled = true;
		scripts [1].GetComponent<stateMachine> ().activarEstado (scripts [1].GetComponent<stateMachine> ().inicialState);

		this.enabled = false;
		gameObject.layer = 9;
		cuerpo.mass = 1;
		listo = false;
		posicion = false;
		activado = false;
		GetComponent<CapsuleCollider> ().isTrigger = false;
	}
}
