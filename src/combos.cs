/*
 * Turns the punch and kick buttons into animator booleans for a three-hit chain plus a finisher.
 * Each frame, Update runs Ataque unless the warrior is colliding, hit or transforming, then copies
 * all eight flags to the animator. Ataque picks the stage from the name of the clip playing on
 * layer 0: a press during hit1 asks for combo2, during hit2 for combo3, and during hit3 for the
 * finisher. Start looks up components and enables the warrior script 0.3 seconds later.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class combos : MonoBehaviour {

	public GameObject golpeador;
	public AudioClip[] sonido;


	private Animator animator;

	private bool c1;
	private bool c2;
	private bool c3;

	private bool sPunch;

	private bool k1;
	private bool k2;
	private bool k3;
	private bool sKick;

	private bool golpe1;

	private AnimatorClipInfo[] clip;


	public string hit1 = "combo";
	public string hit2 = "combo2";
	public string hit3 = "combo3";


	public warrior warriorw;
	private bool suelo = true;
	private saludWarrior salud;
	private Rigidbody cuerpo;
	// Use this for initialization
	void Start () {
		salud = GetComponent<saludWarrior> ();
		animator = GetComponent<Animator> ();
		cuerpo = GetComponent<Rigidbody> ();
		Invoke ("activar", 0.3f);
	}

	void activar(){
		warriorw.enabled = true;
	}

	// Update is called once per frame
	void Update () {
		
		if (!warrior.Twarrior.choque && !salud.golpeado && !warriorw.transformation) {
			Ataque ();
		}
		atualizaParametrosAnimador ();
	}

	/// <summary>
	/// Repeats Ataque's stage logic for punch (0) or kick (1) without checking input. It is gated
	/// on the local suelo field, which starts true.
	/// </summary>
	void swictcombos(int nume = 0){
		switch (nume) {
		case 0:
			c1 = false;
			if (suelo) {
				c1 = true;
				c2 = false;
				c3 = false;

				golpeador.tag = "combo";

				if (!golpe1) {
					golpe1 = true;
				}
				clip = animator.GetCurrentAnimatorClipInfo (0);
				if (!c2 && clip [0].clip.name == hit1) {
					golpeador.tag = "combo";
					c1 = false;
					c2 = true;
					c3 = false;
					sPunch = false;
				}
				if (!c3 && clip [0].clip.name == hit2) {
					golpeador.tag = "combo";
					c1 = false;
					c2 = false;
					c3 = true;
				}
				if (!sPunch && clip [0].clip.name == hit3) {
					c1 = false;
					c2 = false;
					c3 = false;
					sPunch = true;
					golpe1 = false;
				}
			}
			break;
		case 1:
			if (suelo) {
				k2 = false;
				k3 = false;

				golpeador.tag = "combo";

				if (!golpe1) {
					golpe1 = true;
				}
				clip = animator.GetCurrentAnimatorClipInfo (0);
				if (!k2 && clip [0].clip.name == "kick") {
					golpeador.tag = "combo";
					k2 = true;
					k3 = false;
					sKick = false;
				}
				if (!k3 && clip [0].clip.name == "kick2") {
					golpeador.tag = "combo";
					k2 = false;
					k3 = true;
				}
				if (!sKick && clip [0].clip.name == "kick3") {
					k2 = false;
					k3 = false;
					sKick = true;
					golpe1 = false;
				}
			}
			break;
		}
	}

	void Ataque(){

		// Only the first-stage flags reset every frame, so c1 and k1 stay true for one frame per
		// press. Later stages stay set until another press changes them.
		c1 = false;
		k1 = false;
		if (Input.GetKeyDown (KeyCode.S) || CrossPlatformInputManager.GetButtonDown ("combo")) {
			if (warriorw.ensuelo) {
				c1 = true;
				c2 = false;
				c3 = false;
				golpeador.tag = "combo";

				if (!golpe1) {
					golpe1 = true;
					// The first press of a chain stops the body dead, and every later punch stage
					// zeroes velocity too.
					cuerpo.velocity = new Vector3 (cuerpo.velocity.x*0, cuerpo.velocity.y*0, cuerpo.velocity.z*0);
				}
				// Layer 0 must be playing a clip at this point, since clip[0] is read without a
				// length check.
				clip = animator.GetCurrentAnimatorClipInfo (0);
				if (!c2 && clip [0].clip.name == hit1) {
					golpeador.tag = "combo";
					c1 = false;
					c2 = true;
					c3 = false;
					sPunch = false;
					cuerpo.velocity = new Vector3 (cuerpo.velocity.x*0, cuerpo.velocity.y*0, cuerpo.velocity.z*0);
				}
				if (!c3 && clip [0].clip.name == hit2) {
					golpeador.tag = "combo";
					c1 = false;
					c2 = false;
					c3 = true;
					cuerpo.velocity = new Vector3 (cuerpo.velocity.x*0, cuerpo.velocity.y*0, cuerpo.velocity.z*0);
				}
				// The finisher clears golpe1, so the next press starts a fresh chain with its
				// stop.
				if (!sPunch && clip [0].clip.name == hit3) {
					c1 = false;
					c2 = false;
					c3 = false;
					sPunch = true;
					cuerpo.velocity = new Vector3 (cuerpo.velocity.x*0, cuerpo.velocity.y*0, cuerpo.velocity.z*0);
					golpe1 = false;
				}
			}
		}

		// Kicks use only the D key and the fixed clip names kick, kick2 and kick3, and they never
		// stop the body.
		if (Input.GetKeyDown (KeyCode.D) && warriorw.ensuelo) {
			k1 = true;
			k2 = false;
			k3 = false;
			sPunch = false;
		
			golpeador.tag = "combo";

			if (!golpe1) {
				golpe1 = true;
			}
			clip = animator.GetCurrentAnimatorClipInfo (0);
			if (!k2 && clip [0].clip.name == "kick") {
				golpeador.tag = "combo";
				k1 = false;
				k2 = true;
				k3 = false;
				sKick = false;
			}
			if (!k3 && clip [0].clip.name == "kick2") {
				golpeador.tag = "combo";
				k1 = false;
				k2 = false;
				k3 = true;
			}
			if (!sKick && clip [0].clip.name == "kick3") {
				k1 = false;
				k2 = false;
				k3 = false;
				sKick = true;
				golpe1 = false;
			}
		}
	}

	void atualizaParametrosAnimador(){
		animator.SetBool ("combo", c1);
		animator.SetBool ("combo2", c2);
		animator.SetBool ("combo3", c3);
		animator.SetBool ("spunch", sPunch);
		animator.SetBool ("kick", k1);
		animator.SetBool ("kick2", k2);
		animator.SetBool ("kick3", k3);
		animator.SetBool ("skick", sKick);
	}
}
