/*
 * Walks the boss toward the player on the ground using a NavMeshAgent. Enabling it turns the agent
 * on and, after 0 to 2 s, either starts following or switches to flying when the player is flying
 * or on sueloFly. Each Update while following, seguir steers the agent to the player. Within 0.5
 * on X it stops the agent to line up Z directly, then enters the attack state.
 */
using UnityEngine;

public class bossFollow : MonoBehaviour {
	public float TopeZ = 0.05f;
	public float velocidaZ = 0.6f;
	public Transform n_warrior;
	private Rigidbody cuerpo;
	private NavMeshAgent navMesh;
	float resta;
	float velocidadX,velocidadZ;
	public float resta2;
	bool pain;
	Animator animator;
	Vector3 otroPo;
	saludBoss salud;
	stateMachineBoss machine;
	public int idRotacion;
	public bool near;
	bool detenido;
	void Awake(){
		machine = GetComponent<stateMachineBoss>();
		salud = GetComponent<saludBoss>();
		animator = GetComponent<Animator>();
		navMesh = GetComponent<NavMeshAgent>();
		cuerpo = GetComponent<Rigidbody>();
		detenido = true;
	}
	void Start(){
		NotificationCenter.DefaultCenter().AddObserver(this,"detenerWalk");
		n_warrior = warrior.Twarrior.transform;
	}
	void detenerWalk(){
		if (isActiveAndEnabled && !near) {
		}
	}
	void actNav(){
	}
	void OnEnable(){
		animator.SetFloat("walk",0f);
		navMesh.enabled = true;
		Invoke("activar",Random.Range(0f,2f));
	}
	void activar(){
		if (!warrior.Twarrior.volando && !warrior.Twarrior.sueloFly) {
			detenido = false;
		}else{
			machine.activarEstado(machine.volar);
		}
	}
	void seguir(){
		resta = n_warrior.position.x - transform.position.x;
		resta2 = n_warrior.position.z - transform.position.z;
		if (salud.pain || resta > -0.5f && resta < 0.2f || resta < 0.5f && resta > 0.2f) {
			navMesh.Stop();
			if(resta2 > TopeZ){
				cuerpo.velocity = new Vector3 (cuerpo.velocity.x, cuerpo.velocity.y, velocidaZ);
			}else if(resta2 < -TopeZ){
				cuerpo.velocity = new Vector3 (cuerpo.velocity.x, cuerpo.velocity.y, -velocidaZ);
			}else{
				
				if (machine.ataques) {
					machine.activarEstado (machine.ataques);
					// The boss keeps or takes a near slot when it already has one or when
					// nearEnemies is below 2, and it is counted only when it first becomes near.
					// Otherwise detenerWalk is posted.
					if (near || estadoJuego.estJuego.nearEnemies < 2) {
						if (!near) estadoJuego.estJuego.contarEnemies ();	
						near = true;
					} else {
						NotificationCenter.DefaultCenter().PostNotification(this,"detenerWalk");
					}
				}
				// Multiplying by zero sets the Z speed to 0 once Z is lined up.
				cuerpo.velocity = new Vector3 (cuerpo.velocity.x, cuerpo.velocity.y, cuerpo.velocity.y*0f);

			}
		}else if(machine.enSuelo){
			navMesh.Resume();
			// Leaving the close range gives the near slot back by lowering the counter directly.
			if (near) {
				estadoJuego.estJuego.nearEnemies--;
				near = false;
			}
		}
		if(navMesh.enabled && machine.enSuelo)
			navMesh.destination = n_warrior.position;
		// The walk animation uses the agent's X speed and the body's Z speed, since Z is driven by
		// velocity while the boss is close.
		velocidadX = navMesh.velocity.x;
		velocidadZ = cuerpo.velocity.z;
		if (velocidadX != 0f || velocidadZ != 0f) {
			animator.SetFloat ("walk", 3f);
		} else {
			animator.SetFloat ("walk", 0f);
		}
		suitRotation(idRotacion);
	}
	public void suitRotation(int rotation){
		switch (rotation) {
		case 0:
			if(resta<0f){
				transform.eulerAngles = new Vector3(transform.eulerAngles.x,180f,transform.eulerAngles.z);
			}else{
				transform.eulerAngles = new Vector3(transform.eulerAngles.x,0f,transform.eulerAngles.z);
			}
			break;
		case 1:
			if(resta<0f){
				transform.eulerAngles = new Vector3(transform.eulerAngles.x,0f,transform.eulerAngles.z);
			}else{
				transform.eulerAngles = new Vector3(transform.eulerAngles.x,180f,transform.eulerAngles.z);
			}
			break;
		}
	}
	void Update () {
		if (!detenido) {

			seguir ();
		}	
	}
	void OnDisable(){
		CancelInvoke();
		detenido = true;
		// Turning the agent off stops it from moving the boss in other states, and detenido halts
		// seguir until activar runs again.
		navMesh.enabled = false;
	}
}
