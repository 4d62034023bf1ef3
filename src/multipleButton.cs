/*
 * Drives the character, boss and stage selection menus and the shop that unlocks two extra
 * characters, all through the shared estadoApp.estApp state. One instance marked principal
 * registers itself in the static mlButon during Awake and owns the shared glow highlight; other
 * buttons reach that highlight through it. Locked items are marked by painting their Image black,
 * and later clicks test for that colour before acting. estadoApp.estApp.estadoSeleccion records
 * how far the player has chosen, and estadoVolver records how many screens back the back button
 * still has to go.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class multipleButton : MonoBehaviour {

	/// <summary>
	/// Set only by the instance with principal ticked, so it must be awake before any stage button
	/// calls seleccionStages, which reads mlButon.resplandores.
	/// </summary>
	public static multipleButton mlButon;
	public bool principal;
	public bool botonSelectScennary;

	public int idAction;
	public int idNumeroBoton;
	public string loadScene = string.Empty;
	public Animator animator;
	public GameObject objeto;
	public GameObject objeto2;
	public GameObject panelBuy;
	public GameObject alert;
	public GameObject candado;
	public GameObject padlock;
	public GameObject padlock2;
	public SpriteRenderer spriteChar;
	public AudioSource sonidoBoton;
	/// <summary>
	/// Depth of the selection screens: 0 is the character screen, 1 the boss screen and 2 the stage
	/// screen. cambiarEvento raises it and eventosVolver lowers it.
	/// </summary>
	public int estadoVolver;
	public string[] nombreStages;
	public GameObject[] resplandores;
	public GameObject[] btnsJefasos;
	public GameObject[] imgsBosses;
	public GameObject[] btnsDisitions;
	public AudioClip sonido1;
	public AudioClip sonido2;
	public Image n18;
	public Image trunku;
	private Text texto;
	public Text alertTexto;
	public Text puntos;
	private Image imagen;
	public int characterToUnlock;
	public int precio;
	/// <summary>
	/// Local scale given to the glow highlight each time it is moved onto a selected button.
	/// </summary>
	public float scaleX = 2.849204f;
	public float scaleY = 2.790095f;

	/// <summary>
	/// The principal button also keeps the clip of its own sonidoBoton as the normal click sound,
	/// so it can be restored after a refusal sound.
	/// </summary>
	void Awake(){
		if (principal) {
			mlButon = this;
			sonido1 = sonidoBoton.clip;	
		}
	}
	/// <summary>
	/// Stage buttons run their lock check every time they are shown, because the selected world can
	/// change between showings.
	/// </summary>
	void OnEnable(){
		if (botonSelectScennary) {
			sonido1 = GetComponent<AudioSource> ().clip;
			activarDesativarStages ();
		}
	}

	void Start(){

		// Either portrait may be unassigned on a given instance, so each one is null-checked
		// first. A black portrait is what characterSelect, cargarChar and buy later read as "still
		// locked".
		if (n18 && !estadoApp.estApp.numero18lazul) {
			n18.color = Color.black;
			padlock.SetActive (true);
		}
		if (trunku && !estadoApp.estApp.tronko) {
			trunku.color = Color.black;
			padlock2.SetActive (true);
		}

		if (botonSelectScennary) {
			texto = GetComponentInChildren<Text> ();
			imagen = GetComponent<Image> ();
		}
		// Bosses not yet beaten get a black button and a gray portrait. seleccionBoss refuses
		// black buttons 1 to 3.
		if (principal) {
			if (!estadoApp.estApp.boss1) {
				imgsBosses [0].GetComponent<Image> ().color = Color.gray;
				btnsJefasos [0].GetComponent<Image> ().color = Color.black;
			}
			if (!estadoApp.estApp.boss2) {
				btnsJefasos [1].GetComponent<Image> ().color = Color.black;
				imgsBosses [1].GetComponent<Image> ().color = Color.gray;
			}
			if (!estadoApp.estApp.boss3) {
				btnsJefasos [2].GetComponent<Image> ().color = Color.black;
				imgsBosses [2].GetComponent<Image> ().color = Color.gray;
			}
			if (!estadoApp.estApp.boss4) {
				btnsJefasos [3].GetComponent<Image> ().color = Color.black;
				imgsBosses [3].GetComponent<Image> ().color = Color.gray;
			}
		}
	}
	/// <summary>
	/// A stage button whose Image was painted black by activarDesativarStages only plays sonido2.
	/// Otherwise it stores the stage name for the current world.
	/// </summary>
	public void seleccionStages(){
		// Only worlds 0 and 1 map to a stage name, so any other world is refused like a locked stage.
		if (estadoApp.estApp.mundoSeleccionado > 1) {
			GetComponent<AudioSource> ().clip = sonido2;
			sonidoBoton.Play ();
			return;
		}
		if (estadoApp.estApp.mundoSeleccionado == 0) {
			if (GetComponent<Image> ().color == Color.black) {
				Debug.Log ("aahhh!!!...");
				GetComponent<AudioSource> ().clip = sonido2;
				sonidoBoton.Play ();
				return;
			}
			// World 0 loads nombreStages[0] and world 1 loads nombreStages[1], so each stage
			// button holds one name per world.
			estadoApp.estApp.levelToLoad = nombreStages [0];
		}
		if (estadoApp.estApp.mundoSeleccionado == 1) {
			if (GetComponent<Image> ().color == Color.black) {
				Debug.Log ("aahhh!!!...");
				GetComponent<AudioSource> ().clip = sonido2;
				sonidoBoton.Play ();
				return;
			}
			estadoApp.estApp.levelToLoad = nombreStages [1];
		}
		// Setting estadoSeleccion to 2 makes the next cambiarEvento call load the "loading" scene.
		objeto2.SetActive (true);
		estadoApp.estApp.estadoSeleccion = 2;
		// The glow belongs to the principal instance, so it is moved over this stage button and
		// not over one of its own.
		mlButon.resplandores[0].SetActive (true);
		mlButon.resplandores[0].transform.position = transform.position;
		mlButon.resplandores[0].transform.localScale = new Vector2 (scaleX, scaleY);
		GetComponent<AudioSource> ().clip = sonido1;
		sonidoBoton.Play ();
	}

	//llamamos a esta funcion para seleccionar el personaje
	public void characterSelect(int idCharacter){

		// Id 3 stands for n18 and id 4 for trunku. While either portrait is black, choosing it
		// leaves the stored idCharacter unchanged.
		if (idCharacter == 3 && n18.color == Color.black ||  idCharacter == 4 && trunku.color == Color.black){
		}
		else{
			estadoApp.estApp.idCharacter = idCharacter;
		}
			
	}

	//llamamos a esta funcion para cargar el sprite en el personaje
	public void cargarChar (Sprite spriter) {
		// Only idAction 0 does anything. Clicking a locked character sprite, matched by sprite
		// name and a black portrait, opens the shop instead of showing the sprite.
		switch(idAction){
		case 0:
			sonidoBoton.Play ();
			if (spriter.name == "18_select" && n18.color == Color.black || spriter.name == "trunksSelectt_0" && trunku.color == Color.black) {
				buy(0);
				Debug.Log ("fd");
			}
			else{
				spriteChar.sprite = spriter;
			
				// Turning objeto off and on again makes its enable-time behaviour run again for
				// every character picked.
				objeto.SetActive(false);
				objeto.SetActive(true);
				objeto2.transform.position = new Vector2 (6.18f, 1.78f);
				objeto2.SetActive(true);
			}
			break;
		}
	}

	//llamamos a esta funcion para acceder a la pantalla de seleccion de personaje y asignarle un personaje
	public void cambiarEvento(string estadoAnim = "") {
		resplandores[0].SetActive (false);
		sonidoBoton.clip = sonido1;
		switch (idAction) {
		case 0:
			// The three checks run one after another. None of the earlier branches changes
			// estadoSeleccion, so only one of them acts per call.
			if (estadoApp.estApp.estadoSeleccion == 0) {
				sonidoBoton.Play ();
				if (estadoApp.estApp.idModoDeJuego == 0) {
					estadoAnim = "enemieSelect";
					animator.SetBool (estadoAnim, true);
					objeto.SetActive (false);
					objeto2.SetActive (false);
					// Recording depth 1 lets eventosVolver undo the "enemieSelect" animation.
					estadoVolver = 1;
				} else {
					// In any game mode other than 0 the boss screen is skipped and the tournament
					// is loaded directly.
					estadoApp.estApp.levelToLoad = "tournament";
					Application.LoadLevel ("loading");
				}
			}
			if (estadoApp.estApp.estadoSeleccion == 1) {
				estadoAnim = "stageSelect";
				sonidoBoton.Play ();
				animator.SetBool (estadoAnim, true);
				objeto.SetActive (false);
				objeto2.SetActive (false);
				estadoVolver = 2;
			}
			if (estadoApp.estApp.estadoSeleccion == 2) {
				sonidoBoton.Play ();
				objeto.SetActive (false);
				objeto2.SetActive (false);
				estadoApp.estApp.estadoSeleccion = 0;
				Application.LoadLevel ("loading");
			}
			break;
		}
	}

	/// <summary>
	/// Paints a stage button black and shows its padlock when that stage is locked in the selected
	/// world. Stages 1 to 6 read the ls flags in world 0 and the ln flags in world 1.
	/// </summary>
	void activarDesativarStages () {
		switch (idNumeroBoton) {
		case 0:
			// Stage 0 reads only ls1, whatever the world, and is the only case that null-checks
			// candado.
			if (!estadoApp.estApp.ls1) {
				GetComponentInChildren<Text> ().color = Color.black;
				GetComponent<Image> ().color = Color.black;
				if (candado) {
					candado.SetActive (true);
				}
			}
			break;
		case 1:
			if (estadoApp.estApp.mundoSeleccionado == 0 && !estadoApp.estApp.ls2) {
				GetComponentInChildren<Text> ().color = Color.black;
				GetComponent<Image> ().color = Color.black;
				candado.SetActive (true);
			}
			if (estadoApp.estApp.mundoSeleccionado == 1 && !estadoApp.estApp.ln2) {
				GetComponentInChildren<Text> ().color = Color.black;
				GetComponent<Image> ().color = Color.black;
				candado.SetActive (true);
			}
			break;
		case 2:
			if (estadoApp.estApp.mundoSeleccionado == 0 && !estadoApp.estApp.ls3) {
				GetComponentInChildren<Text> ().color = Color.black;
				GetComponent<Image> ().color = Color.black;
				candado.SetActive (true);
			}
			if (estadoApp.estApp.mundoSeleccionado == 1 && !estadoApp.estApp.ln3) {
				GetComponentInChildren<Text> ().color = Color.black;
				GetComponent<Image> ().color = Color.black;
				candado.SetActive (true);
			}
			break;
		case 3:
			if (estadoApp.estApp.mundoSeleccionado == 0 && !estadoApp.estApp.ls4) {
				GetComponentInChildren<Text> ().color = Color.black;
				GetComponent<Image> ().color = Color.black;
				candado.SetActive (true);
			}
			if (estadoApp.estApp.mundoSeleccionado == 1 && !estadoApp.estApp.ln4) {
				GetComponentInChildren<Text> ().color = Color.black;
				GetComponent<Image> ().color = Color.black;
				candado.SetActive (true);
			}
			break;
		case 4:
			if (estadoApp.estApp.mundoSeleccionado == 0 && !estadoApp.estApp.ls5) {
				GetComponentInChildren<Text> ().color = Color.black;
				GetComponent<Image> ().color = Color.black;
				candado.SetActive (true);
			}
			if (estadoApp.estApp.mundoSeleccionado == 1 && !estadoApp.estApp.ln5) {
				GetComponentInChildren<Text> ().color = Color.black;
				GetComponent<Image> ().color = Color.black;
				candado.SetActive (true);
			}
			break;
		case 5:
			if (estadoApp.estApp.mundoSeleccionado == 0 && !estadoApp.estApp.ls6) {
				GetComponentInChildren<Text> ().color = Color.black;
				GetComponent<Image> ().color = Color.black;
				candado.SetActive (true);
			}
			if (estadoApp.estApp.mundoSeleccionado == 1 && !estadoApp.estApp.ln6) {
				GetComponentInChildren<Text> ().color = Color.black;
				GetComponent<Image> ().color = Color.black;
				candado.SetActive (true);
			}
			break;
		case 6:
			if (estadoApp.estApp.mundoSeleccionado == 0 && !estadoApp.estApp.ls7) {
				GetComponentInChildren<Text> ().color = Color.black;
				GetComponent<Image> ().color = Color.black;
				candado.SetActive (true);
			}
			if (estadoApp.estApp.mundoSeleccionado == 1 && !estadoApp.estApp.ln7) {
				GetComponentInChildren<Text> ().color = Color.black;
				GetComponent<Image> ().color = Color.black;
				candado.SetActive (true);
			}
			break;
	}
}
	/// <summary>
	/// The level picks the boss button to highlight and is then stored as mundoSeleccionado. The
	/// stage buttons read that value the next time they are enabled.
	/// </summary>
	public void seleccionBoss (int level) {
		switch (level) {
		case 0:
			// Boss 0 has no lock check, so it can always be selected.
			resplandores [0].transform.position = btnsJefasos [0].transform.position;
			resplandores [0].transform.localScale = new Vector2 (scaleX, scaleY);
			break;
		case 1:
			if (btnsJefasos [1].GetComponent<Image> ().color == Color.black) {
				Debug.Log ("aahhh!!!...");
				sonidoBoton.clip = sonido2;
				sonidoBoton.Play ();
				return;
			}
			resplandores [0].transform.position = btnsJefasos [1].transform.position;
			resplandores [0].transform.localScale = new Vector2 (scaleX, scaleY);
			break;
		case 2:
			if (btnsJefasos [2].GetComponent<Image> ().color == Color.black) {
				Debug.Log ("aahhh!!!...");
				sonidoBoton.clip = sonido2;
				sonidoBoton.Play ();
				return;
			}
			resplandores [0].transform.position = btnsJefasos [2].transform.position;
			resplandores [0].transform.localScale = new Vector2 (scaleX, scaleY);
			break;
		case 3:
			if (btnsJefasos [3].GetComponent<Image> ().color == Color.black) {
				Debug.Log ("aahhh!!!...");
				sonidoBoton.clip = sonido2;
				sonidoBoton.Play ();
				return;
			}
			resplandores [0].transform.position = btnsJefasos [3].transform.position;
			resplandores [0].transform.localScale = new Vector2 (scaleX, scaleY);
			break;
		}
		// This runs only when the level passed the switch without a refusal. A level outside 0 to
		// 3 still reaches it, with the glow left where it was.
		sonidoBoton.clip = sonido1;
		sonidoBoton.Play ();
		objeto2.transform.position = new Vector2 (6.9f, 1.06f);
		objeto2.SetActive (true);
		estadoApp.estApp.estadoSeleccion = 1;
		estadoApp.estApp.mundoSeleccionado = level;
		resplandores[0].SetActive (true);
	}
	/// <summary>
	/// Marks the stage as chosen without any lock check or stage name, unlike seleccionStages.
	/// </summary>
	public void seleccionScennario (){
		sonidoBoton.Play ();
		objeto2.SetActive (true);
		estadoApp.estApp.estadoSeleccion = 2;
	}

	void cargarTrue(){
		Application.LoadLevel ("mainScene");
	}

	//funcion necesaria para ir a la escena anterior
	public void eventosVolver(){
		resplandores [0].SetActive (false);
		sonidoBoton.clip = sonido1;
		// The checks run in ascending order, so stepping back from 2 to 1, or from 1 to 0, does
		// not trigger the following check in the same call. Each press goes back exactly one
		// screen.
		if (estadoVolver == 0) {
			Debug.Log ("volver a mainScene");
			sonidoBoton.Play ();
			// The main scene is loaded 0.287 s later through cargarTrue, after the click sound has
			// started.
			Invoke("cargarTrue",0.287f);
		}
		if (estadoVolver == 1) {
			Debug.Log ("volver a characterSelectScreen");
			objeto2.transform.position = new Vector2 (6.9f, 1.06f);
			sonidoBoton.Play ();
			animator.SetBool ("enemieSelect", false);
			estadoVolver = 0;
			estadoApp.estApp.estadoSeleccion = 0;
			objeto2.SetActive (false);
		}
		if (estadoVolver == 2) {
			Debug.Log ("volver a boss SelectScreen");
			sonidoBoton.Play ();
			animator.SetBool ("stageSelect", false);
			estadoVolver = 1;
			estadoApp.estApp.estadoSeleccion = 1;
			objeto2.SetActive (false);
		}
	}
		
	/// <summary>
	/// 0 selects n18 and 1 selects trunku for buy(4). Any other value charges the points without
	/// unlocking anyone.
	/// </summary>
	public void identifyCharacterUnlock(int idUnlocker){
		characterToUnlock = idUnlocker;	
	}

	/// <summary>
	/// Hides the shop buttons at indices 3 and 4 once n18 is owned, and at 5 and 6 once trunku is
	/// owned.
	/// </summary>
	void estadoPersonajesUnlocks(){
		if (estadoApp.estApp.numero18lazul) {
			btnsDisitions [3].SetActive (false);
			btnsDisitions [4].SetActive (false);
		}
		if (estadoApp.estApp.tronko) {
			btnsDisitions [5].SetActive (false);
			btnsDisitions [6].SetActive (false);
		}
	}

	public void asigarPrecio(int prec){
		precio = prec;
	}

	/// <summary>
	/// 0 opens the shop and 1 closes it. 2 and 5 show the confirm alert with yes and no (indices 0
	/// and 1) and hide the OK button (index 2). 3 closes the alert and 4 attempts the purchase.
	/// </summary>
	public void buy(int id){
		switch (id) {
		case 0:
			panelBuy.SetActive (true);
			estadoPersonajesUnlocks ();
			puntos.text = estadoApp.estApp.points.ToString();
			break;
		case 1:
			panelBuy.SetActive (false);
			break;
		case 2:
			alert.SetActive (true);
			btnsDisitions [0].SetActive (true);
			btnsDisitions [1].SetActive (true);
			btnsDisitions [2].SetActive (false);
			break;
		case 3:
			alert.SetActive (false);
			break;
		case 4:
				// The price comes from the last asigarPrecio call. For example, with 500 points
				// and a price of 300 the character unlocks and 200 points remain. With 200 points
				// the purchase is refused.
				if (estadoApp.estApp.points >= precio) {
					if (characterToUnlock == 0) {
						estadoApp.estApp.numero18lazul = true;
						n18.color = Color.white;
						padlock.SetActive (false);
						estadoApp.estApp.GuardarCharacters ();
					}
					if (characterToUnlock == 1) {
						estadoApp.estApp.tronko = true;
						trunku.color = Color.white;
						padlock2.SetActive (false);
						estadoApp.estApp.GuardarCharacters ();
					}
				switch (estadoApp.estApp.idioma) {
				case 0:
					alertTexto.text = "alert! \n \n character unlock!";
					break;
				case 1:
					alertTexto.text = "alerta! \n \n personaje desbloqueado!";
					break;
				}
				btnsDisitions [0].SetActive (false);
				btnsDisitions [1].SetActive (false);
				btnsDisitions [2].SetActive (true);
				estadoPersonajesUnlocks ();
					// Points are deducted only after the unlock flags are set and saved with
					// GuardarCharacters. The points are then saved separately with Guardar.
					estadoApp.estApp.points -= precio;
					puntos.text = estadoApp.estApp.points.ToString ();
					estadoApp.estApp.Guardar ();
				} else {
					// On refusal no state changes. Only the alert text and the buttons switch to
					// the single OK button.
					AudioSource.PlayClipAtPoint (sonido2, transform.position, 1f);
				switch (estadoApp.estApp.idioma) {
				case 0:
					alertTexto.text = "alert! \n \n insufficient points...";
					break;
				case 1:
					alertTexto.text = "alerta! \n \n puntos insuficientes...";
					break;
				}
				btnsDisitions [0].SetActive (false);
				btnsDisitions [1].SetActive (false);
				btnsDisitions [2].SetActive (true);
				}
			break;
		case 5:
			alert.SetActive (true);
			btnsDisitions [0].SetActive (true);
			btnsDisitions [1].SetActive (true);
			btnsDisitions [2].SetActive (false);
			break;
		}
		
	}

	/// <summary>
	/// Language 0 uses the caller's text, while language 1 builds its own question from precio, so
	/// asigarPrecio must run first. Any other idioma value leaves the text unchanged.
	/// </summary>
	public void buyText(string texto){
		switch (estadoApp.estApp.idioma) {
		case 0:
			alertTexto.text = "alert! \n \n" + texto;
			break;
		case 1:
			alertTexto.text = "alerta! \n \n quieres desbloquear este personaje por "+precio+" pts?.";
			break;
		}
	}
	/// <summary>
	/// Stage buttons are only ever painted black, never back to white, so they are reset here.
	/// Their next OnEnable then judges the lock state afresh for the newly selected world.
	/// </summary>
	void OnDisable(){
		if (botonSelectScennary) {
			GetComponent<AudioSource> ().clip = sonido1;
			texto.color = Color.white;
			imagen.color = Color.white;
			if (candado) {
				candado.SetActive (false);
			}
		}
	}
}
