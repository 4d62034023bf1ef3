/*
 * Handles menu and scene-flow buttons: choosing language, game mode and difficulty, opening
 * panels, and loading scenes, mostly through the shared estadoApp state. Play buttons are gated by
 * the tutorial flag. Until that flag is set they show panelAlertTuto, and cargarTuto sets it.
 */
using UnityEngine;
using UnityEngine.UI;

public class cargarEscenna : MonoBehaviour
{
	public Text maxScore;
	public AudioSource sonido;
	public AudioSource sonidoOff;
	public string loadScene = string.Empty;
	string sceneName;
	public GameObject objeto;
	public GameObject panelAlertTuto;
	public GameObject MainPanel;
	public GameObject idiomaPanel;
	public GameObject selectDificultPanel;
	public GameObject txrDificultMode;
	public GameObject[] idiomaCosas;
	public GameObject botonCongratulations;
	public bool noListo = false;
	public bool languajeSelect = false;
	public bool asignarVeces = false;
	public string textoModoDificil = string.Empty;

	void Start ()
	{
		sonido = GetComponent<AudioSource> ();
	
		// Until a language is chosen, only the language panel is live. Otherwise idiomaCosas[2] is
		// moved onto the button for the current language, so a non-empty array needs at least
		// three entries.
		if (!estadoApp.estApp.idiomaSelect) {
			MainPanel.GetComponent<Animator> ().enabled = false;
			sonidoOff.enabled = false;
			idiomaPanel.SetActive (true);
		} else {
			if (idiomaPanel) {
				idiomaPanel.SetActive (false);
			}
			if (idiomaCosas.Length > 0) {
				switch (estadoApp.estApp.idioma) {
				case 0:
					idiomaCosas [2].SetActive (true);
					idiomaCosas [2].transform.position = idiomaCosas [0].transform.position;
					break;
				case 1:
					idiomaCosas [2].SetActive (true);
					idiomaCosas [2].transform.position = idiomaCosas [1].transform.position;
					break;
				}
			}
		}
		if (asignarVeces) {
			// The int overload of Random.Range excludes its max, so this yields 3 or 4.
			estadoApp.estApp.timesToStop = Random.Range (3, 5);
		}
		if (botonCongratulations) {
			if (estadoApp.estApp.ln7) {
				botonCongratulations.SetActive (true);
			}
		}
	}

	void cargarMaxScore ()
	{
		if (maxScore) {
			switch(estadoApp.estApp.dificultHardMode){
			case 0:
				// For example, a best score of 120 shows as "-120-". Ids other than 0 and 1 leave
				// the text unchanged.
				maxScore.text = "-" + estadoApp.estApp.puntuacionMaxima.ToString () + "-";
				break;
			case 1:
				maxScore.text = "-" + estadoApp.estApp.puntuacionMaximaHard.ToString () + "-";
				break;
			}
		}
	}

	public void cargarEscs ()
	{
		Time.timeScale = 1;
		if (!noListo) {
			// The target scene is stored in estadoApp, and the "loading" scene opens instead of
			// the target.
			estadoApp.estApp.levelToLoad = loadScene;
			
			Application.LoadLevel ("loading");
			
		}
	}
	public void recargarEscena ()
	{
		// Mode 0 reloads through "loading", or through the congratulations scene when that flag is
		// set. Mode 1 requests the interstitial and returns to "tournament".
		switch (estadoApp.estApp.idModoDeJuego) {
		case 0:
			if (!noListo) {
				if (!estadoJuego.estJuego.showCongratulations) {
					Application.LoadLevel ("loading");
				} else {
					
					Application.LoadLevel ("congratulationsScreen");
				}
			}
			break;
		case 1:
			if (!noListo) {
				estadoApp.estApp.cargarInstersticial ();
				Application.LoadLevel ("tournament");
			}
			break;
		}
	}

	public void cargarEscena (string cargar)
	{
		Time.timeScale = 1;
		if (estadoApp.estApp.tutorial) {
			if (healthBar.healthB) {
				if (estadoApp.estApp.idModoDeJuego == 0) {
					// In mode 0, saludDisminuir and transDisminuir are copied into estadoApp and
					// the warrior is marked dead before GuardarVida saves.
					estadoApp.estApp.estadoSalud = healthBar.healthB.saludDisminuir;
					estadoApp.estApp.estadoTransBar = healthBar.healthB.transDisminuir;
					warrior.Twarrior.salud.muerto = true;
				}
			}
			if (estadoApp.estApp.idModoDeJuego == 0) {
				estadoApp.estApp.GuardarVida ();
			}
			if (!noListo) {
				if (sonidoOff) {
					sonidoOff.Stop ();
				}
				if (sonido) {
					sonido.Play ();
				}
				sceneName = cargar;
				estadoApp.estApp.cargarInstersticial ();
				// The scene loads 0.287 s later through cargarTrue, after the sound has started
				// and the interstitial has been requested.
				Invoke ("cargarTrue", 0.287f);
			}
		} else {
			if (sonido) {
				sonido.Play ();
			}
			panelAlertTuto.SetActive (true);
		}
	}

	public void cargarTuto (int id)
	{
		// Both ids mark the tutorial as done. Id 0 also loads the tutorial through "loading"; id 1
		// saves with GuardarCharacters and closes the alert.
		switch (id) {
		case 0:
			estadoApp.estApp.tutorial = true;
			estadoApp.estApp.levelToLoad = "tutorial";
			Application.LoadLevel ("loading");
			break;
		case 1:
			estadoApp.estApp.tutorial = true;
			estadoApp.estApp.GuardarCharacters ();
			panelAlertTuto.SetActive (false);
			break;
		}
	}

	void cargarTrue ()
	{
		if (estadoJuego.estJuego) {
			// When estadoJuego exists and showCongratulations is set, the congratulations scene
			// replaces the requested one.
			if (!estadoJuego.estJuego.showCongratulations) {
				Application.LoadLevel (sceneName);
			} else {
				Application.LoadLevel ("congratulationsScreen");
			}
		} else {
			Application.LoadLevel (sceneName);
		}
	}

	public void modoDejuego (int idModoJuego=0)
	{
		estadoApp.estApp.idModoDeJuego = idModoJuego;
	}

	public void dificultadDejuego (int idDificultadJuego=0)
	{
		estadoApp.estApp.dificultHardMode = idDificultadJuego;
	}

	public void abrirObjeto ()
	{
		if (estadoApp.estApp.tutorial) {
			// With hardMode set, the difficulty panel opens first, and abrirPanelSurvival then
			// opens objeto.
			if (!estadoApp.estApp.hardMode) {
				objeto.SetActive (true);
			} else {
				selectDificultPanel.SetActive (true);
			}
			
			cargarMaxScore ();
		} else {
			if (sonido) {
				sonido.Play ();
			}
			panelAlertTuto.SetActive (true);
		}
	}

	public void abrirPanelSurvival(){
		if (sonido) {
			sonido.Play ();
		}
		selectDificultPanel.SetActive (false);
		objeto.SetActive (true);
		cargarMaxScore ();
		switch(estadoApp.estApp.dificultHardMode){
		case 0:
			if (estadoApp.estApp.idioma == 0) {
				txrDificultMode.GetComponent<Text> ().text = "normal mode";
			} else {
				txrDificultMode.GetComponent<Text> ().text = "modo normal";
			}
			break;
		case 1:
			if (estadoApp.estApp.idioma == 0) {
				txrDificultMode.GetComponent<Text> ().text = "hard mode";
			} else {
				// Hard mode in a language other than 0 takes its label from textoModoDificil.
				txrDificultMode.GetComponent<Text> ().text = textoModoDificil;
			}
			break;
		}
		
	
		txrDificultMode.SetActive (true);
	}

	public void cerrarObjeto ()
	{

		objeto.SetActive (false);
	}

	public void leaderBoard ()
	{
		estadoApp.estApp.ShowLeaderboard ();
	}

	public void cerrarGame ()
	{
		Application.Quit ();
	}

	public void idiomaSelect (int id=0)
	{
		switch (id) {
		case 0:
			estadoApp.estApp.idioma = 0;
			break;
		case 1:
			estadoApp.estApp.idioma = 1;
			break;
		}
		// Unlike idiomaselectButtons, this also sets idiomaSelect, so Start skips the language
		// panel afterwards. Ids other than 0 and 1 keep the current language.
		estadoApp.estApp.idiomaSelect = true;
		Application.LoadLevel ("mainScene");
	}

	public void idiomaselectButtons (int id=0)
	{
		switch (id) {
		case 0:
			estadoApp.estApp.idioma = 0;
			break;
		case 1:
			estadoApp.estApp.idioma = 1;
			break;
		}
		Application.LoadLevel ("mainScene");

	}
}
