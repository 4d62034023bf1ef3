/*
 * Tracks a mid-boss's health and how it reacts to player attacks. OnTriggerEnter sorts hits by
 * tag: light hits cost 1, and strong hits cost 2 with a knockback impulse. Either kind adds a 0.1
 * bonus when estadoJuego's idTrans is 1, and each loss is mirrored on healthBar. Falling to
 * activarSperPower turns on PoderStrong and a second trap; dropping below 1 plays a one-time death
 * with slow motion, then the victory screen. Start also arms the first trap after 100 s.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class saludMediumBosses : MonoBehaviour {
	public GameObject hit;
	public GameObject barLife;
	public bool pain;
	public bool bigHit;
	public bool inmune;
	public bool muerto;
	public bool mBossHide;
	public bool establecerLimites;
	public AnimationClip normalPain;
	public AnimationClip strongPain;
	private Animator animator;
	public AudioClip[] dolor;
	public AudioClip[] golpeSound;
	public AudioClip[] gPStrong;
	public bigPower PoderStrong;
	public GameObject[] traps;
	private AudioSource audios;
	private Rigidbody cuerpo;
	private stateMachineMediumBoss machine;
	private Avatido avatido;
	private bool detener;
	private float tiempo;
	private float danhoExtra;
	public float FX = 3; //power X shot
	public float FY = 5; //power Y shot
	public float salud = 10f;
	public float activarSperPower = 25;
	void Awake(){
		avatido = GetComponent<Avatido>();
	}
	void Start(){
		machine = GetComponent<stateMachineMediumBoss>();
		animator = GetComponent<Animator>();
		audios = GetComponent<AudioSource>();
		cuerpo = GetComponent<Rigidbody>();
		Invoke ("activarTrap", 100);
		healthBar.healthB.MaxBossSalud = salud;
		healthBar.healthB.BossSaludSum = salud;
	}
	void sonidoAsig(){
		audios.clip = dolor [UnityEngine.Random.Range (0,
			dolor.Length)];
		audios.Play ();
		// Only ids 0 and 1 change danhoExtra: id 0 clears the bonus and fills the transformation
		// bar, and id 1 sets it to 0.1. This runs before restarSalud, so the bonus applies to the
		// same hit.
		switch (estadoJuego.estJuego.idTrans) {
		case 0:
			danhoExtra = 0;
			healthBar.healthB.llenarTrans ();
			AudioSource.PlayClipAtPoint (golpeSound[Random.Range
				(0,
					golpeSound.Length)], 
				transform.position, 0.5f);
			break;
		case 1:
			danhoExtra = 0.1f;
			NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);
			estadoJuego.estJuego.strongHitSounds();
			break;
		}
	}
	void activarTrap(){
		if (traps.Length > 0) {
			traps [0].SetActive (true);
		}
		if (establecerLimites) {
			limites.Limits.minX = 103.4f;
			limites.Limits.maxX = 114.3f;
		}
	}
	void OnEnable(){
		avatido.muerto = false;
		if (mBossHide) {
			barLife.SetActive (true);
		}
	}
	void sonidoBig(){
		switch (estadoJuego.estJuego.idTrans) {
		case 0:
			danhoExtra = 0;
			healthBar.healthB.llenarTrans ();
			AudioSource.PlayClipAtPoint (gPStrong[Random.Range
				(0,
					gPStrong.Length)], 
				transform.position, 0.5f);
			break;
		case 1:
			estadoJuego.estJuego.bigHitSounds();
			danhoExtra = 0.1f;
			break;
		}
	}
	void OnTriggerEnter(Collider colli){
		if( !muerto){
			if (!inmune) {
				if (colli.tag == "combo" || colli.tag == "poder") {
					estadoJuego.estJuego.funcionPuntosCombo();
					sonidoAsig ();
					animator.SetBool ("golpeado", true);
					cuerpo.velocity = new Vector3 (cuerpo.velocity.x,
						 cuerpo.velocity.y, 
						 cuerpo.velocity.y * 0);
					animator.SetTrigger ("pain");
					// Restarting the timer means each light hit extends the pain state by a full
					// normalPain length.
					CancelInvoke ("normalidad");
					Invoke ("normalidad", normalPain.length);
					pain = true;
					genHits ();
					restarSalud (1);
				}
			}
			if (!inmune) {
				// bigHit blocks further strong hits until normalizar clears it after strongPain's
				// length.
				if ((colli.tag == "comboStrong" || colli.tag == "kame" || colli.tag == "picoExplo") & !bigHit) {
					estadoJuego.estJuego.funcionPuntosCombo();

					bigHit = true;
					pain = true;
					CancelInvoke ("normalidad");
					animator.SetBool ("golpeado", true);
					animator.SetTrigger ("strongPain");
					cuerpo.velocity = new Vector3 (cuerpo.velocity.x,
						 cuerpo.velocity.y, 
						cuerpo.velocity.y * 0);
					// A quaternion y of exactly 1 is a half turn about Y. That facing is pushed
					// along +FX, and any other facing along -FX.
					if (transform.rotation.y == 1) {
						cuerpo.AddForce (new Vector3 (FX, 
							FY, 
							UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
					} else {
						cuerpo.AddForce (new Vector3 (-FX, 
							FY, 
							UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);
					}
					NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);
					sonidoBig ();
					genHits ();
					restarSalud (2);
					CancelInvoke ("normalizar");
					Invoke ("normalizar", strongPain.length);
				}
			}
		}
	}
	void normalizar(){
		pain = false;
		bigHit = false;
		animator.SetBool ("golpeado", false);
	}
	void normalidad(){
		pain = false;
		bigHit = false;
		animator.SetBool ("golpeado", false);
	}
	void restarSalud(float danho =0){
		// With idTrans 1, a strong hit deals 2 + 0.1 = 2.1, taking salud from 10 to 7.9.
		danho +=danhoExtra;
		salud -= danho;
		healthBar.healthB.vaciarsaludBoss (danho);
		animator.SetBool ("golpeado", true);
		// With the defaults (salud 10, threshold 25), this holds from the first hit, enabling
		// PoderStrong and, if it is present, the second trap.
		if (salud <= activarSperPower) {
			PoderStrong.enabled = true;
			if (traps.Length > 1 && traps [1] != null) {
				traps [1].SetActive (true);
			}
		}
		// The muerto check makes the death sequence run once. It also marks the player dead and
		// sends the state machine to its Avatido state.
		if (!muerto && salud < 1) {
			warrior.Twarrior.salud.muerto = true;
			machine.activarEstado (machine.Avatido);
			muerto = true;
			cuerpo.velocity = new Vector3 (cuerpo.velocity.x * 0,
				 cuerpo.velocity.y * 0, 
				 cuerpo.velocity.z * 0);
			CancelInvoke ("normalizar");
			StartCoroutine(PlayTimer());
			avatido.avatido = true;
			avatido.muerto = true;
			sonidoBig ();
			genHits ();
			animator.SetBool ("muerto", true);

			cuerpo.AddForce (new Vector3 (0.5f, 
				5f, 
				UnityEngine.Random.Range(-0.7f, 0.7f)), ForceMode.Impulse);

			NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f);
			healthBar.healthB.bossHealth.transform.localScale = new Vector3 
				(0, 
					healthBar.healthB.bossHealth.transform.localScale.y,
					healthBar.healthB.bossHealth.transform.localScale.z);

			// Invoke and WaitForSeconds use scaled time. lowTime drops the scale to 0.02 at 0.05
			// s, PlayTimer sets it to 0.1 at 0.1 s, and normalTime restores 1 at 0.2 s, so the
			// slow motion lasts about 3.5 real seconds.
			Invoke ("lowTime", 0.05f);
			Invoke ("normalTime", 0.2f);
		}
	}
	void lowTime(){
		animator.SetTrigger ("lanzado");
		Time.timeScale = 0.02f;
	}
	IEnumerator PlayTimer () {
		// detener is set before the wait, so the body runs only once.
		while (!detener){
			detener = true;
			yield return new WaitForSeconds (0.1f);
			tiempo += 1f;
			Debug.Log ("time: " + tiempo);
			Time.timeScale = 0.1f;
		}
	}

	void normalTime(){
		Time.timeScale = 1f;
		// The victory screen appears two seconds after normal speed returns.
		Invoke ("winnerScreen", 2);
	}
	void winnerScreen(){
		scennariosToDo.scenario.victoryShow ();
		scennariosToDo.scenario.cancelarInvoke ();
		poolObjectEnemies.poolEnemies.hideSpecialEnemies ();

	}
	void OnCollisionExit(Collision col){
		if (col.gameObject.tag == "suelo") {
		}
	}

	void genHits(){
		GameObject reserverimpact = poolObjectEnemies.poolEnemies.GetHits ();
		if (reserverimpact == null) {
			return;
		}
		reserverimpact.transform.position = transform.position;
		reserverimpact.SetActive (true);
	}
}
