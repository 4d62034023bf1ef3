/*
 * Enabling this component puts the warrior singleton into a transformation. It sets flags on the
 * warrior and game state, swaps the ki effect objects, starts the blue particle emitter and
 * switches the ki and hit sounds to the blue clips. id 0 hides the main sprite behind a blue
 * overlay, and id 1 stops the animator and shows a fixed pose sprite. desactivarTrans stops
 * emission, and half a second later TrueDesactive reverses the visual swaps, restores the saved
 * audio and disables the component, so the next enable applies the transformation again.
 */
using UnityEngine;

public class transformations : MonoBehaviour {
	public int id; //0 trasformacion azul, 1 super ki
	public GameObject blueTransformation,blueKi,normalki,extraKi;
	public SpriteRenderer mainSprite;
	public EllipsoidParticleEmitter transKi;
	public Sprite kiPose;
	public golpesSonidos golpesSound;
	public AudioSource audioWarrior,audioKi,audioWarriorBackUp,audioKiBackUp,audiowarriorBlue,audioKiBlue;
	public float timeToDisable=10f;
	private warrior warrio;

	void Awake(){
		warrio = warrior.Twarrior;
		transKi = blueKi.GetComponent<EllipsoidParticleEmitter> ();
		// The backups are taken here, before OnEnable replaces these fields, so that
		// restablecerAudios can put back the normal clips.
		audioWarriorBackUp = warrior.Twarrior.kiSound ;
		audioKiBackUp = golpesSound.reprod;
	}

	void partesAomitir () {
		switch (id) {
		case 0:
			mainSprite.enabled = false;
			blueTransformation.SetActive (true);
			break;
		case 1:
			warrio.GetComponent<Animator>().enabled = false;
			warrio.GetComponent<SpriteRenderer> ().sprite = kiPose;
			break;
		default:
			
			break;
		}
	}

	void OnEnable () {
		warrior.Twarrior.changeStelasColor (0);
		warrior.Twarrior.transformation = true;
		warrior.Twarrior.activarSuperKi();
		estadoJuego.estJuego.idTrans = 1;
		partesAomitir ();
		extraKi.SetActive (true);
		normalki.SetActive (false);
		blueKi.SetActive (true);
		transKi.emit = true;
		cambioDeAudios ();
	}

	void restablecerAudios(){
		warrior.Twarrior.kiSound = audioWarriorBackUp;
		golpesSound.reprod = audioKiBackUp;
	}

	void cambioDeAudios(){
		warrior.Twarrior.kiSound = audiowarriorBlue;
		golpesSound.reprod = audioKiBlue;
	}

	public void desactivarTrans(){
		transKi.emit = false;
		// Emission stops at once, and the object and audio swap waits 0.5 s.
		Invoke("TrueDesactive",0.5f);
	}

	void partesToOmitir2 () {
		switch (id) {
		case 0:
			mainSprite.enabled = true;
			blueTransformation.SetActive (false);
			break;
		case 1:
			break;
		default:
			
			break;
		}
	}

	void TrueDesactive(){
		estadoJuego.estJuego.idTrans = 0;
		warrior.Twarrior.changeStelasColor (1);
		extraKi.SetActive(false);
		normalki.SetActive(true);
		partesToOmitir2 ();
		blueKi.SetActive(false);
		restablecerAudios ();
		// After the normal kiSound is restored, it is played at once if the warrior's ki flag is
		// still set.
		if (warrio.ki){
			warrio.kiSound.Play();
		}
		this.enabled=false;
	}
}
