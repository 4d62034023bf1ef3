/*
 * Runs the boss's special attacks while this component is enabled. Each enable picks one of two
 * modes from posibilidadesDeAtaques: a fast flight that pushes the boss toward the warrior, or a
 * loop of teleports around him. A flight contact starts a button-mashing combination that
 * finalizar scores against timesToDefeat. A teleport-path contact leads to atacar, which starts
 * either the other special-attack script or a grab sequence stepped each frame by superAgarre.
 * Phases pass control through Invoke timers, and OnDisable cancels them and resets the shared
 * flags.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class bossSpecialAtacks: MonoBehaviour {

	/// <summary>
	/// Multiplies the raw boss-to-warrior offset to get the pushing force, so the push grows with
	/// distance: 4 units away with 2 gives a force of 8.
	/// </summary>
	public float velocidad = 2f;
	/// <summary>
	/// Seconds a fast flight lasts before desactivar tries to end it.
	/// </summary>
	public float timeToDisable = 2f;
	public float volume = 0.5f;
	/// <summary>
	/// Warrior x minus boss x, last computed by PeulerY; its sign picks the facing.
	/// </summary>
	public float resta;

	/// <summary>
	/// Side offset from the warrior when the boss is placed after a flight hit with idRotacion 1.
	/// </summary>
	public float distanciaColision = 0.5f;

	public GameObject hitEffect;
	public GameObject teleport;
	public GameObject sombra;
	public GameObject cajaColisionadora;

	/// <summary>
	/// Animator trigger fired when the boss appears on top of the warrior in specialAtackBoss.
	/// </summary>
	public string paramtroName = "strong";

	public AudioClip sonifoVolarRapido;
	public AudioClip sonidoChoque;
	public AudioClip sonidoCombinationGolpes;

	/// <summary>
	/// Teleport smoke pool; entries inactive in the hierarchy are free for reuse.
	/// </summary>
	public List<GameObject> PooList;
	/// <summary>
	/// Never set false here, so GetTeleport adds a new object when every pooled one is in use.
	/// </summary>
	private bool willGrow = true;

	/// <summary>
	/// Presses counted while golpeando is set; reset to 0 whenever a mode starts.
	/// </summary>
	public int times;
	/// <summary>
	/// Teleports made since enable; once it passes timeStopTeleport the loop may break out.
	/// </summary>
	public int vecesTeleport;
	/// <summary>
	/// Press count the player must exceed to win the combination.
	/// </summary>
	public int timesToDefeat;
	/// <summary>
	/// Current mode: 0 fast flight, 1 teleport loop.
	/// </summary>
	public int idSpecialAtacks;
	/// <summary>
	/// Chooses which facing convention rotacionEulerY and OnTriggerEnter use; the two cases mirror
	/// each other.
	/// </summary>
	public int idRotacion;
	public int idDespuesAsestado;
	public int idEulerY;
	/// <summary>
	/// Step of the grab sequence run by superAgarre, from 0 to 6.
	/// </summary>
	private int idPasoAgarre;
	private int timeStopTeleport;

	public AudioClip teleportSound;
	public AudioClip explotionSound;

	/// <summary>
	/// Set once a teleport-path contact has scheduled atacar; blocks desactivar and desactivar3
	/// from ending the component.
	/// </summary>
	public bool asestado;
	/// <summary>
	/// True in the teleport path; selects which OnTriggerEnter branch a player contact takes.
	/// </summary>
	public bool specialCombo;
	/// <summary>
	/// Keeps the fastFly trigger from firing again while a flight is already running.
	/// </summary>
	public bool smashCombo;

	/// <summary>
	/// Height at which the grab hold keeps both characters during step 2.
	/// </summary>
	private float positionY;

	public MonoBehaviour scriptSpecialAttack;
	public MonoBehaviour bossFlyScript;

	private GameObject target;
	private Vector3 direccion;
	private Rigidbody cuerpo;
	private stateMachineBoss machine;
	/// <summary>
	/// Gate for the flight contact branch; set when a mode starts and cleared on disable.
	/// </summary>
	private bool activado;
	/// <summary>
	/// True while a contact is being played out or in teleport mode; stops FollowRarrior's push and
	/// enables press counting.
	/// </summary>
	private bool golpeando;
	private bool activarAgarreAtack;
	private CapsuleCollider capsula;
	private Animator animator;
	private saludBoss salud;

	/// <summary>
	/// Modes are drawn uniformly by index, so repeats weight the draw: {0, 0, 1} picks flight two
	/// times in three. It must hold at least one entry, since OnEnable indexes it without a length
	/// check.
	/// </summary>
	public int[] posibilidadesDeAtaques;

	void Awake() {

		cuerpo = GetComponent<Rigidbody> ();
		machine = GetComponent<stateMachineBoss> ();
		capsula = GetComponent<CapsuleCollider> ();
		animator = GetComponent<Animator> ();
		salud = GetComponent<saludBoss> ();
	}

	void Start() {

		target = warrior.Twarrior.gameObject;
		crearTeleport ();
	
	}
	public void crearTeleport(){
		PooList = new List<GameObject> ();

		// Prefills four inactive copies so the first teleports need no Instantiate.
		for (int i = 0; i < 4; i++) {
			GameObject obj = Instantiate (teleport) as GameObject;
			obj.SetActive (false);
			PooList.Add (obj);
		}
	}
	/// <summary>
	/// Returns the first pooled object inactive in the hierarchy; failing that, instantiates and
	/// registers a new one, which is left active. Null comes back only if willGrow is false.
	/// </summary>
	public GameObject GetTeleport(){
		for (int i = 0; i < PooList.Count; i++) {
			if(!PooList[i].activeInHierarchy){
				return PooList[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate (teleport)as GameObject;
			PooList.Add (obj);
			return obj;
		}
		return null;
	}
	/// <summary>
	/// Places a pooled smoke effect at the current position, so callers run it before and after
	/// moving to mark both ends of a jump.
	/// </summary>
	void genTeleport(){

		GameObject smoke = GetTeleport();
		if (smoke == null) {
			return;
		}
		smoke.transform.position = transform.position;
		smoke.SetActive(true);
	}
	void OnEnable()
	{
		// Stops all motion before a mode begins.
		cuerpo.velocity = new Vector3(cuerpo.velocity.x*0.0f, cuerpo.velocity.y*0.0f, cuerpo.velocity.z*0.0f);
		// Random.Range with ints excludes the upper bound, so every index can be drawn.
		idSpecialAtacks = posibilidadesDeAtaques [UnityEngine.Random.Range (0, posibilidadesDeAtaques.Length)];
		specialAtacks ();
		// Backstop that disables the component after 20 seconds unless a CancelInvoke removes this
		// call first.
		Invoke ("inhabilitar", 20f);
		// The int range excludes 51, so the threshold lies between 36 and 50.
		timesToDefeat = UnityEngine.Random.Range (36, 51);
		// Between 2 and 4.
		timeStopTeleport = UnityEngine.Random.Range (2, 5);
	}

	void OnEnabled()
	{
		specialAtackBoss ();
	}
	/// <summary>
	/// Disabling runs OnDisable, which resets state and hands control back.
	/// </summary>
	void inhabilitar()
	{
		enabled = false;
	}
	/// <summary>
	/// Starts or continues the chosen mode; the teleport path calls it again through
	/// teletransportacion, forming a loop.
	/// </summary>
	void specialAtacks()
	{

		switch (idSpecialAtacks) {

		case 0:
			salud.inmune = true;
			specialCombo = false;
			times = 0;
			cuerpo.useGravity = false;
			bossFlyScript.enabled = false;
			sombra.SetActive (true);
			golpeando = false;
			activado = true;

			// Only the first start of a flight fires fastFly; desactivar clears smashCombo.
			if (!smashCombo) {
				smashCombo = true;
				animator.SetTrigger ("fastFly");
				animator.SetBool ("follow", true);
			}

			target = warrior.Twarrior.gameObject;
			// Gives the first push at once; Update keeps pushing through ataques each frame.
			FollowRarrior ();
			// Ends the flight after timeToDisable seconds unless a hit has set golpeando or
			// asestado.
			Invoke ("desactivar", timeToDisable);
			
			AudioSource.PlayClipAtPoint(sonifoVolarRapido, transform.position, volume);
			GetComponent<TrailRenderer>().enabled = true;
			break;
		// Teleport loop: hide, leave smoke, and reappear beside the warrior through
		// teletransportacion after 0.3 to 1.6 seconds.
		case 1:
			salud.inmune = true;
			specialCombo = true;
			rotacionY ();
			cuerpo.useGravity = false;
			times = 0;
			golpeando = true;
			activado = true;
			target = warrior.Twarrior.gameObject;
			genTeleport ();
			GetComponent<SpriteRenderer> ().enabled = false;
			Invoke ("teletransportacion", UnityEngine.Random.Range (0.3f, 1.6f));

			AudioSource.PlayClipAtPoint (teleportSound, transform.position, 0.5f);

			sombra.SetActive (false);
			// Trace with timeStopTeleport 3: teleports raise vecesTeleport to 1, 2, 3, 4, and only
			// on the call after the fourth does this check pass. The next teleport is already
			// scheduled by then, so each exit runs CancelInvoke first; a drawn value other than 0
			// or 1 leaves the loop running.
			if (vecesTeleport > timeStopTeleport) {
				switch (posibilidadesDeAtaques [UnityEngine.Random.Range (0, posibilidadesDeAtaques.Length)]) {
				case 0:
					// This also drops the 20-second inhabilitar backstop.
					CancelInvoke ();
					specialAtackBoss ();
					break;
				case 1:
					// Switches to flight; clearing specialCombo lets a flight contact take the
					// combination branch, and the sprite and shadow hidden above are shown again.
					specialCombo = false;
					sombra.SetActive (true);
					GetComponent<SpriteRenderer> ().enabled = true;
					CancelInvoke ();
					idSpecialAtacks = 0;
					specialAtacks ();
					break;
				}
			}
			break;
		}
	}

	void teletransportacion()
	{
		cuerpo.useGravity = false;
		AudioSource.PlayClipAtPoint (teleportSound, transform.position, 0.5f);
		rotacionY ();
		// Lands within 2 units on x and 1 on z of the warrior, at a height from 0.5 to 2.3.
		transform.position = new Vector3 (warrior.Twarrior.transform.position.x+UnityEngine.Random.Range(-2.0f, 2.0f), UnityEngine.Random.Range(0.5f, 2.3f), warrior.Twarrior.transform.position.z + UnityEngine.Random.Range(-1.0f, 1.0f));
		genTeleport ();
		GetComponent<SpriteRenderer> ().enabled = true;
		sombra.SetActive (true);
		// Schedules the next round of the loop.
		Invoke ("specialAtacks", UnityEngine.Random.Range (0.3f, 1.5f));
		vecesTeleport++;
	}
	void specialAtackBoss()
	{
		cuerpo.useGravity = false;
		// Retags the hit box for the drop onto the warrior; OnDisable restores the usual tag.
		cajaColisionadora.tag = "specialBadHit";
		animator.SetBool ("finSpecialAtack", true);
		AudioSource.PlayClipAtPoint (teleportSound, transform.position, 0.5f);
		transform.position = new Vector3 (warrior.Twarrior.transform.position.x, warrior.Twarrior.transform.position.y+0.3f, warrior.Twarrior.transform.position.z);
		genTeleport ();
		GetComponent<SpriteRenderer> ().enabled = true;
		sombra.SetActive (true);
		animator.SetTrigger (paramtroName);
		// Ends the attack after 1.6 seconds unless a contact has set asestado.
		Invoke ("desactivar3", 1.6f);

	}
	/// <summary>
	/// Per-frame mode work; only flight needs it, since the teleport loop runs on timers.
	/// </summary>
	void ataques()
	{
		switch (idSpecialAtacks) {
		//*************** volar rapido
		case 0:
			FollowRarrior ();
			break;
		//***************** teletranportandose
		case 1:
			break;
		}
	}
	/// <summary>
	/// Faces by the sign of horizontal velocity, so it follows where the flight is heading. The two
	/// cases mirror each other, and zero velocity gives yaw 0 in both.
	/// </summary>
	void rotacionEulerY()
	{
		switch (idRotacion) {
		//****************** no se eligio el X para la rotacion
		case 0:
			if (cuerpo.velocity.x < 0) {
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 180, transform.eulerAngles.z);
			} else {
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 0, transform.eulerAngles.z);
			}
			break;
		//******************* se elige x para la rotacion
		case 1:
			if (cuerpo.velocity.x > 0) {
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 180, transform.eulerAngles.z);
			} else {
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 0, transform.eulerAngles.z);
			}
			break;
		}
	}
	void rotacionY()
	{
		switch (idSpecialAtacks) {
		//*************** volar rapido
		case 0:
			rotacionEulerY ();
			break;
		//***************** teletranportandose
		case 1:
			PeulerY ();
			break;
		}
	}
	/// <summary>
	/// Faces by where the warrior is rather than by motion, since teleports leave no velocity to
	/// read. With idEulerY 0, a warrior at x 1 and a boss at x 3 give resta -2 and yaw 180. When
	/// the x values are equal, yaw is 0 in case 0 and 180 in case 1.
	/// </summary>
	void PeulerY()
	{
		switch (idEulerY) {
		case 0:
			resta = warrior.Twarrior.transform.position.x - transform.position.x;
			if (resta < 0) {
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 180, transform.eulerAngles.z);
			} else {
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 0, transform.eulerAngles.z);
			}
			break;
		//******************* se elige x para la rotacion
		case 1:
			resta = warrior.Twarrior.transform.position.x - transform.position.x;
			if (resta < 0) {
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 0, transform.eulerAngles.z);
			} else {
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 180, transform.eulerAngles.z);
			}
			break;
		}
	}
	void Update ()
	{		
		// Facing is frozen while a flight contact is being played out (golpeando set, specialCombo
		// clear).
		if(specialCombo || !golpeando)
			rotacionY ();
		
		ataques();
		// Either press, the S key or the CrossPlatformInput "combo" button, counts a mash only
		// while golpeando.
		if (golpeando && (Input.GetKeyDown (KeyCode.S) || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("combo"))) { 
			times++;
		}
		// Set by atacar case 1.
		if(activarAgarreAtack)
		superAgarre ();
		
	}
	/// <summary>
	/// Grab sequence driven one step per frame by Update. idPasoAgarre is advanced by the branches
	/// here and by the asotar and activarSuperPoder timers.
	/// </summary>
	void superAgarre()
	{

		switch (idPasoAgarre) {
		//************************* volvemos a seguir
		case 0:
			// Chases with the same distance-scaled force as FollowRarrior until the state machine
			// reports ground.
			if (!machine.enSuelo) {
				animator.SetBool ("follow", true);
				direccion = target.transform.position - transform.position;
				GetComponent<Rigidbody> ().AddForce (direccion * velocidad);
			} else {
				
				animator.SetBool ("follow", false);
				idPasoAgarre = 1;
			}
			break;
		//*************************** agarramos al warrior
		case 1:
			// Rises 0.005 per frame carrying the warrior, so the climb depends on frame rate: from
			// y 1.2 to 2.2 takes 200 frames.
			if (transform.position.y < 2.2f) {
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 0, transform.eulerAngles.z);
				transform.position = new Vector3 (transform.position.x, transform.position.y + 0.005f, transform.position.z);
				warrior.Twarrior.transform.eulerAngles = new Vector3 (warrior.Twarrior.transform.eulerAngles.x, 0, 290);
				warrior.Twarrior.transform.position = transform.position;
				positionY = transform.position.y;
			} else {
				warrior.Twarrior.transform.position = transform.position;
				idPasoAgarre = 2;

				// Holds for 2 seconds before the throw.
				Invoke ("asotar", 2f);
			}
			break;
		//************************** colocamos uno encima del otro 1.5 seg para saltar encima nuestro
		case 2:
			transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 0, transform.eulerAngles.z);
			// Pins the height each frame so physics cannot move the pair.
			transform.position = new Vector3 (transform.position.x, positionY, transform.position.z);
			warrior.Twarrior.transform.position = transform.position;
			warrior.Twarrior.transform.eulerAngles = new Vector3 (warrior.Twarrior.transform.eulerAngles.x, 180, warrior.Twarrior.transform.eulerAngles.z);
			break;
		//*************************** lo lanzamos al piso
		case 3:
			// Adds 0.5 downward speed per frame until the boss is at or below 0.28.
			if (transform.position.y > 0.28f) {
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.x, 180);
				cuerpo.velocity = new Vector3 (cuerpo.velocity.x, cuerpo.velocity.y - 0.5f, cuerpo.velocity.z);
				warrior.Twarrior.transform.position = transform.position;
				warrior.Twarrior.transform.eulerAngles = new Vector3 (warrior.Twarrior.transform.eulerAngles.x, warrior.Twarrior.transform.eulerAngles.y, -290);
			} else {
				estadoJuego.estJuego.reproducirSonidoNormal (explotionSound);
				GetComponent<TrailRenderer>().enabled = false;

				NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie", 2f);
			
				// Only vertical speed is cleared on impact.
				cuerpo.velocity = new Vector3 (cuerpo.velocity.x, cuerpo.velocity.y * 0.0f, cuerpo.velocity.z);

				AudioSource.PlayClipAtPoint(teleportSound, transform.position, 0.5f);
				genTeleport ();
				AudioSource.PlayClipAtPoint(teleportSound, transform.position, 0.5f);
				// Reappears 1.8 above the warrior, keeping its own z.
				transform.position = new Vector3 (warrior.Twarrior.transform.position.x, warrior.Twarrior.transform.position.y + 1.8f, transform.position.z);
				genTeleport ();
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.x, 0);
				warrior.Twarrior.transform.eulerAngles = new Vector3 (warrior.Twarrior.transform.eulerAngles.x, warrior.Twarrior.transform.eulerAngles.y, 0);
				estadoJuego.estJuego.crearHumo(transform, 1, -1.3f);
				// Step 4 idles until activarSuperPoder moves to step 5 after 1.5 seconds.
				idPasoAgarre = 4;
				warrior.Twarrior.disminuirVida (3f);
				Invoke ("activarSuperPoder", 1.5f);
			}
			break;
		//**************************** lo dejamos en el piso para lanzar el super poder
		case 4:
			break;
		//**************************** lanzamos el super poder
		case 5:

			// Hands over to the super attack state; step 6 then turns this component off on a
			// following Update if it is still enabled.
			machine.activarEstado (machine.superAtack);
			idPasoAgarre = 6;
			break;
		//**************************** desactivamos el script
		case 6:
			enabled = false;
			break;
		}
	}

	void activarSuperPoder()
	{
		Debug.Log ("poder AAhhh!!! freeza");
		idPasoAgarre = 5;
	}
	void asotar()
	{
		idPasoAgarre = 3;
		GetComponent<TrailRenderer>().enabled = true;
	}

	/// <summary>
	/// The force is the raw offset times velocidad, not normalized, so a farther warrior means a
	/// stronger pull. Layer 0 is set while moving; desactivar and OnDisable put it back to 9.
	/// </summary>
	void FollowRarrior ()
	{
		if (!golpeando) {
			gameObject.layer = 0;
			direccion = target.transform.position - transform.position;
			GetComponent<Rigidbody> ().AddForce (direccion * velocidad);
		}
	}
	/// <summary>
	/// Pulls the boss back inside the arena limits after a flight. Each axis over a bound is moved
	/// 1 unit inside and dropped to y 0, with smoke at the old spot: x at maxX + 0.5 becomes maxX -
	/// 1. The x and z checks are independent, so a corner overshoot makes two jumps.
	/// </summary>
	void rimperLimites()
	{
		if (transform.position.x > limites.Limits.maxX) {
			AudioSource.PlayClipAtPoint(teleportSound, transform.position, 0.5f);
			genTeleport ();
			AudioSource.PlayClipAtPoint(teleportSound, transform.position, 0.5f);
			transform.position = new Vector3 (limites.Limits.maxX-1, 0, transform.position.z);
		}
		if (transform.position.x < limites.Limits.minX) {
			AudioSource.PlayClipAtPoint(teleportSound, transform.position, 0.5f);
			genTeleport ();
			AudioSource.PlayClipAtPoint(teleportSound, transform.position, 0.5f);
			transform.position = new Vector3 (limites.Limits.minX+1, 0, transform.position.z);
		}
		if (transform.position.z > limites.Limits.maxZ) {
			AudioSource.PlayClipAtPoint(teleportSound, transform.position, 0.5f);
			genTeleport ();
			AudioSource.PlayClipAtPoint(teleportSound, transform.position, 0.5f);
			transform.position = new Vector3 (transform.position.x, 0, limites.Limits.maxZ-1);
		}
		if (transform.position.z < limites.Limits.minZ) {
			AudioSource.PlayClipAtPoint(teleportSound, transform.position, 0.5f);
			genTeleport ();
			AudioSource.PlayClipAtPoint(teleportSound, transform.position, 0.5f);
			transform.position = new Vector3 (transform.position.x, 0, limites.Limits.minZ+1);
		}
	}
	/// <summary>
	/// Ends a flight that landed no hit; after a contact, the combination path ends the component
	/// through finalizar and desactivar2 instead.
	/// </summary>
	void desactivar()
	{
		if (!asestado && !golpeando) {
			rimperLimites ();
			animator.SetBool ("follow", false);
			gameObject.layer = 9;
			smashCombo = false;
			cuerpo.velocity = new Vector3 (cuerpo.velocity.x*0.0f, cuerpo.velocity.y*0.0f, cuerpo.velocity.z*0.0f);
			bossFlyScript.enabled = true;
			enabled = false;
			capsula.isTrigger = false;
		}
	}
	/// <summary>
	/// Two player-contact branches that exclude each other, since the first needs specialCombo
	/// clear and the second needs it set: a flight contact starts the combination, and a
	/// teleport-path contact schedules atacar.
	/// </summary>
	void OnTriggerEnter (Collider coll)
		{
		if (!warrior.Twarrior.salud.muerto && !specialCombo && !golpeando && activado && coll.tag == "Player") {
			gameObject.layer = 9;
			golpeando = true;
			specialCombo = false;
			warrior.Twarrior.animator.SetBool ("dashPunch", false);
			// Lines the boss up on the warrior's y and z before placing it beside him below.
			transform.position = new Vector3 (transform.position.x, warrior.Twarrior.transform.position.y, warrior.Twarrior.transform.position.z);
			warrior.Twarrior.GetComponent<Rigidbody> ().velocity = new Vector3 (warrior.Twarrior.GetComponent<Rigidbody> ().velocity.x*0.0f, warrior.Twarrior.GetComponent<Rigidbody> ().velocity.y*0.0f, warrior.Twarrior.GetComponent<Rigidbody> ().velocity.z*0.0f);
			// The hitEffect reference is moved here and its position is then used as the spawn
			// point.
			hitEffect.transform.position = centerOfChars (warrior.Twarrior.transform.position, transform.position);
			Instantiate (hitEffect, hitEffect.transform.position, Quaternion.identity);
			AudioSource.PlayClipAtPoint (sonidoChoque, transform.position, volume);
			cuerpo.velocity = new Vector3 (cuerpo.velocity.x*0.0f, cuerpo.velocity.y*0.0f, cuerpo.velocity.z*0.0f);
			animator.SetBool ("combination", true);
			warrior.Twarrior.combinationAtack ();

			Debug.Log ("encontrado");
			NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie", 15f);
			estadoJuego.estJuego.ataqueCombinacion (sonidoCombinationGolpes);
			warrior.Twarrior.destroySuperPowers ();

			// transform.rotation.y is the quaternion's y component, zero when the boss faces yaw 0
			// with no other turn and non-zero when turned 180. It picks which side the boss stands
			// on and which way the warrior faces.
			switch (idRotacion) {
			case 0:
				if (transform.rotation.y == 0) {	
					warrior.Twarrior.transform.eulerAngles = new Vector3 (warrior.Twarrior.transform.eulerAngles.x, 180, warrior.Twarrior.transform.eulerAngles.z);
					transform.position = new Vector3 (warrior.Twarrior.transform.position.x - 0.3f, warrior.Twarrior.transform.position.y, warrior.Twarrior.transform.position.z);
				} else {
					warrior.Twarrior.transform.eulerAngles = new Vector3 (warrior.Twarrior.transform.eulerAngles.x, 0, warrior.Twarrior.transform.eulerAngles.z);
					transform.position = new Vector3 (warrior.Twarrior.transform.position.x + 0.3f, warrior.Twarrior.transform.position.y, warrior.Twarrior.transform.position.z);
				}
				break;
			case 1:
				if (transform.rotation.y != 0) {	
					warrior.Twarrior.transform.eulerAngles = new Vector3 (warrior.Twarrior.transform.eulerAngles.x, 180, warrior.Twarrior.transform.eulerAngles.z);
					transform.position = new Vector3 (warrior.Twarrior.transform.position.x - distanciaColision, warrior.Twarrior.transform.position.y, warrior.Twarrior.transform.position.z);
				} else {
					warrior.Twarrior.transform.eulerAngles = new Vector3 (warrior.Twarrior.transform.eulerAngles.x, 0, warrior.Twarrior.transform.eulerAngles.z);
					transform.position = new Vector3 (warrior.Twarrior.transform.position.x + distanciaColision, warrior.Twarrior.transform.position.y, warrior.Twarrior.transform.position.z);
				}
				break;
			}
				
			healthBar.healthB.activarTapBtn (1);
			// The mashing window lasts 5 to 7 seconds before finalizar scores it.
			Invoke ("finalizar", UnityEngine.Random.Range(5.0f, 7.0f));
		}
		// asestado makes this fire once per activation and also keeps desactivar3 from ending the
		// attack.
		if (!asestado && specialCombo && coll.tag == "Player") {
			asestado = true;
			Debug.Log ("special combo");
			Invoke ("atacar", 1f);
			cuerpo.velocity = new Vector3 (cuerpo.velocity.x*0.0f, cuerpo.velocity.y*0.0f, cuerpo.velocity.z*0.0f);
		}
				
	}
	public void teleportFunction(){
		AudioSource.PlayClipAtPoint(teleportSound, transform.position, 0.5f);
		genTeleport ();
	}
	/// <summary>
	/// Runs 1 second after a teleport-path contact, unless scriptSpecialAttack is already enabled;
	/// both cases jump 1.5 above the warrior first.
	/// </summary>
	void atacar()
	{
		
		if (!scriptSpecialAttack.enabled) {
			switch (idDespuesAsestado) {
			//*******************  special atack rock
			case 0:
				AudioSource.PlayClipAtPoint (teleportSound, transform.position, 0.5f);
				genTeleport ();
				AudioSource.PlayClipAtPoint (teleportSound, transform.position, 0.5f);
				transform.position = new Vector3 (warrior.Twarrior.transform.position.x, warrior.Twarrior.transform.position.y + 1.5f, transform.position.z);
				genTeleport ();
				animator.SetTrigger ("specialAtack");
				scriptSpecialAttack.enabled = true;
				// Ends that attack after 7 to 9 seconds.
				Invoke ("descativarDefinitivo", UnityEngine.Random.Range (7.0f, 9.0f));
				break;
			//********************* special atack smash
			case 1:
				AudioSource.PlayClipAtPoint (teleportSound, transform.position, 0.5f);
				genTeleport ();
				AudioSource.PlayClipAtPoint (teleportSound, transform.position, 0.5f);
				transform.position = new Vector3 (warrior.Twarrior.transform.position.x, warrior.Twarrior.transform.position.y + 1.5f, transform.position.z);
				genTeleport ();
				// Update starts calling superAgarre from step 0.
				activarAgarreAtack = true;
				animator.SetTrigger ("fastFly");
				break;
			}
		}
	}
	/// <summary>
	/// Ends the combination, returning control to the flight script and releasing the warrior;
	/// skipped when the boss has died.
	/// </summary>
	void desactivar2()
	{
		if (!salud.muerto) {

			gameObject.layer = 9;
			cuerpo.velocity = new Vector3 (cuerpo.velocity.x * 0.0f, cuerpo.velocity.y * 0.0f, cuerpo.velocity.z * 0.0f);
			bossFlyScript.enabled = true;
			enabled = false;
			capsula.isTrigger = false;
			animator.SetBool ("combination", false);
			estadoJuego.estJuego.combinationAtack = false;
			warrior.Twarrior.finCombinationAtack (0);
		}
	}
	/// <summary>
	/// Ends the drop from specialAtackBoss unless a contact set asestado, in which case atacar
	/// takes over.
	/// </summary>
	void desactivar3()
	{
		if (!asestado) {
			cuerpo.velocity = new Vector3 (cuerpo.velocity.x*0.0f, cuerpo.velocity.y*0.0f, cuerpo.velocity.z*0.0f);
			specialCombo = false;
			bossFlyScript.enabled = true;
			enabled = false;
		}
	}
	void descativarDefinitivo()
	{
		if (scriptSpecialAttack.enabled) {
			cuerpo.velocity = new Vector3 (cuerpo.velocity.x*0.0f, cuerpo.velocity.y*0.0f, cuerpo.velocity.z*0.0f);
			specialCombo = false;
			scriptSpecialAttack.enabled = false;
			animator.SetBool ("finSpecialAtack", false);

			enabled = false;
			// Scheduled after enabled = false: disabling runs OnDisable at once, and its
			// CancelInvoke would otherwise drop this call.
			Invoke ("levantarWarrior", 1f);
		}
	}
	/// <summary>
	/// Same teardown without getting the warrior back up.
	/// </summary>
	void descativarDefinitivo2()
	{
		if (scriptSpecialAttack.enabled) {
			cuerpo.velocity = new Vector3 (cuerpo.velocity.x*0.0f, cuerpo.velocity.y*0.0f, cuerpo.velocity.z*0.0f);
			specialCombo = false;
			scriptSpecialAttack.enabled = false;
			animator.SetBool ("finSpecialAtack", false);

			enabled = false;
		}
	}
	void levantarWarrior()
	{
		warrior.Twarrior.levantar ();
	}
	void finalizar()
	{
		if (!salud.muerto) {
			salud.inmune = false;
			smashCombo = false;
			estadoJuego.estJuego.combinationAtack = false;
			// The player must beat the threshold strictly: with timesToDefeat 40, 41 presses win
			// and 40 lose.
			if (times > timesToDefeat) {
				warrior.Twarrior.animator.SetBool ("dashPunch", true);
				warrior.Twarrior.animator.SetBool ("meteor", false);
			} else {
				animator.SetTrigger ("strong");
			}
			// A short delay lets the outcome animation start before teardown.
			Invoke ("desactivar2", 0.3f);
		}
		// Runs whether or not the boss has died.
		healthBar.healthB.activarTapBtn (2);
	}
	/// <summary>
	/// Midpoint of warrior and boss read from their transforms; x 2 and 4 give 3.
	/// </summary>
	Vector3 centerOfChars (Vector3 pCharPos1, Vector3 pCharPos2)
	{
		return (warrior.Twarrior.transform.position + transform.position) * (0.5f);
	}
	/// <summary>
	/// Resets every flag and counter so the next OnEnable starts a mode cleanly, and CancelInvoke
	/// drops any pending timer. The flight script is re-enabled only while the boss is alive.
	/// </summary>
	void OnDisable()
	{
		cajaColisionadora.tag = "cenemigo2";
		CancelInvoke ();
		sombra.SetActive (true);
		golpeando = false;
		activado = false;
		gameObject.layer = 9;
		capsula.isTrigger = false;
		animator.SetBool ("combination", false);
		salud.inmune = false;
		specialCombo = false;
		asestado = false;
		vecesTeleport = 0;
		bossFlyScript.GetComponent<bossFly> ().specialAttacks = false;
		scriptSpecialAttack.enabled = false;
		activarAgarreAtack = false;
		idPasoAgarre = 0;
		if(!salud.muerto)
		bossFlyScript.enabled = true;
		GetComponent<SpriteRenderer> ().enabled = true;
		GetComponent<TrailRenderer> ().enabled = false;
	}
}
