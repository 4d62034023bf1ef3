/*
 * Controls an enemy that chases n_warrior with a NavMeshAgent and reacts to hits. In state 0
 * (nume), Update steers, animates walking and turns to face the warrior along x. State 1 skips all
 * of that while a strong hit knocks the enemy back. Light hits play pain sounds and hold pain for
 * painClip's length. A strong hit switches to state 1, disables the agent and shakes the camera.
 * Landing on suelo then schedules pararS, which returns to state 0 after parar's length.
 */
using UnityEngine;

public class enemigo : MonoBehaviour {
	public float FX = 1;
	public float FY = 1;
	public Transform n_warrior;// la posicion de war
	public float resta;
	public float resta2;
	public float velocidadX;
	public float velocidadZ;
	public AnimationClip painClip;
	public AnimationClip parar;
	public AudioClip[] dolor;
	public AudioClip[] golpeSound;
	public AudioClip[] gPStrong;
	public GameObject hit;


	private AudioSource audios;


	public bool pain;

	private NavMeshAgent navMesh;
	private Animator animator;
	private Rigidbody cuerpo;
	private int nume;
	// Use this for initialization
	void Start () {
		audios = GetComponent<AudioSource> ();
		navMesh = GetComponent<NavMeshAgent> ();
		animator = GetComponent<Animator> ();
		cuerpo = GetComponent<Rigidbody> ();
	}

	void sonidoAsig(){
		audios.clip = dolor [Random.Range (0, dolor.Length)];
		audios.Play ();
		AudioSource.PlayClipAtPoint(golpeSound [Random.Range (0, golpeSound.Length)], transform.position, .5f);
	}

	void switchcomport(int nume = 0){
		switch (nume) {
		case 0:
			resta = n_warrior.position.x - transform.position.x;
			resta2 = n_warrior.position.z - transform.position.z;

			// The agent stops when the enemy is in pain or the x gap lies between -0.5 and 0.5.
			// The enemy then closes the z gap itself at 0.6 per second, with a 0.05 dead band.
			if (pain || (resta > -0.5f && resta < 0.2f || resta < 0.5f && resta > 0.2f )) {
				navMesh.Stop ();
				if (resta2 > 0.05f) {
					cuerpo.velocity = new Vector3 (cuerpo.velocity.x, cuerpo.velocity.y, 0.6f);
				}else if(resta2 < -0.05f){
					cuerpo.velocity = new Vector3 (cuerpo.velocity.x, cuerpo.velocity.y, -0.6f);
				}else{
					cuerpo.velocity = new Vector3 (cuerpo.velocity.x, cuerpo.velocity.y, cuerpo.velocity.y * 0);
				}
					

			} else {
				navMesh.Resume ();
			}
			navMesh.destination = n_warrior.position;

			velocidadX = navMesh.velocity.x;
			velocidadZ = cuerpo.velocity.z;


			if (velocidadX != 0 || velocidadZ != 0) {
				animator.SetFloat ("walk", 3f);
			} else {
				animator.SetFloat ("walk", 0);//parado
			}



			// If the warrior is to the left (resta below 0), the enemy turns to 180 degrees;
			// otherwise it turns to 0.
			if (resta < 0) {

				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 180, transform.eulerAngles.z);
			

			} else {

				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 0, transform.eulerAngles.z);
			}
			break;
		case 1:
			//no hacer nada durante este caso
			break;
		}
	}
	// Update is called once per frame
	void Update () {
		switchcomport (nume);
	}

	void painF(){
		pain = false;
		animator.SetBool ("pain", false);
	}

	void OnTriggerEnter(Collider coll){

		// Since && binds tighter than ||, poder hits land even in state 1, while combo hits are
		// ignored then. The collider's tag is cleared so one strike counts once.
		if (nume != 1 && coll.tag == "combo" || coll.tag =="poder") {
			Instantiate (hit, transform.position, Quaternion.identity);
			coll.tag = "Untagged";

			sonidoAsig ();
			pain = true;
			animator.SetBool ("pain", true);
			Invoke ("painF", painClip.length);
		}

		if (coll.tag == "kame") {
			Instantiate (hit, transform.position, Quaternion.identity);

			sonidoAsig ();
			pain = true;
			animator.SetBool ("pain", true);
			Invoke ("painF", painClip.length);
		}

		if (nume != 1 && coll.tag == "comboStrong") {
			nume = 1;

			NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);
			navMesh.enabled = false;
			animator.SetBool ("suelo", false);
			animator.SetTrigger ("painS");
			Instantiate (hit, transform.position, Quaternion.identity);
			AudioSource.PlayClipAtPoint (gPStrong [Random.Range (0, gPStrong.Length)], transform.position, .5f);

			pain = true;
			animator.SetBool ("pain", true);
			Invoke ("painF", painClip.length);

			// A yaw of 180 degrees gives a quaternion y of 1, so a turned enemy is pushed toward
			// +x and an unturned one toward -x.
			if (transform.rotation.y == 1) {
				cuerpo.AddForce (new Vector2 (FX, FY), ForceMode.Impulse);
			} else {
				cuerpo.AddForce (new Vector2 (-FX, FY), ForceMode.Impulse);
			}

		}
	}
		
	void pararS(){
		navMesh.enabled = true;
		navMesh.Resume ();
		nume = 0;    
	}

	void OnCollisionEnter(Collision coll){
		
		if (nume == 1 && coll.gameObject.tag == "suelo") {
			animator.SetBool ("suelo", true);
			Invoke ("pararS", parar.length);
		}
	}
}
