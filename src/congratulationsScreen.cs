/*
 * Runs the end and gallery screen. If estadoApp flagged finalStage, Start schedules a music change
 * and the alert panel with Invoke. Otherwise it loops the gallery song, sets the title by language
 * and, when all five illustration flags are set while hard mode is still off, unlocks and saves
 * hard mode and schedules the new-mode panel. finalButtonFunction is a two-press button: the first
 * press rewrites the alert with the illustration count, and the second queues mainScene and loads
 * the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class congratulationsScreen : MonoBehaviour 
{
	public static congratulationsScreen congra;
	public GameObject panelAlert;
	public GameObject panelAlertNewMode;
	public GameObject panelAlertRecomendation;
	public GameObject BotnOk;
	public GameObject BotnOk2;
	public GameObject btnVolver;

	public AudioClip mainSong;
	public AudioClip staySong;
	public AudioClip galerySong;

	int veces;
	public float tiempoAlert = 4;
	public float timeOk = 5;
	public bool finalScreen;
	public bool tocar = true;
	int ilustrations;
	AudioSource audioS;
	public Text txtTitle;
	public Text txtMainText;


	void Awake()
	{
		congra = this;
		// finalStage is consumed here, so a later visit to this screen takes the gallery path.
		if(estadoApp.estApp.finalStage)
		{
			estadoApp.estApp.finalStage = false;
			finalScreen = true;
		}
	}

	void Start()
	{
		audioS = GetComponent<AudioSource>();
		if(finalScreen)
		{
			btnVolver.SetActive(false);
			// Switches to staySong once a span equal to mainSong's length has passed since Start.
			Invoke("changeMusic",mainSong.length);
			Invoke("activarPanel", tiempoAlert);
		}
		else
		{
			btnVolver.SetActive(true);

			// Setting hardMode inside this block keeps the unlock from running again on later
			// visits.
			if(!estadoApp.estApp.hardMode && estadoApp.estApp.kuma && estadoApp.estApp.pito && estadoApp.estApp.vegis
			   && estadoApp.estApp.numeroAzul &&estadoApp.estApp.tronkoSlasher)
			{
				estadoApp.estApp.hardMode = true;
				// While the new-mode alert is up, tocar stays false and the back button stays
				// hidden until cerrarPanel restores both.
				tocar = false;
				btnVolver.SetActive(false);
				Invoke("activarPan", 3f);
				estadoApp.estApp.GuardarIlustraciones();
			}

			audioS.clip = galerySong;
			audioS.loop = true;
			audioS.Play();

		switch (estadoApp.estApp.idioma) 
		{
		case 0:
			txtTitle.text = "warriors";
			break;
		case 1:
			txtTitle.text = "guerreros";
			break;
		}

		}
	}

	void activarPan()
	{
		panelAlertNewMode.SetActive(true);
		Invoke("activarOk2",timeOk);
		estadoApp.estApp.hardMode = true;
	}

	void activarPanel()
	{
		panelAlert.SetActive(true);
		Invoke("activarOk",timeOk);
	}
	void activarOk2()
	{
		BotnOk2.SetActive(true);
	}
	void activarOk()
	{
		BotnOk.SetActive(true);
	}
	void changeMusic()
	{
		audioS.clip = staySong;
		audioS.loop = true;
		audioS.Play();
	}

	public void cerrarPanel()
	{
		panelAlert.SetActive(false);
		panelAlertNewMode.SetActive(false);
		btnVolver.SetActive(true);
		tocar = true;
	}

	/// <summary>
	/// Adds one per unlocked flag to ilustrations, which is never reset. With three flags set the
	/// text reads "3 of 5". It is called only on the first press, because veces then becomes 1.
	/// </summary>
	void sumaIlustrations()
	{
		if(estadoApp.estApp.kuma)
		{
			ilustrations +=1 ;
		}

		if(estadoApp.estApp.pito)
		{
			ilustrations += 1;
		}
		
		if(estadoApp.estApp.vegis)
		{
			ilustrations += 1;
		}
		
		if(estadoApp.estApp.numeroAzul)
		{
			ilustrations += 1;
		}
		
		if(estadoApp.estApp.tronkoSlasher) 
		{
			ilustrations += 1;
		}
	}

	public void finalButtonFunction()
	{
		switch (veces) 
		{
			case 0:
				sumaIlustrations();
				panelAlert.SetActive(false);
				if(estadoApp.estApp.idioma == 0)
				{
					txtMainText.text = "congratulations you have unlocked "+ilustrations.ToString()+ " of 5 saiyan warriors ilustrations. \n Remember that you can play any stage whenever you want.";
				}
				else
				{
					txtMainText.text = "has desbloqueado "+ilustrations.ToString()+ " de 5 ilustraciones the saiyan warriors. \n\n recuerda que puedes jugar cualquier etapa cuando quieras.";
				}
				panelAlert.SetActive(true);
				veces = 1;
				break;
			case 1:
				estadoApp.estApp.levelToLoad = "mainScene";
				Application.LoadLevel("loading");
				break;
		}
	}

}
