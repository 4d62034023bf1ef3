/*
 * Keeps the game's persistent state in one object that survives scene loads: selections, scores,
 * unlock flags, language, health and on-screen control layout. On the first Awake it builds six
 * file paths under the persistent data folder and loads each file. Each Guardar method writes one
 * file from a fresh dataToSaveGame holding only its own fields, and the matching Cargar method
 * reads back just those fields through dataToSaveGameBinder. It also signs in to Google Play Games
 * after a short delay, reports and shows leaderboard scores, and shows interstitial ads every
 * timesToStop calls.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;


public class estadoApp : MonoBehaviour {

	/// <summary>
	/// Static handle set by the first instance to wake; other scripts reach the shared state
	/// through it, so it is null until that Awake has run.
	/// </summary>
	public static estadoApp estApp;

	public int estadoSeleccion;
	public int mundoSeleccionado;
	public int idCharacter;
	public int idModoDeJuego;
	public int points;
	public int vidas;

	public int puntuacionMaxima;
	public int puntuacionMaximaHard;

	public int timesToShowIns;
	public int timesToStop;
	public int dificultHardMode;

	public int tipoInstertitial;

	public float estadoSalud;
	public float estadoTransBar;

	public float btnsPositionX;
	public float btnsPositionY;
	public float btnsSize;

	public float stickPositionX;
	public float stickPositionY;
	public float stickSize;

	public bool defaultControls;

	public bool finalStage;

	public bool ls1;
	public bool ls2;
	public bool ls3;
	public bool ls4;
	public bool ls5;
	public bool ls6;
	public bool ls7;

	public bool ln2;
	public bool ln3;
	public bool ln4;
	public bool ln5;
	public bool ln6;
	public bool ln7;

	public bool boss1;
	public bool boss2;
	public bool boss3;
	public bool boss4;

	public string levelToLoad = string.Empty;

	public bool numero18lazul;
	public bool tronko;
	public bool kuma;
	public bool pito;
	public bool vegis;
	public bool numeroAzul;
	public bool tronkoSlasher;
	public bool tutorial;
	public bool idiomaSelect;
	public bool idiomaSelected;
	public bool hardMode;
	public bool FileControlSet;

	public int idioma;
	public int idiomacargado;

	public int vecesToRate;
	public int idRate;

	/// <summary>
	/// Full paths of the six save files, filled in Awake; each save and load pair uses one of them.
	/// </summary>
	string rutaArchivo;
	string rutaLifeFile;
	string rutaPersonajes;
	string rutaEscenarios;
	string rutaIlastraciones;
	string rutaControlSet;


	void Awake () {

		// The first instance keeps itself across scenes and loads the saved data; any later copy
		// destroys its own GameObject, so only one set of state exists.
		if (estApp == null) {
			estApp = this;
			DontDestroyOnLoad (gameObject);
			rutaArchivo = Application.persistentDataPath + "/datas.dat";
			rutaLifeFile = Application.persistentDataPath + "/dataLife.dat";
			rutaPersonajes = Application.persistentDataPath + "/dataper.dat";
			rutaEscenarios = Application.persistentDataPath + "/dataStage.dat";
			rutaIlastraciones = Application.persistentDataPath + "/dataIlustrations.dat";
			rutaControlSet = Application.persistentDataPath + "/dataControlSet.dat";

			// Google Play setup runs 0.6 seconds later through Invoke, while the files below load
			// immediately in this Awake.
			Invoke ("activarGooglePlatGames",0.6f);
			Cargar ();
			CargarVida ();
			CargarCharacters ();
			CargarStages ();
			CargarIlustraciones ();
			CargarControlSet ();
		} else if (estApp != this) {
			Destroy (gameObject);
		}
	}

	void activarGooglePlatGames(){
		PlayGamesClientConfiguration configSocial = new PlayGamesClientConfiguration.Builder ().Build ();
		PlayGamesPlatform.InitializeInstance (configSocial);
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate ();
		conect ();
	}

	public void conect (){


		// The callback only writes a log line either way and no field records the outcome, so
		// callers check Social.localUser.authenticated instead.
		PlayGamesPlatform.Instance.Authenticate ((bool succes) => {
			if(succes){
				Debug.Log("logueado.............................................");
			}else{
				Debug.Log("unlogged.............................................shit");
			}
		});


	}

	/// <summary>
	/// dificultHardMode picks the board: 0 normal, 1 hard, and other values show nothing; a
	/// signed-out user gets a new sign-in attempt instead of a board.
	/// </summary>
	public void ShowLeaderboard(){
		if(Social.localUser.authenticated){
			switch (dificultHardMode) {
			case 0:
				PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID_NORMAL");
				break;
			case 1:
				PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID_HARD");
				break;
			}
		}else{
			conect ();
		}
	}

	public void enviarScore(){
		if(Social.localUser.authenticated){
			switch (dificultHardMode) {
			case 0:
				// A normal score is sent only when above zero, while the hard score is sent as is;
				// nothing is sent when signed out.
				if (puntuacionMaxima > 0) {
					Social.ReportScore(puntuacionMaxima, "LEADERBOARD_ID_NORMAL", (bool success) => { });
				}
				break;
			case 1:
				Social.ReportScore(puntuacionMaximaHard,"LEADERBOARD_ID_HARD",(bool success) => {});
				break;
			}
		}
	}



	void Start () {
		string[] idDevice = { "TEST_DEVICE_ID"};
		EasyGoogleMobileAds.GetInterstitialManager().SetTestDevices(true, idDevice);
		EasyGoogleMobileAds.GetInterstitialManager().PrepareInterstitial("ADMOB_INTERSTITIAL_UNIT_ID");
	}

	/// <summary>
	/// Counts calls and shows an ad only when the count reaches timesToStop, then restarts from
	/// zero. With timesToStop 3, calls one and two show nothing and call three shows the ad; a
	/// timesToStop of 1 or less shows one on every call.
	/// </summary>
	public void cargarInstersticial(){
		timesToShowIns++;
		if (timesToShowIns >= timesToStop) {
			EasyGoogleMobileAds.GetInterstitialManager().ShowInterstitial();
			timesToShowIns = 0;
		}
	}
	/// <summary>
	/// Shows an interstitial on every call, without touching the counter used above.
	/// </summary>
	public void cargarInstersticialLoading(){
			EasyGoogleMobileAds.GetInterstitialManager().ShowInterstitial();

	}

	public void GuardarControlSet(){
		// Every save writes a fresh dataToSaveGame into a newly created file, replacing the
		// previous one; fields it does not set are stored as their defaults and are ignored by the
		// matching load.
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream stream = File.Create (rutaControlSet);
		dataToSaveGame data = new dataToSaveGame ();

		data.defaultControl = defaultControls;
		data.btnsSize = btnsSize;
		data.btnsPositionX = btnsPositionX;
		data.btnsPositionY = btnsPositionY;
		data.stickSize = stickSize;
		data.stickPositionX = stickPositionX ;
		data.stickPositionY = stickPositionY;

		bf.Serialize (stream,data);
		// FileControlSet tells whether a custom layout exists; it is set true after a save and
		// after a successful load, and false when no file is found.
		FileControlSet = true;
		stream.Close ();
	}

	void CargarControlSet(){
		if (File.Exists (rutaControlSet)) {
			BinaryFormatter bf = new BinaryFormatter ();
			// The binder makes deserialization accept only dataToSaveGame, so a file holding any
			// other type throws instead of loading.
			bf.Binder = new dataToSaveGameBinder ();
			FileStream stream = File.Open (rutaControlSet, FileMode.Open);
			dataToSaveGame data = (dataToSaveGame)bf.Deserialize (stream);

			defaultControls = data.defaultControl;
			btnsSize = data.btnsSize;
			btnsPositionX = data.btnsPositionX;
			btnsPositionY = data.btnsPositionY;
			stickSize = data.stickSize;
			stickPositionX = data.stickPositionX;
			stickPositionY = data.stickPositionY;
			FileControlSet = true;
			stream.Close ();
		} else {
			FileControlSet = false;
		}
	}

	public void GuardarVida(){
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream stream = File.Create (rutaLifeFile);
		dataToSaveGame data = new dataToSaveGame ();

		data.estadoSalud = estadoSalud;
		data.vecesToRate = vecesToRate;
		data.idRate = idRate;

		bf.Serialize (stream,data);
		stream.Close ();
	}

	void CargarVida(){
		if (File.Exists (rutaLifeFile)) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new dataToSaveGameBinder ();
			FileStream stream = File.Open (rutaLifeFile,FileMode.Open);
			dataToSaveGame data = (dataToSaveGame)bf.Deserialize (stream);

			estadoSalud = data.estadoSalud;
			vecesToRate = data.vecesToRate;
			idRate = data.idRate;

			stream.Close ();
		} else {
			// With no life file, health starts at zero, while vecesToRate and idRate keep whatever
			// values they already had.
			estadoSalud = 0;
		}
	}

	void CargarCharacters(){
		if (File.Exists (rutaPersonajes)) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new dataToSaveGameBinder ();
			FileStream stream = File.Open (rutaPersonajes,FileMode.Open);
			dataToSaveGame data = (dataToSaveGame)bf.Deserialize (stream);

			tutorial = data.tutorial;
			// idiomaSelect is only ever raised from the file: a stored false leaves an already
			// true value unchanged.
			if(data.idioma)
				idiomaSelect = data.idioma;

			idiomaSelected = data.idiomaSelected;
			idioma = data.idiomaId;
			idiomacargado = idioma;

			numero18lazul = data.lazul;
			tronko = data.tronko;

			stream.Close ();
		} else {
		
		}
	}
	/// <summary>
	/// Only stages 2 to 7 of both lists and boss2 come from this file; ls1, boss1, boss3 and boss4
	/// keep their inspector values.
	/// </summary>
	void CargarStages(){
		if (File.Exists (rutaEscenarios)) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new dataToSaveGameBinder ();
			FileStream stream = File.Open (rutaEscenarios,FileMode.Open);
			dataToSaveGame data = (dataToSaveGame)bf.Deserialize (stream);

			ls2 = data.stage2;
			ls3 = data.stage3;
			ls4 = data.stage4;
			ls5 = data.stage5;
			ls6 = data.stage6;
			ls7 = data.stage7;

			boss2 = data.boss2;

			ln2 = data.namek2;
			ln3 = data.namek3;
			ln4 = data.namek4;
			ln5 = data.namek5;
			ln6 = data.namek6;
			ln7 = data.namek7;
			stream.Close ();
		} else {

		}

	}

	public void GuardarStages(){

		BinaryFormatter bf = new BinaryFormatter ();
		FileStream stream = File.Create (rutaEscenarios);
		dataToSaveGame data = new dataToSaveGame ();

		data.stage2 = ls2;
		data.stage3 = ls3;
		data.stage4 = ls4;
		data.stage5 = ls5;
		data.stage6 = ls6;
		data.stage7 = ls7;
		data.boss2 = boss2;
		data.namek2 = ln2;
		data.namek3 = ln3;
		data.namek4 = ln4;
		data.namek5 = ln5;
		data.namek6 = ln6;
		data.namek7 = ln7;

		bf.Serialize (stream,data);
		stream.Close ();
	
	}

	public void GuardarCharacters(){

		BinaryFormatter bf = new BinaryFormatter ();
		FileStream stream = File.Create (rutaPersonajes);
		dataToSaveGame data = new dataToSaveGame ();

		data.lazul = numero18lazul;
		data.tronko = tronko;
		data.tutorial = tutorial;
		data.idioma = idiomaSelect;
		data.idiomaSelected = idiomaSelected;
		data.idiomaId = idioma;

		bf.Serialize (stream,data);
		stream.Close ();

	}


	public void Guardar(){
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream stream = File.Create (rutaArchivo);
		dataToSaveGame data = new dataToSaveGame ();

		data.points = points;

		// The record is new, so its high scores start at 0: a puntuacionMaxima of 120 is stored as
		// 120, while 0 or a negative value is stored as 0.
		if (puntuacionMaxima > data.maxScore) {
			data.maxScore = puntuacionMaxima;
		}
		if (puntuacionMaximaHard > data.maxScoreHard) {
			data.maxScoreHard = puntuacionMaximaHard;
		}

		bf.Serialize (stream,data);
		stream.Close ();
	}

	void Cargar(){
		if (File.Exists (rutaArchivo)) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new dataToSaveGameBinder ();
			FileStream stream = File.Open (rutaArchivo,FileMode.Open);
			dataToSaveGame data = (dataToSaveGame)bf.Deserialize (stream);

			points =  data.points;
			puntuacionMaxima = data.maxScore;
			puntuacionMaximaHard = data.maxScoreHard;

			stream.Close ();
		} else {
			// Without a score file only points is reset to zero; both high scores keep their
			// current values.
			points = 0;
		}
	}

	public void GuardarIlustraciones(){
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream stream = File.Create (rutaIlastraciones);
		dataToSaveGame data = new dataToSaveGame ();

		data.kuma = kuma;
		data.pito = pito;
		data.vegis = vegis;
		data.numeroAzul = numeroAzul;
		data.tronkoSlasher = tronkoSlasher;
		data.hardmode = hardMode;

		bf.Serialize (stream,data);
		stream.Close ();
	}

	void CargarIlustraciones(){
		if (File.Exists (rutaIlastraciones)) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new dataToSaveGameBinder ();
			FileStream stream = File.Open (rutaIlastraciones,FileMode.Open);
			dataToSaveGame data = (dataToSaveGame)bf.Deserialize (stream);

			kuma = data.kuma;
			pito = data.pito;
			vegis = data.vegis;
			numeroAzul = data.numeroAzul;
			tronkoSlasher = data.tronkoSlasher;
			// hardMode from the file can only turn the flag on; if it is already true it stays
			// true.
			if(!hardMode)
			hardMode = data.hardmode;

			stream.Close ();
		} else {
		}
	}
}

/// <summary>
/// Resolves types during binary deserialization by full name. dataToSaveGame maps to itself, and
/// any other name raises a SerializationException carrying that name, which aborts the load.
/// </summary>
sealed class dataToSaveGameBinder : SerializationBinder {
	public override Type BindToType (string assemblyName, string typeName){
		if (typeName == typeof(dataToSaveGame).FullName) {
			return typeof(dataToSaveGame);
		}
		throw new SerializationException ("Unexpected type in save file: " + typeName);
	}
}

/// <summary>
/// One record type shared by all six save files; each file fills only the group of fields its save
/// method sets, leaving the rest at default values.
/// </summary>
[Serializable]
class dataToSaveGame {
	public int points;
	public int maxScore;
	public int maxScoreHard;
	public float estadoSalud;
	public bool lazul;
	public bool tronko;

	//STAGES COMUNES
	public bool stage2;
	public bool stage3;
	public bool stage4;
	public bool stage5;
	public bool stage6;
	public bool stage7;
	//STAGES NAMEK
	public bool namek2;
	public bool namek3;
	public bool namek4;
	public bool namek5;
	public bool namek6;
	public bool namek7;
	//BOSSES
	public bool boss2;
	//TUTORIAL
	public bool tutorial;
	//IDIOMA
	public int idiomaId;
	public bool idioma;
	public bool idiomaSelected;

	public bool kuma;
	public bool pito;
	public bool vegis;
	public bool numeroAzul;
	public bool tronkoSlasher;
	public bool hardmode;

	public int vecesToRate;
	public int idRate;

	public bool defaultControl;
	public float btnsPositionX;
	public float btnsPositionY;
	public float btnsSize;
	public float stickPositionY;
	public float stickPositionX;
	public float stickSize;

}
