/*
 * Tracks the player character's health and reacts to being hit. Unity collision and trigger
 * callbacks pick a reaction from the other object's tag, then play animation and sound, push the
 * rigidbody, and subtract a fixed damage amount through restarSalud, which also drains the shared
 * health bar. Heavy hits knock the character down and schedule levantar, which polls until the
 * shared warrior state reports it is grounded before letting it stand. Light hits schedule
 * normalidad after the pain clip ends. golpeado stays true between a hit and its recovery, and
 * several hits briefly slow global time to 0.1 until normalTime restores it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class saludWarrior : MonoBehaviour {

	private Animator animator;
	/// <summary>
	/// Damage for the ordinary "cenemigo" hit only; Start sets it to 0 in the tutorial, while every
	/// other hit uses its own literal amount and still hurts there.
	/// </summary>
	private int danho = 1;
	private Rigidbody cuerpo;

	public bool golpeado;
	public bool muerto;
	public AnimationClip  basicPain,mediumPain,getUp;
	private AudioSource audios;
	public GameObject hit;
	public GameObject superPoderExplotion;
	public AudioClip specialBadGolpe,superPoderGolpeado;
	public AudioClip[] golpeSound;
	private warrior war;
	/// <summary>
	/// Starts at 200 and only ever goes down in this class; nothing here clamps it or reacts when
	/// it reaches zero.
	/// </summary>
	public float salud = 200f;

	void Awake() {
		cuerpo = GetComponent<Rigidbody>();
		animator = GetComponent<Animator>();
		audios = GetComponent<AudioSource>();
		war = GetComponent<warrior>();
	}

	void Start () {
		if(tutorial.tuto) {
			danho = 0;
		}
	}

	/// <summary>
	/// Stops the pending "crearKame" invoke on the warrior component and destroys its active super
	/// powers, so any hit interrupts a charging attack.
	/// </summary>
	void cancelarKameAtack() {
		war.CancelInvoke("crearKame");
		war.destroySuperPowers();
	}

	/// <summary>
	/// Only "demoledor" collisions count here; unlike the trigger path this does not check
	/// war.transformation, so it still hits a transformed character.
	/// </summary>
	void OnCollisionEnter (Collision colli){	
		if(!muerto) {
			if(colli.gameObject.tag == "demoledor") {
				golpeado = true;
				cancelarKameAtack(); 
				animator.SetTrigger("lanzado");
				animator.SetBool("avatido",true);
				audios.clip = superPoderGolpeado;
				audios.Play();
				cuerpo.useGravity=true;
				warrior.Twarrior.volando = false;
				warrior.Twarrior.IDTipoMovimiento = 0;
				warrior.Twarrior.ensuelo = false;
				animator.SetBool("suelo",false);
				NotificationCenter.DefaultCenter().PostNotification(this,"destroySuperPowers");
				NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie",0.6f);
				// Keeps x and y velocity and zeroes z before the impulse.
				cuerpo.velocity = new Vector3(cuerpo.velocity.x,cuerpo.velocity.y,cuerpo.velocity.y * 0f);
				// Fixed impulse toward +x regardless of facing, unlike the trigger knockdowns that
				// pick a side from the rotation.
				cuerpo.AddForce(new Vector2(3,2),ForceMode.Impulse);
				NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie",0.1f);
				estadoJuego.estJuego.sonidoStop();
				// Cancelling first keeps only one pending get-up, so a second knockdown within
				// three seconds restarts the timer instead of stacking another call.
				CancelInvoke("levantar");
				Invoke("levantar",3f);
				restarSalud(5); 
			}
		}
	}


	void OnTriggerEnter (Collider coll){
		// Hits are ignored while dead or transformed; each tag block below is checked on its own,
		// so a collider matching two checks would apply both.
		if(!muerto && !war.transformation) {
			if (coll.tag == "badBigPower" ||coll.tag == "explotion" || coll.tag == "deathTrap"|| coll.tag == "bigPower"  ) {

				golpeado = true;
				cancelarKameAtack();
				animator.SetTrigger("lanzado");
				animator.SetBool("avatido",true);
				audios.clip = superPoderGolpeado;
				audios.Play();
				cuerpo.useGravity=true;

				warrior.Twarrior.volando = false;
				warrior.Twarrior.IDTipoMovimiento = 0;
				warrior.Twarrior.ensuelo = false;
				animator.SetBool("suelo",false);

				genPlotions();

				NotificationCenter.DefaultCenter().PostNotification(this,"destroySuperPowers");
				NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie",0.6f);
				cuerpo.velocity = new Vector3(cuerpo.velocity.x,cuerpo.velocity.y,cuerpo.velocity.y * 0f);
				
				// The rotation quaternion's y component is exactly 1 only for a 180-degree turn
				// about Y, so the push goes to +x when facing that way and to -x for any other
				// rotation.
				if(transform.rotation.y == 1) {
					cuerpo.AddForce(new Vector2(1,2),ForceMode.Impulse);
				} else {
					cuerpo.AddForce(new Vector2(-1,2),ForceMode.Impulse);
				}
				
				NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie",0.1f);
				estadoJuego.estJuego.sonidoStop();
				CancelInvoke("levantar");
				Invoke("levantar",3f);
				restarSalud(3); 
			}

			if(coll.tag=="cenemigo") { // golpe normal demoledr
				golpeado = true;
				cancelarKameAtack(); 
				animator.SetTrigger("pain");
				sonidoAsig();
				genHits();
				// Recovery waits for the basicPain clip length, after which normalidad clears
				// golpeado and stops x and y motion.
				Invoke("normalidad",basicPain.length);
				restarSalud(danho); 
			}
			if(coll.tag=="cenemigo3") { // Antiguo golpe del boss
				golpeado = true;
				cancelarKameAtack(); 
				animator.SetTrigger("pain");
				audios.clip = superPoderGolpeado;
				audios.Play();
				genHits();
				Invoke("normalidad",basicPain.length);
				restarSalud(5); 
			}
			if(coll.tag=="cenemigo2") { // golpe normal del boss y de moros
				golpeado = true;
				cancelarKameAtack(); 
				
				AudioSource.PlayClipAtPoint(specialBadGolpe,transform.position,0.5f);
				genHits();
				NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie",0.1f);
				float empujeY;
				// When the boss exists and is flying, the vertical push is random in -1..1, so the
				// hit can send the character down as well as up; otherwise it is always 1.
				if(stateMachineBoss.bossMachine && stateMachineBoss.bossMachine.volando) {
					empujeY = Random.Range(-1f, 1f);
				} else {
					empujeY = 1;
				} 
				if(transform.rotation.y == 1) {
					cuerpo.AddForce(new Vector2(1,empujeY),ForceMode.Impulse);
				} else {
					cuerpo.AddForce(new Vector2(-1,empujeY),ForceMode.Impulse);
				}			
				animator.SetTrigger("pain2");
				Invoke("normalidad",mediumPain.length);
				// Invoke runs on scaled time, so at timeScale 0.1 the 0.05-second delay lasts
				// about 0.5 real seconds before normalTime restores speed 1.
				Time.timeScale = 0.1f;
				Invoke("normalTime",0.05f);
				restarSalud(2); 
			}

			if(coll.tag=="specialBadHit") { // golpe especial mas fuete del boss -> verme amarillo
				golpeado = true;
				cancelarKameAtack(); 
				NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie",0.1f);
				genHits();
				AudioSource.PlayClipAtPoint(specialBadGolpe,transform.position,0.5f);
				// bloque efecto suelo
				cuerpo.velocity = new Vector3(cuerpo.velocity.x * 0f,cuerpo.velocity.y * 0f,cuerpo.velocity.z * 0f);
				

				animator.SetTrigger("lanzado");
				animator.SetBool("avatido",true);
				cuerpo.useGravity=true;

				warrior.Twarrior.volando = false;
				warrior.Twarrior.IDTipoMovimiento = 0;
			

				// With velocity already zeroed above, this small downward impulse drives the
				// character toward the ground; this block does not schedule levantar.
				cuerpo.AddForce(new Vector2(0,-1),ForceMode.Impulse);
				Time.timeScale = 0.1f;
				Invoke("normalTime",0.05f);
				restarSalud(2);
			}
			if(coll.tag=="specialWeapon") { // walcota de espinillera
				golpeado = true;
				cancelarKameAtack(); 
				animator.SetTrigger("lanzado");
				animator.SetBool("avatido",true);
				AudioSource.PlayClipAtPoint(specialBadGolpe,transform.position,0.5f);
				cuerpo.useGravity=true;
				warrior.Twarrior.volando = false;
				warrior.Twarrior.IDTipoMovimiento = 0;
				warrior.Twarrior.ensuelo = false;
				animator.SetBool("suelo",false);
				genHits();
				
				NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie",0.6f);
				cuerpo.velocity = new Vector3(cuerpo.velocity.x * 0f,cuerpo.velocity.y * 0f,cuerpo.velocity.y * 0f);
				// Pure vertical launch, applied after all velocity was zeroed.
				cuerpo.AddForce(new Vector2(0,3.3f),ForceMode.Impulse);
				NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie",0.1f);
				estadoJuego.estJuego.sonidoStop();
				CancelInvoke("levantar");
				Invoke("levantar",3f);
				Time.timeScale = 0.1f;
				Invoke("normalTime",0.05f);
				restarSalud(2);
			}


			// Matched by object name, not tag; 1000 exceeds the starting 200, so this removes all
			// health in one hit.
			if(coll.name == "eliminador") {
				restarSalud(1000);
			}
		}
	}

	/// <summary>
	/// Places a pooled hit effect at the character; the pool can return null, in which case no
	/// effect is shown.
	/// </summary>
	void genHits() {
		GameObject efectoGolpe = poolObjectEnemies.poolEnemies.GetHits();
		if(efectoGolpe == null) {
			return;
		}
		efectoGolpe.transform.position = transform.position;
		efectoGolpe.SetActive(true);
	}



	/// <summary>
	/// Same knockdown as the big-power trigger hit, but without cancelling the kame attack or
	/// taking damage.
	/// </summary>
	public void morir() {
		golpeado = true;
		animator.SetTrigger("lanzado");
		animator.SetBool("avatido",true);
		audios.clip = superPoderGolpeado;
		audios.Play();
		cuerpo.useGravity=true;

		warrior.Twarrior.volando = false;
		warrior.Twarrior.IDTipoMovimiento = 0;
		warrior.Twarrior.ensuelo = false;
		animator.SetBool("suelo",false);

		genPlotions();

		NotificationCenter.DefaultCenter().PostNotification(this,"destroySuperPowers");
		NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie",0.6f);
		cuerpo.velocity = new Vector3(cuerpo.velocity.x,cuerpo.velocity.y,cuerpo.velocity.y * 0f);
		
		if(transform.rotation.y == 1) {
			cuerpo.AddForce(new Vector2(1,2),ForceMode.Impulse);
		} else {
			cuerpo.AddForce(new Vector2(-1,2),ForceMode.Impulse);
		}
		
		NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie",0.1f);
		estadoJuego.estJuego.sonidoStop();
		CancelInvoke("levantar");
		Invoke("levantar",3f);
	}

	/// <summary>
	/// While the shared warrior state says the character is not grounded, it re-invokes itself
	/// every 2 seconds; once grounded it clears "avatido" and waits the getUp clip length plus 0.5
	/// s before trueLevantar, e.g. a 1.2 s clip gives 1.7 s.
	/// </summary>
	public void levantar() { 
		if(warrior.Twarrior.ensuelo) {
			animator.SetBool("avatido",false);
			Invoke("trueLevantar",getUp.length + 0.5f);
		} else {
			Invoke("levantar",2);
		}
	}

	/// <summary>
	/// Ends the hit state and, if the boss is flying, puts the character back into flight with
	/// movement type 1.
	/// </summary>
	void trueLevantar() {
		golpeado = false;
		if(stateMachineBoss.bossMachine && stateMachineBoss.bossMachine.volando) {
			warrior.Twarrior.volando = true;
			warrior.Twarrior.IDTipoMovimiento = 1;
		}
	}

	void normalTime() { 
		Time.timeScale = 1;
	}

	/// <summary>
	/// Stops x and y motion but keeps z.
	/// </summary>
	public void normalidad () {
		golpeado = false;
		cuerpo.velocity = new Vector3(cuerpo.velocity.x * 0f,cuerpo.velocity.y * 0f,cuerpo.velocity.z);
	}

	/// <summary>
	/// Subtracts from salud and tells the health bar to drain by the same amount; the default of 0
	/// changes nothing.
	/// </summary>
	public void restarSalud (float danho = 0f) {
		salud -= danho;
		healthBar.healthB.vaciarSalud(danho);
	} // aqui restamos la vida de healthBar.healthB , al final la vida esta en saludWarrior

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so the index stays in range; golpeSound
	/// needs at least one clip.
	/// </summary>
	void sonidoAsig () {
		AudioSource.PlayClipAtPoint(golpeSound[Random.Range(0,golpeSound.Length)],transform.position,0.5f);
	}

	/// <summary>
	/// The pooled explosion takes both position and rotation so it faces the same way as the
	/// character; null from the pool skips it.
	/// </summary>
	void genPlotions() {
		GameObject explosion = poolObjectEnemies.poolEnemies.GetXplotions();
		if(explosion == null) {
			return;
		}
		explosion.transform.position = transform.position;
		explosion.transform.rotation = transform.rotation;
		explosion.SetActive(true);
	}
}
