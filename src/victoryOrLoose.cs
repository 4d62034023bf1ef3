/*
 * Shows the end-of-round panel for a won stage, a lost stage or a survival run, chosen by
 * idResultado when the object is enabled. It turns the round's time, combo and enemy counts into
 * points with ticking coroutines. OnEnable locks the panel buttons, stops the gameplay timer and
 * schedules puntuar, puntuar2 or activarBoton. The scoring path runs PlayCombo, then PlayTimer or
 * PlayTimer2, which add to the shared estadoApp points, save them and finally call activarBoton.
 * activarBoton unlocks the buttons and either offers a continue backed by a stored life or hands
 * the continue button to videoReward, while video and revivirPersonaje restart play through
 * reloadWarrior.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class victoryOrLoose : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened panel.
	/// </summary>
	public static victoryOrLoose VictoryOrLoose;
	public GameObject controls;
	public GameObject boton;
	public GameObject record;
	public Text txtTiempo;
	public Text txtPuntos;
	public Text textTitulo;
	public Text txtVidas;
	public Text txtCombos;

	/// <summary>
	/// Reused counter: the round's play time in seconds after a victory, or the number of defeated
	/// enemies in survival; PlayTimer and PlayTimer2 count it down to zero.
	/// </summary>
	public int segundos;
	public int puntos;
	/// <summary>
	/// Chooses the branch in OnEnable: 0 victory, 1 loss, 2 survival results; it also picks
	/// PlayTimer or PlayTimer2 once the combo tally ends.
	/// </summary>
	public int idResultado;
	/// <summary>
	/// Which stage flag desbloquearStage sets; 0 unlocks nothing.
	/// </summary>
	public int idDesbloqueo;
	/// <summary>
	/// Working copy of the round's combo points, drained by PlayCombo.
	/// </summary>
	public int comboPts;
	public AudioClip segundoSound;
	public AudioClip winerSound;
	public AudioClip looseSound;

	public Image winnerPose;
	public Image sombra;
	public Sprite[] warriors;
	public Sprite[] losesWarriors;

	public GameObject[] botones;
	public GameObject[] imagenes;
	public GameObject[] btnsImgTxts;

	/// <summary>
	/// Keeps the defeated-enemy count for the final survival score, because PlayTimer2 counts
	/// segundos down to zero.
	/// </summary>
	public int puntosSurvival;
	/// <summary>
	/// Ends the while loops of PlayCombo, PlayTimer and PlayTimer2 once a tally finishes.
	/// </summary>
	bool detener=false;

	/// <summary>
	/// Scratch values PlayTimer splits segundos into for display.
	/// </summary>
	int seconds;
    int minutes;
    int ubicacionBtn=0;
	void Awake()
	{
		VictoryOrLoose=this;
	}

	/// <summary>
	/// Stops the enemy pool's AudioSource, if it has one, before anything else. Id 0 plays the win
	/// clip and id 1 the lose clip once at this object's position, id 2 restarts the pool sound
	/// from the start, and any other id only stops it.
	/// </summary>
	void sonidoFinal(int idSonido)
	{

		AudioSource audioSurce= poolObjectEnemies.poolEnemies.GetComponent<AudioSource>();
		if (audioSurce)
		{
			poolObjectEnemies.poolEnemies.GetComponent<AudioSource>().Stop();//el sonido del combo panel

		}

		switch(idSonido)
		{
			case 0:
				AudioSource.PlayClipAtPoint(winerSound,transform.position,1);  
			break;

			case 1:
				AudioSource.PlayClipAtPoint(looseSound,transform.position,1);  
			break;
			
			case 2: //sonidoNormal
			if (audioSurce)
			{
				poolObjectEnemies.poolEnemies.GetComponent<AudioSource>().Play();
			}
			break;
			
		}
	}
	/// <summary>
	/// Runs every time the panel is shown, so idResultado must be set before the object is enabled.
	/// </summary>
	void OnEnable()
	{
		// Each opening counts its score again.
		detener=false;
		videoReward.rewarVideo.idContinuar=0;
		healthBar.healthB.easyGoogleMobileAd.SetActive(true);
		activarBtns();
		switch(idResultado)
		{
			case 0:
			desactivarBtns();
			sonidoFinal(0);
			desbloquearStage();//habilita el siguiente nivel
			warrior.Twarrior.salud.muerto=true;
			botones[0].SetActive(true);
			botones[1].SetActive(false);
			
			txtPuntos.text=":0";

			// Stays set while the tally runs and is cleared again in activarBoton.
			gameObject.GetComponent<cargarEscenna>().noListo=true;
			
			for (int i = 0; i < btnsImgTxts.Length; i++)
			{
				btnsImgTxts[i].GetComponent<Button>().interactable=false;
				if (btnsImgTxts[i].GetComponent<Image>())
				{
					btnsImgTxts[i].GetComponent<Image>().color=Color.gray;
				}
				if (btnsImgTxts[i].GetComponentInChildren<Text>())
				{
					btnsImgTxts[i].GetComponentInChildren<Text>().color=Color.gray;
				}
			}
			winerImageShow();
			
			controls.SetActive(false);

			// The healthBar timer is halted here so playTime stays fixed while it is read and
			// tallied below.
			healthBar.healthB.detener=true;
			healthBar.healthB.StopCoroutine("PlayTimer");

			// Minutes always get a leading zero and seconds only below 10, so 1 minute 5 seconds
			// reads ":01:05".
			if (healthBar.healthB.seconds<10)
			{
				txtTiempo.text=":0"+healthBar.healthB.minutes+":0"+healthBar.healthB.seconds;
			}
			else
			{
				txtTiempo.text=":0"+healthBar.healthB.minutes+":"+healthBar.healthB.seconds;

			}

			txtCombos.text=":"+healthBar.healthB.puntosCombo;
			comboPts=healthBar.healthB.puntosCombo;
			textTitulo.text="victory";
			
			segundos=healthBar.healthB.playTime;

			estadoApp.estApp.estadoSalud=healthBar.healthB.saludDisminuir;
			estadoApp.estApp.GuardarVida();

			estadoApp.estApp.tipoInstertitial=1;
			sombra.color = Color.white;
			// Counting starts 3.3 seconds after the panel opens; puntuar then picks the combo or
			// the time tally.
			Invoke("puntuar",3.3f);

			if (estadoJuego.estJuego.finalScenne)
			{
				estadoJuego.estJuego.showCongratulations=true;
				estadoApp.estApp.finalStage=true;
			}
			break;

			// Loss: nothing is counted, and the buttons unlock after 5 seconds through
			// activarBoton.
			case 1:
			desactivarBtns();
			estadoApp.estApp.estadoSalud=healthBar.healthB.saludDisminuir;
			estadoApp.estApp.GuardarVida();
			
			sonidoFinal(1);
			txtTiempo.text="--:--:--";
			txtPuntos.text="no points";
			botones[0].SetActive(false);
			botones[1].SetActive(true);
			
			controls.SetActive(false);

			healthBar.healthB.StopCoroutine("PlayTimer");
			winnerPose.sprite=losesWarriors[estadoApp.estApp.idCharacter];
			textTitulo.text="you lose!";
			sombra.sprite=winnerPose.sprite;
			estadoApp.estApp.tipoInstertitial=1;
			sombra.color = Color.red;
			Invoke("activarBoton",5f);

			break;

			// Survival results: segundos takes the defeated-enemy count, which puntuar2 then
			// tallies.
			case 2:
			desactivarBtns();
			record.SetActive(false);
			sonidoFinal(0);
			warrior.Twarrior.salud.muerto=true;
			botones[0].SetActive(true);
			botones[1].SetActive(false);
			botones[2].GetComponent<Text>().text="enemies";
			txtPuntos.text=":0";
			gameObject.GetComponent<cargarEscenna>().noListo=true;
			
			for (int i = 0; i < btnsImgTxts.Length; i++)
			{
				btnsImgTxts[i].GetComponent<Button>().interactable=false;
				if (btnsImgTxts[i].GetComponent<Image>())
				{
					btnsImgTxts[i].GetComponent<Image>().color=Color.gray;
				}
				if (btnsImgTxts[i].GetComponentInChildren<Text>())
				{
					btnsImgTxts[i].GetComponentInChildren<Text>().color=Color.gray;
				}
			}
			winerImageShow();
			
			controls.SetActive(false);

			healthBar.healthB.detener=true;
			healthBar.healthB.StopCoroutine("PlayTimer");
			

			txtTiempo.text=":"+segundos.ToString();
			txtCombos.text=":"+healthBar.healthB.puntosCombo;
			comboPts=healthBar.healthB.puntosCombo;
			textTitulo.text="results";
			
			segundos=scennariosToDo.scenario.enemigosDerrotados;
			puntosSurvival=segundos;
			txtTiempo.text=":"+segundos.ToString();
			estadoApp.estApp.tipoInstertitial=0;

			sombra.color = Color.cyan;
			Invoke("puntuar2",3.3f);
			break;
		}
		estadoApp.estApp.estadoTransBar=healthBar.healthB.transDisminuir;

	}
	
	

	/// <summary>
	/// Picks the victory pose for the selected character and copies it to the shadow image.
	/// </summary>
	void winerImageShow()
	{
		winnerPose.sprite=warriors[estadoApp.estApp.idCharacter];			
		sombra.sprite=winnerPose.sprite;
	}

	/// <summary>
	/// With combo points left, the combo tally runs first and starts the time tally itself. With
	/// none, puntos is added to the saved points at once and the tally for idResultado starts
	/// directly; for idResultado 1 nothing starts.
	/// </summary>
	void puntuar()
	{
		if (comboPts>0)
		{
			StartCoroutine("PlayCombo");
		}
		else
		{
			StopCoroutine("PlayCombo");
			estadoApp.estApp.points+=puntos;
			switch(idResultado)
			{
				case 0:
					StartCoroutine("PlayTimer");
					break;
				case 2:
					StartCoroutine("PlayTimer2");
				break;
			}
		}

	}

	/// <summary>
	/// Survival path: with no defeated enemies the panel shows "no points" and unlocks the buttons
	/// at once, without any tally.
	/// </summary>
	void puntuar2()
	{
		if (segundos>0)
		{
			StartCoroutine("PlayCombo");
		}
		else
		{
			txtPuntos.text="no points";
			activarBoton();
		}

	}

	/// <summary>
	/// Every 10 ms plays a tick and moves combo points into puntos, in steps of 100 once puntos is
	/// above 200 and of 10 otherwise. When fewer than 10 combo points remain, the display shows
	/// zero and the time tally for idResultado begins.
	/// </summary>
	IEnumerator PlayCombo()
	{
		while (!detener)
		{

			yield return new WaitForSeconds(0.01f);
			AudioSource.PlayClipAtPoint(segundoSound,transform.position,0.3f);
			if (puntos>200)
			{
				comboPts-=100;
				puntos+=100;
			}
			else
			{
				if (puntos>10)
				{
					comboPts-=10;
				}
				puntos+=10;

			}
			
			txtCombos.text=":"+comboPts;
			txtPuntos.text=":"+puntos;
			if (comboPts<10)
			{
				
				StopCoroutine("PlayCombo");
				txtCombos.text=":0";
				switch(idResultado)
				{
					case 0:
						StartCoroutine("PlayTimer");
					break;
					case 2:
						StartCoroutine("PlayTimer2");
					break;
				}
			}
		}
	}

	/// <summary>
	/// Every 10 ms converts play time into displayed points: 100 seconds per tick while more than
	/// 200 remain, then one second worth 10 points per tick.
	/// </summary>
	IEnumerator PlayTimer()
	{
		while (!detener)
		{
			yield return new WaitForSeconds(0.01f);
			AudioSource.PlayClipAtPoint(segundoSound,transform.position,0.3f);
			if (segundos>200)
			{
				segundos-=100;
				puntos+=100;
			}
			else
			{
				segundos-=1;
				puntos+=10;
				
			}
			// Example: segundos 125 gives seconds 5 and minutes 2, shown as ":02:05".
			seconds = segundos % 60;
            minutes = (segundos / 60) % 60;
			
			if (seconds>9)
			{
				txtTiempo.text=":0"+minutes+":"+seconds;
			}
			else
			{
				txtTiempo.text=":0"+minutes+":0"+seconds;
			}
			txtPuntos.text=":"+puntos;
			if (segundos<1)
			{
				detener=true;
				int pts=0;
				// The final score is recomputed from the round rather than taken from puntos. A
				// playTime of 90 and 40 combo points give 940, which is added to the saved points
				// and saved.
				pts=(healthBar.healthB.playTime*10)+healthBar.healthB.puntosCombo;
				txtPuntos.text=":"+pts;
				Debug.Log("pts: "+pts);
				StopCoroutine("PlayTimer");
				estadoApp.estApp.points+=pts;
				estadoApp.estApp.Guardar();
				Invoke("activarBoton",1.5f);
			}
		}
	}


	/// <summary>
	/// Survival tally: every 5 ms takes one defeated enemy off segundos. The running score is only
	/// for display, since the final score is set when the count reaches zero.
	/// </summary>
	IEnumerator PlayTimer2()
	{
		while (!detener)
		{
			yield return new WaitForSeconds(0.005f);
			AudioSource.PlayClipAtPoint(segundoSound,transform.position,0.3f);

				segundos-=1;
				if (segundos>1)
				{
					puntos+=10;
				}
			
			txtTiempo.text=":"+segundos.ToString();
			txtPuntos.text=":"+puntos;
			if (segundos<1)
			{
				detener=true;
				StopCoroutine("PlayTimer2");
				// Example: 12 enemies and 30 combo points give 150.
				puntos=(puntosSurvival*10)+healthBar.healthB.puntosCombo;
				txtPuntos.text=":"+puntos;
				estadoApp.estApp.points+=puntos;
				// The high score is kept separately for difficulty 0 and 1; only a new best shows
				// the record banner and sends the score.
				switch(estadoApp.estApp.dificultHardMode)
				{
					case 0:
						if (puntos>estadoApp.estApp.puntuacionMaxima)
						{
							estadoApp.estApp.puntuacionMaxima=puntos;
							record.SetActive(true);
							estadoApp.estApp.enviarScore();
						}
					break;
					case 1:
						if (puntos>estadoApp.estApp.puntuacionMaximaHard)
						{
							estadoApp.estApp.puntuacionMaximaHard=puntos;
							record.SetActive(true);
							estadoApp.estApp.enviarScore();
						}
					break;
				}

				estadoApp.estApp.Guardar();
				Invoke("activarBoton",1.5f);

			}
		}

	}

	/// <summary>
	/// Maps idDesbloqueo to one stage flag: 1 to 6 set ls2 to ls7, 7 to 12 set ln2 to ln7, and 13
	/// sets boss2. Stages are saved only when that flag was not set yet, and other values do
	/// nothing.
	/// </summary>
	void desbloquearStage()
	{
		switch (idDesbloqueo)
		{
			case 0:break;
			case 1:
			if (!estadoApp.estApp.ls2)
			{
				estadoApp.estApp.ls2=true;
				estadoApp.estApp.GuardarStages();
			}
			break;
			case 2:
			if (!estadoApp.estApp.ls3)
			{
				estadoApp.estApp.ls3=true;
				estadoApp.estApp.GuardarStages();
			}
			break;
			case 3:
			if (!estadoApp.estApp.ls4)
			{
				estadoApp.estApp.ls4=true;
				estadoApp.estApp.GuardarStages();
			}
			break;
			case 4:
			if (!estadoApp.estApp.ls5)
			{
				estadoApp.estApp.ls5=true;
				estadoApp.estApp.GuardarStages();
			}
			break;
			case 5:
			if (!estadoApp.estApp.ls6)
			{
				estadoApp.estApp.ls6=true;
				estadoApp.estApp.GuardarStages();
			}
			break;
			case 6:
			if (!estadoApp.estApp.ls7)
			{
				estadoApp.estApp.ls7=true;
				estadoApp.estApp.GuardarStages();
			}
			break;
			case 7:
			if (!estadoApp.estApp.ln2)
			{
				estadoApp.estApp.ln2=true;
				estadoApp.estApp.GuardarStages();
			}
			break;
			case 8:
			if (!estadoApp.estApp.ln3)
			{
				estadoApp.estApp.ln3=true;
				estadoApp.estApp.GuardarStages();
			}
			break;
			case 9:
			if (!estadoApp.estApp.ln4)
			{
				estadoApp.estApp.ln4=true;
				estadoApp.estApp.GuardarStages();
			}
			break;
			case 10:
			if (!estadoApp.estApp.ln5)
			{
				estadoApp.estApp.ln5=true;
				estadoApp.estApp.GuardarStages();
			}
			break;
			case 11:
			if (!estadoApp.estApp.ln6)
			{
				estadoApp.estApp.ln6=true;
				estadoApp.estApp.GuardarStages();
			}
			break;
			case 12:
			if (!estadoApp.estApp.ln7)
			{
				estadoApp.estApp.ln7=true;
				estadoApp.estApp.GuardarStages();
			}
			break;
			case 13:
			if (!estadoApp.estApp.boss2)
			{
				if (!estadoApp.estApp.boss2)
				{
					estadoApp.estApp.boss2=true;
				}
				estadoApp.estApp.GuardarStages();
			}

			break;
			
					
		}
	}


	/// <summary>
	/// Greys out and disables every entry of btnsImgTxts along with its desactivarImgsBotones
	/// component; each entry needs a Button.
	/// </summary>
	void desactivarBtns()
	{
		for (int i = 0; i < btnsImgTxts.Length; i++)
		{
			btnsImgTxts[i].GetComponent<Button>().interactable=false;
			if (btnsImgTxts[i].GetComponent<desactivarImgsBotones>())
			{
				btnsImgTxts[i].GetComponent<desactivarImgsBotones>().enabled=false;
			}
			if (btnsImgTxts[i].GetComponentInChildren<Image>())
			{
				btnsImgTxts[i].GetComponentInChildren<Image>().color=Color.gray;
			}
			if (btnsImgTxts[i].GetComponentInChildren<Text>())
			{
				btnsImgTxts[i].GetComponentInChildren<Text>().color=Color.gray;
			}
		}
	}

	/// <summary>
	/// Re-enables every button except the one named "btnContinueReward" and clears noListo.
	/// btnRewardContinuarJuego then decides about that continue button.
	/// </summary>
	void activarBoton()
	{
		for (int i = 0; i < btnsImgTxts.Length; i++)
		{
			if (btnsImgTxts[i].GetComponent<desactivarImgsBotones>() &&btnsImgTxts[i].name!="btnContinueReward")
			{
				btnsImgTxts[i].GetComponent<desactivarImgsBotones>().enabled=true;
			}
			
			if (btnsImgTxts[i].name!="btnContinueReward")
			{
				btnsImgTxts[i].GetComponent<Button>().interactable=true;
			}
			if (btnsImgTxts[i].GetComponent<Image>()&&btnsImgTxts[i].name!="btnContinueReward")
			{
				btnsImgTxts[i].GetComponent<Image>().color=Color.white;
			}
			if (btnsImgTxts[i].GetComponentInChildren<Text>() && btnsImgTxts[i].name!="btnContinueReward")
			{
				btnsImgTxts[i].GetComponentInChildren<Text>().color=Color.white;
			}
		}
		gameObject.GetComponent<cargarEscenna>().noListo=false;

		btnRewardContinuarJuego();
	}

	/// <summary>
	/// With stored lives, the continue button is enabled like the rest. Without them, its Button,
	/// Text and desactivarImgsBotones go to videoReward with idContinuar 1, and videoReward is
	/// allowed to load its videos.
	/// </summary>
	void btnRewardContinuarJuego()
	{
		if (estadoApp.estApp.vidas>0)
		{
			for (int i = 0; i < btnsImgTxts.Length; i++)
			{
			if (btnsImgTxts[i].GetComponent<desactivarImgsBotones>())
			{
				btnsImgTxts[i].GetComponent<desactivarImgsBotones>().enabled=true;
			}
			
			
				btnsImgTxts[i].GetComponent<Button>().interactable=true;
			
			if (btnsImgTxts[i].GetComponent<Image>())
			{
				btnsImgTxts[i].GetComponent<Image>().color=Color.white;
			}
			if (btnsImgTxts[i].GetComponentInChildren<Text>())
			{
				btnsImgTxts[i].GetComponentInChildren<Text>().color=Color.white;
			}
			}
		}
		else
		{
			for (int i = 0; i < btnsImgTxts.Length; i++)
			{
				if (btnsImgTxts[i].name=="btnContinueReward")
				{
					videoReward.rewarVideo.btnContinuar=btnsImgTxts[i].GetComponent<Button>();
					videoReward.rewarVideo.textoContinuar=btnsImgTxts[i].GetComponentInChildren<Text>();
					videoReward.rewarVideo.scriptHideImgBotonContinuar=btnsImgTxts[i].GetComponent<desactivarImgsBotones>();
					videoReward.rewarVideo.idContinuar=1;
				}
			}
			videoReward.rewarVideo.permitirCargarVideo=true;
			videoReward.rewarVideo.cargarVideos();

		}
	}

	/// <summary>
	/// Shows the lives count as ":3 |" and shows imagenes[1] when lives remain and imagenes[0] when
	/// there are none.
	/// </summary>
	void activarBtns()
	{
		txtVidas.text=":"+estadoApp.estApp.vidas.ToString()+" |";		
		if (estadoApp.estApp.vidas>0)
		{
			imagenes[1].SetActive(true);
			imagenes[0].SetActive(false);
		}	
		else
		{
			imagenes[1].SetActive(false);
			imagenes[0].SetActive(true);
		}
	}

	/// <summary>
	/// Spends one stored life and revives after 1.5 s when lives remain; otherwise asks videoReward
	/// to show its videos. Setting idResultado to 0 makes the next opening take the victory branch
	/// unless it is set again first.
	/// </summary>
	public void video()
	{
		if (estadoApp.estApp.vidas>0)
		{
			idResultado=0;
			healthBar.healthB.winLoseScreen.SetActive(false);
			estadoApp.estApp.vidas--;
			healthBar.healthB.vidasTxt.text=":"+estadoApp.estApp.vidas.ToString();
			Invoke("reloadWarrior",1.5f);
		}
		else
		{
			videoReward.rewarVideo.mostrarVideos();
			Debug.Log("mostrar Videos");
		}
	}
	/// <summary>
	/// Revives without spending a life; the life count is only redrawn.
	/// </summary>
	public void revivirPersonaje()
	{
		idResultado=0;
		healthBar.healthB.winLoseScreen.SetActive(false);
		healthBar.healthB.vidasTxt.text=":"+estadoApp.estApp.vidas.ToString();
		Invoke("reloadWarrior",1.5f);
		videoReward.rewarVideo.idContinuar=0;
	}

	/// <summary>
	/// Restarts the enemy pool sound, clears the dead state, restarts from the checkpoint and
	/// re-enables controls.
	/// </summary>
	void reloadWarrior()
	{
		sonidoFinal(2);

		warrior.Twarrior.salud.muerto=false;
		warrior.Twarrior.animator.SetBool("dead",false);

		checkPoint.check.comenzarOtrasVez();
      
		controls.SetActive(true);
		// Tops up a short clock: with mitadTime 60 and playTime 20, play resumes with 80.
		if(healthBar.healthB.playTime<healthBar.healthB.mitadTime)
		{
			healthBar.healthB.playTime+=healthBar.healthB.mitadTime;
		}
		healthBar.healthB.StartCoroutine("PlayTimer");

		// Health is refilled and the bar's x scale is reset to 1, its full width.
		healthBar.healthB.saludDisminuir=healthBar.healthB.salud;
         healthBar.healthB.health.transform.localScale=new Vector3(1,
         															healthBar.healthB.health.transform.localScale.y,
                                                                    healthBar.healthB.health.transform.localScale.z);
        // Every component registered for "aturdir" with NotificationCenter has that method called
        // with a Notification whose sender is this panel.
        NotificationCenter.DefaultCenter().PostNotification(this, "aturdir");
	}

	/// <summary>
	/// Hides the ad object that OnEnable showed and clears idContinuar.
	/// </summary>
	void OnDisable()
	{
		healthBar.healthB.easyGoogleMobileAd.SetActive(false);
		videoReward.rewarVideo.idContinuar=0;
	}

}
