/*
 * Plays the boss's super attack once per enable: it stops the boss, makes it immune, plays a
 * charge animation and sound, then after the clip's length fires a pooled projectile facing the
 * boss's way. Two seconds later it returns the state machine to flying or following unless a power
 * struggle is running. A destroySuperPowers notification can end it early.
 */
using UnityEngine;

public class bossSuperAtack: MonoBehaviour {

	public GameObject superPower;

	public AnimationClip animationSP;

	public AudioClip sonidoKi;

	public MonoBehaviour bossFly;



	private Rigidbody cuerpo;
	private stateMachineBoss machine;
	private bool activado;
	private bool golpeando;
	private Animator animator;
	private saludBoss salud;
	/// <summary>
	/// Guards the exit so it runs once per activation.
	/// </summary>
	private bool listo;

	void Awake() {

		cuerpo = GetComponent<Rigidbody> ();
		machine = GetComponent<stateMachineBoss> ();
		animator = GetComponent<Animator> ();
		salud = GetComponent<saludBoss> ();
		NotificationCenter.DefaultCenter().AddObserver(this,"destroySuperPowers");
	}

	void destroySuperPowers()
	{

		if (!listo && isActiveAndEnabled) {
			listo = true;

			animator.SetBool ("finAtack", false);

			if (machine.volando)
				machine.activarEstado (machine.volar);
			else
				machine.activarEstado (machine.enemieFollow);

			enabled = false;
		}
	}

	void OnEnable()
	{
		salud.inmune = true;
		salud.vulnerable = true;
		cuerpo.velocity = new Vector3 (cuerpo.velocity.x * 0.0f, cuerpo.velocity.y * 0.0f, cuerpo.velocity.z * 0.0f);
		animator.SetBool ("finAtack", true);
		stateMachineBoss.bossMachine.luchaPoderes = false;
		listo = false;
		animator.SetTrigger ("superAtack");
		AudioSource.PlayClipAtPoint (sonidoKi, transform.position, 0.3f);
		// Fires when the charge animation ends.
		Invoke ("Atacar", animationSP.length);
	}

	void Atacar()
	{
		cuerpo.velocity = new Vector3 (cuerpo.velocity.x * 0.0f, cuerpo.velocity.y * 0.0f, cuerpo.velocity.z * 0.0f);
		lanzarSuperPower ();
		NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie", 0.1f);
		Invoke ("finAtaque", 2f);
	}

	void lanzarSuperPower()
	{
		GameObject kame = machine.getKamehas();
		if (kame == null) {
			return;
		}
		kame.transform.position = transform.position;
		// A quaternion y of zero means yaw 0, so the projectile is not reversed.
		if (transform.rotation.y == 0) {
			kame.GetComponent<poder> ().inversa = false;
		} else {
			kame.GetComponent<poder> ().inversa = true;
		}
		kame.SetActive(true);
	}
	void finAtaque()
	{
		// A running power struggle leaves the exit to the notification.
		if (!stateMachineBoss.bossMachine.luchaPoderes) {
			destroySuperPowers ();
		}
	}
	void OnDisable ()
	{
		salud.inmune = false;
		salud.vulnerable = false;
		// Drops a pending Atacar or finAtaque if the component is disabled early.
		CancelInvoke ();
	}
}
