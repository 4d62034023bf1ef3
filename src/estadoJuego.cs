/*
 * Holds shared game state reachable through the static estJuego, which Awake sets. Other scripts
 * call it for hit sounds, smoke placement, looping or one-shot audio on its own AudioSource, the
 * KO background and the combo counter. ataqueCombinacion starts a looping sound and a chain of
 * generarHists calls that spawn hit sprites near the warrior until combinationAtack is cleared.
 * funcionPuntosCombo counts hits on a short timer and passes the score to healthBar when the combo
 * lapses.
 */
using UnityEngine;

public class estadoJuego : MonoBehaviour {
	public static estadoJuego estJuego;
	public int nearEnemies;
	public int idTrans;


	public GameObject hits;
	public GameObject hit;
	public GameObject humoHit;
	public GameObject victoryScreen;

	public Renderer[] renderers;
	public AudioSource sonido;
	public AudioSource musica;

	public bool colision;
	public bool finalScenne;
	public bool showCongratulations;
	public bool vehiclesStage;
	public Terrain terreno;

	Vector3 posicionHits;

	public int cantidadEnemigosAtack = 4;
	public float velocidadKame;
	public float minHit = 0.2f;
	public float maxHit = 0.5f;
	int puntos;
	int combo;
	int idCombo;

	[HideInInspector]
	public bool combinationAtack;


	public GameObject koBacground;

	public AudioClip[] stronghit;
	public AudioClip[] bigHit;

	public void strongHitSounds(){
		AudioSource.PlayClipAtPoint (stronghit[Random.Range (0, stronghit.Length)], transform.position, 0.8f);
	}

	public void bigHitSounds(){
		// Always plays the first clip, so bigHit needs at least one entry.
		AudioSource.PlayClipAtPoint (bigHit[0], transform.position, 1);
	}

	// Use this for initialization
	void Start () {

		if (vehiclesStage) {
			checkPoint.check.posZ = 1.3f;
		}



	}

	void Awake(){
		estJuego = this;
		sonido = GetComponent<AudioSource> ();
		sonido.volume = 1.0f;

		if (humoHit) {
			humoHit.GetComponent<Renderer> ().sortingLayerName = "ki";
		}



		if (renderers.Length != 0) {
			for (int i = 0;i < renderers.Length;i++) {
				renderers [i].sortingLayerName = "warrior";
			}
		}

		NotificationCenter.DefaultCenter().AddObserver(this, "aturdir");


	}



	void aturdir(){

	}
		

	public void crearHumo(Transform positionn, int id, float valorAgregado){
		// Case 0 activates the smoke, then places it at the transform. Case 1 first moves it
		// valorAgregado higher, then activates it.
		switch (id) {
		case 0:
			humoHit.SetActive (true);
			humoHit.transform.position = positionn.position;
			break;
		case 1:
			humoHit.transform.position = new Vector3 (positionn.position.x, positionn.position.y + valorAgregado, positionn.position.z);
			humoHit.SetActive (true);
			break;
		}

	}

	public void contarEnemies(){
		nearEnemies ++;
	}



	public void ataqueCombinacion(AudioClip sound){
		sonido.loop = true;
		sonido.clip = sound;
		sonido.Play ();
		combinationAtack = true;
		generarHists ();
	}

	public void reproducirSonidoLoop(AudioClip sond){
		sonido.loop = true;
		sonido.clip = sond;
		sonido.Play();
	}

	public void reproducirSonidoNormal(AudioClip sond){
		sonido.loop = false;
		sonido.clip = sond;
		sonido.Play();
	}

	public void sonidoStop(){
		sonido.Stop ();
	}

	public void LoopFalse(){
		sonido.loop = false;
	}


	void generarHists(){
		if (combinationAtack) {
			// Moves the manager itself to a random spot around the warrior, from 0.3 left to 0.5
			// right in x. It also rescales the prefab before each copy.
			transform.position = new Vector3 (warrior.Twarrior.transform.position.x + Random.Range (-0.3f, 0.5f), 
				warrior.Twarrior.transform.position.y + Random.Range (-0.3f, 0.3f),warrior.Twarrior.transform.position.z);
			hits.transform.localScale = new Vector3 (Random.Range (0.15f, 0.3f), Random.Range (0.15f, 0.3f), 1f);
			Instantiate (hits, transform.position, Quaternion.identity);

			// Reschedules itself every minHit to maxHit seconds, 0.2 to 0.5 by default. Clearing
			// combinationAtack ends the chain at the next call and stops the sound.
			Invoke ("generarHists", Random.Range( minHit, maxHit ));
		} else {
			sonido.Stop ();
		}
	}

	public void acticarVictoryScreen(){
		victoryScreen.SetActive (true);
	}

		
	public void desactivarMusic(){
		AudioSource gameMusic = poolObjectEnemies.poolEnemies.GetComponent<AudioSource> ();
		if (gameMusic) {
			poolObjectEnemies.poolEnemies.GetComponent<AudioSource> ().Stop ();
		}
	}


	public void OnOffKoBackground(int id){
		switch (id) {
		case 0:
			koBacground.SetActive (true); //para que aparezca el fondo de ko_back background
			terreno.enabled = false; //para desactivar el background del terreno
			break;
		case 1:
			koBacground.GetComponent<Animator> ().enabled = true;
			break;
		case 2:
			terreno.enabled = true; //para activar el background del terreno
			break;
		}
			

	}





	public void funcionPuntosCombo(){
		combo ++;
		// The first hit only arms a 1.5 s noCombo reset. The second hit re-shows the panel by
		// toggling it off and on, and switches to the terminarCombo timer. Later hits update the
		// text and push that timer back. For example, three hits each within 1.5 s of the last end
		// with 30 points.
		switch(idCombo){
		case 0:
			CancelInvoke ("noCombo");
			Invoke ("noCombo", 1.5f);
			idCombo ++;
			break;
		case 1:
			idCombo ++;
			healthBar.healthB.comboPnl.SetActive (false);
			healthBar.healthB.comboPnl.SetActive (true);
			healthBar.healthB.comboPanel.text = "combo:" + combo.ToString ();//cambia el texto en el combo
			CancelInvoke ("noCombo");
			CancelInvoke ("terminarCombo");
			Invoke ("terminarCombo", 1.5f);
			break;
		case 2:
			healthBar.healthB.comboPanel.text = "combo:" + combo.ToString ();//cambia el texto en el combo
			CancelInvoke ("terminarCombo");
			Invoke ("terminarCombo", 1.5f);
			break;
		}
	}

	void noCombo(){
		idCombo = 0;
		combo = 0;
	}
		
	void terminarCombo(){
		puntos = combo * 10;
		idCombo = 0;
		combo = 0;

		healthBar.healthB.deshabilitarComBoPanel (puntos);

	}



	

}
