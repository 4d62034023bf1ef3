/*
 * Runs the in-game HUD. It draws the health, ki, boss-health and transformation bars by setting
 * each bar object's X scale to a fraction from 0 to 1, and a coroutine counts down playTime and
 * writes the clock. Other scripts reach it through the static healthB and call its fill and drain
 * methods, and each bar mirrors a pair of float fields: salud/saludDisminuir, MaxKi/KiSum,
 * MaxBossSalud/BossSaludSum and trans/transDisminuir. Ki thresholds read from warrior.Twarrior
 * light the power and kame buttons in stages tracked by idLlenarPowers. Start restores saved
 * health and transformation charge from estadoApp.estApp, points the reward-video object at this
 * scene's UI and places the on-screen controls.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;


public class healthBar : MonoBehaviour {
	public static healthBar healthB;
	public Transform BtnsTransform;
	public float vidas;
	public float salud;
	/// <summary>
	/// Current health. salud is the full value, and the bar shows saludDisminuir / salud.
	/// </summary>
	public float saludDisminuir;
	public float pain;
	public float transDisminuir;
	public float transDown=0f;

	public float MaxKi;
	public float KiSum;
	public float cantidad;

	public float MaxBossSalud;
	public float BossSaludSum;
	public float cantidadBossSalud;
	/// <summary>
	/// Full transformation charge. The bar shows transDisminuir / trans.
	/// </summary>
	public float trans=100.0f;

	public Button botonVidas;
	public Button btnTransformation;

	public GameObject baseStick;
	public GameObject health;
	public GameObject ki;
	public GameObject bossHealth;
	public GameObject winLoseScreen;
	public GameObject goArrow;
	public GameObject checkPoint;
	public GameObject tapBtn;
	public GameObject kameButon;
	public GameObject atackBtn;
	public GameObject comboPnl;
	public GameObject easyGoogleMobileAd;
	public GameObject transBar;

	public TextMesh VidasPanel;

	public bool detener = false;
	public bool detener2 = false;

	public Text cronometro;
	public Text vidasTxt;
	public Text comboPanel;
	public Text txtBtnReward;
	public Text txtAcontesimientos;

	Text textoCheck;
	
	public int playTime;
	public int seconds;
	public int minutes;
	public int hours; 
	/// <summary>
	/// Set in Awake to half the starting playTime using integer division, so 181 gives 90.
	/// </summary>
	public int mitadTime;
	public int puntosCombo=0;

	/// <summary>
	/// Stage of the ki buttons: 0 means none lit, 1 means power lit, 2 means power and kame lit.
	/// </summary>
	[SerializeField] public int idLlenarPowers=0;
	public Image kameImg;
	public Image poderImg;
	public Image trandBtnImg;
	public Color colorOn;
	public Color colorOff;
	
	Animator btnAnim;
	Animator btnAnim2;
	Animator pnlCombo;

	Sprite btnkame;
	Sprite btnGolpe;

	/// <summary>
	/// Stays at 0 while charging and becomes 1 once full. At 1, llenarTrans ignores calls until
	/// vaciarTrans empties the bar and resets it to 0.
	/// </summary>
	int idTrans=0;
	void Awake(){
		// Only the first instance becomes healthB, and later instances do not replace it.
		if(healthB == null){
			healthB=this;
		}
		mitadTime = playTime/2;
		saludDisminuir=salud;
		// Started by its string name so that StopCoroutine("PlayTimer") can stop it. It starts in
		// Awake, before Start runs.
		StartCoroutine("PlayTimer");
		pnlCombo=comboPanel.GetComponent<Animator>();
		textoCheck = this.checkPoint.GetComponent<Text>();
		trandBtnImg.color=colorOff;
		btnTransformation.interactable=false;
	}

	/// <summary>
	/// Leaves current ki at zero, because the second assignment overwrites the first.
	/// </summary>
	public void establecerKi(float kiW){
		MaxKi=kiW;
		KiSum=MaxKi;
		KiSum=0;
	}

	public void deshabilitarComBoPanel(int pts){
		pnlCombo.SetBool("puntos",true);
		comboPanel.text="pts: "+pts;
		puntosCombo+=pts;
	}

	public void activarCheck(string texto){
		textoCheck.text=texto;
		checkPoint.SetActive(true);
	}


	/// <summary>
	/// Points the shared reward-video object at this scene's button and texts, then starts loading
	/// it.
	/// </summary>
	void asiganarObjRewards(){
		videoReward.rewarVideo.idContinuar = 0;
		videoReward.rewarVideo.btnMostrar=botonVidas;
		videoReward.rewarVideo.txtBoton=txtBtnReward;
		videoReward.rewarVideo.texto=txtAcontesimientos;
		videoReward.rewarVideo.id = 1;
		videoReward.rewarVideo.ComenzarCarga();
		txtAcontesimientos.enabled=false;
	}
	
	void Start () {
		if(estadoApp.estApp.vidas < 1){
			videoReward.rewarVideo.permitirCargarVideo=true;
		}

		asiganarObjRewards();

		// Restores saved health only in mode 0 by subtracting the difference. For example, salud
		// 100 and a saved 60 gives restarSalud(40).
		if(estadoApp.estApp.estadoSalud > 0 && estadoApp.estApp.idModoDeJuego==0){
			warrior.Twarrior.salud.restarSalud(salud - estadoApp.estApp.estadoSalud);
		}

		kameImg.color=colorOff;
		poderImg.color=colorOff;
		

		btnAnim = kameButon.GetComponent<Animator>();
		btnAnim2 = atackBtn.GetComponent<Animator>();

		btnkame = kameButon.GetComponent<Image>().sprite;
		btnGolpe = atackBtn.GetComponent<Image>().sprite;


		comboPnl.SetActive(false);

		
		// Saves the characters once, when a language is first selected or has changed since the
		// last save.
		if(estadoApp.estApp.idiomaSelected == false || estadoApp.estApp.idiomacargado != estadoApp.estApp.idioma){
			estadoApp.estApp.idiomaSelected = true;
			estadoApp.estApp.GuardarCharacters();
			estadoApp.estApp.idiomacargado = estadoApp.estApp.idioma;
			Debug.Log("idiomaGuardado");
		}
		vidasTxt.text = ": "+ estadoApp.estApp.vidas;

		cargarBotones();


		// Adds the saved charge to the inspector starting value. With trans 100, a total of 100 or
		// more fills the bar and enables the button.
		transDisminuir = transDisminuir + estadoApp.estApp.estadoTransBar;
		float truetrans = transDisminuir/trans;
		disminuirBarraTrans(truetrans);

		if(transDisminuir >= trans){
			btnTransformation.interactable=true;
			trandBtnImg.color=colorOn;
		}

		
	}

	public void cargarBotones(){

		// Applies the custom stick and button layout only when FileControlSet is true, but the
		// stick is shown either way.
		if(estadoApp.estApp.FileControlSet){
				baseStick.transform.position=new Vector3(estadoApp.estApp.stickPositionX,estadoApp.estApp.stickPositionY,baseStick.transform.position.z);
				baseStick.transform.localScale = new Vector3(estadoApp.estApp.stickSize,estadoApp.estApp.stickSize,baseStick.transform.localScale.z);

			
				BtnsTransform.position=new Vector3(estadoApp.estApp.btnsPositionX,estadoApp.estApp.btnsPositionY,BtnsTransform.position.z);
				BtnsTransform.localScale = new Vector3(estadoApp.estApp.btnsSize,estadoApp.estApp.btnsSize,BtnsTransform.localScale.z);

		}

			baseStick.SetActive(true);

	}

	
	/// <summary>
	/// Decrements playTime once per second. At playTime 125, minutes is 2 and seconds is 5, so the
	/// text is "time: 02:5", because the 0 is appended as text and seconds are not padded.
	/// </summary>
	IEnumerator PlayTimer () {


		while(!detener){
			yield return new WaitForSeconds(1);
			playTime--;
			seconds = playTime%60;
			minutes = (playTime/60)%60;	
			cronometro.text = "time: " + 0+minutes +":"+ seconds;

			// Once the count drops below zero, shows "you lose!" and deals 1000 damage twice.
			if(playTime < 0)	{
				cronometro.text = "you lose!";
				StopCoroutine("PlayTimer");
				warrior.Twarrior.salud.restarSalud(1000);
				warrior.Twarrior.salud.restarSalud(1000);
				detener= false;
			}
		}


		}

		void	kiFull(){
			KiSum = MaxKi;
			float truekiSum = KiSum/MaxKi;
			aumentarBarraKi(truekiSum);
		}

		/// <summary>
		/// Resets the lives display to 1, refills health and the bar, and restarts the timer if it
		/// had stopped.
		/// </summary>
		void videoVida(){
			vidas = 1;
			vidasCantidad();
			saludDisminuir = salud;
			health.transform.localScale=new Vector3(1,health.transform.localScale.y,health.transform.localScale.z);
			if(detener == true){
			detener =false;
			StartCoroutine("PlayTimer");
		}
	}

		/// <summary>
		/// KiSuma is the new total, not an increment. When KiSum is already at MaxKi the bar is
		/// left as it is, but the thresholds are still checked. The stage advances one step per
		/// call, so ki above both thresholds lights power on one call and kame on the next.
		/// </summary>
		public void llenarKi(float cank,float KiSuma){
			if(KiSum < MaxKi){
				KiSum = KiSuma;
				float truekiSum = KiSuma/MaxKi;
				aumentarBarraKi(truekiSum);
			}

			switch(idLlenarPowers){
				case 0:
				if(KiSum >= warrior.Twarrior.ki4poder){
					poderImg.color=colorOn;
					idLlenarPowers=1;

				}
				break;

				case 1:
				if(KiSum >= warrior.Twarrior.kiForKame){
					kameImg.color=colorOn;
					idLlenarPowers=2;
				}
				break;

				case 2:

				break;


			}
		}

		/// <summary>
		/// The checks run top-down, so ki below both thresholds ends at stage 0 with both images
		/// dimmed.
		/// </summary>
		public void vaciarBtns(){
			if(KiSum < warrior.Twarrior.kiForKame){
					kameImg.color=colorOff;
					idLlenarPowers=1;
			}

			if(KiSum < warrior.Twarrior.ki4poder){
					poderImg.color=colorOff;
					idLlenarPowers=0;
			}

		}

		public void estadoBtnKame(){
			if(KiSum < warrior.Twarrior.kiForKame){
					kameImg.color=colorOff;
			}
			if(KiSum >= warrior.Twarrior.kiForKame){
					kameImg.color=colorOn;
			}

		}

		/// <summary>
		/// Drains only while ki is at least 1. The result can fall below zero: KiSum 5 minus 8
		/// gives -3.
		/// </summary>
		public void vaciarKi(float canti){
			if(KiSum >= 1){
				KiSum = KiSum - canti;
				float trueKiSum = KiSum/MaxKi;
				aumentarBarraKi(trueKiSum);
			}
		}

		public void vaciarsaludBoss(float canti) {
				if(BossSaludSum >=1) {
					BossSaludSum = BossSaludSum- canti;
					float truehealth = BossSaludSum / MaxBossSalud;
					restarBarraBoss(truehealth);
				}
			}

		public void	activarVaceadoTrans(){
			warrior.Twarrior.Transformar();
			
		}

		/// <summary>
		/// Removes one unit every 0.2 s, so a full charge of 100 drains in about 20 s.
		/// </summary>
		public IEnumerator transActived () {
			while(!detener2){
			yield return new WaitForSeconds(0.2f);
			vaciarTrans();
			
		}
		}

		/// <summary>
		/// When the charge reaches zero, ends the transformation, disables the button and resets
		/// idTrans so that llenarTrans can charge it again.
		/// </summary>
		public void vaciarTrans(){
			if(transDisminuir>0){
				transDisminuir = transDisminuir-1;
				float trueTrans = transDisminuir/ trans;
				disminuirBarraTrans(trueTrans);
				
			}else{
				warrior.Twarrior.DesactivarTrans();
				StopCoroutine("transActived");
				trandBtnImg.color=colorOff;
				btnTransformation.interactable=false;
				idTrans=0;
			}
		}

		/// <summary>
		/// Each call adds 2. Reaching trans or more pins the charge at 100, fills the bar and
		/// enables the button; for example, 98 plus 2 gives 100.
		/// </summary>
		public void	llenarTrans(){

			switch(idTrans){

				case 0:
					transDisminuir = transDisminuir +2;
					if(transDisminuir < trans ){
						float trueTrans = transDisminuir/ trans;
						disminuirBarraTrans(trueTrans);
					}else{
						transDisminuir=100;
						btnTransformation.interactable=true;
						trandBtnImg.color=colorOn;
						transBar.transform.localScale=new Vector3(1,transBar.transform.localScale.y,transBar.transform.localScale.z);
						idTrans=1;
					}

				break;

				case 1:

				break;

				
			}
			
		}

		/// <summary>
		/// With salud 100, current health 30 and a hit of 30, the result is 0, which is not above
		/// zero, so matar runs and the bar is set to zero width.
		/// </summary>
		public void vaciarSalud(float canti){
			saludDisminuir = saludDisminuir - canti;
			if(saludDisminuir > 0f){
			float truehealth = saludDisminuir / salud;
			disminuirBarra(truehealth);

		}
		else{
			matar();
			health.transform.localScale=new Vector3(0f,health.transform.localScale.y,health.transform.localScale.z);

		}

		}
		/// <summary>
		/// The muerto flag turns repeat calls into no-ops. The result screen gets id 1 outside a
		/// tournament and id 2 inside one, and appears after 2 s.
		/// </summary>
		void matar(){
			if(!warrior.Twarrior.salud.muerto){
				warrior.Twarrior.salud.muerto=true;
				warrior.Twarrior.salud.morir();
				warrior.Twarrior.animator.SetBool("dead",true);
				if(!tournament.tour){
				winLoseScreen.GetComponent<victoryOrLoose>().idResultado=1;
				}else{
				winLoseScreen.GetComponent<victoryOrLoose>().idResultado=2;
				}
				Invoke("enableScree",2f);

			}
			
		}

		void enableScree(){
			winLoseScreen.SetActive(true);
		}

		/// <summary>
		/// Drains only while ki is not above MaxKi.
		/// </summary>
		public void vaciarKiPowers(int cant){
			if(KiSum <= MaxKi){
				KiSum = KiSum - cant;
				float trueKiSum = KiSum/MaxKi;
				aumentarBarraKi(trueKiSum);
			}
		}

			/// <summary>
			/// Ids 0 and 1 enable the kame and attack animators. Id 2 stops both animators,
			/// restores the sprites captured in Start and sets the kame colour from the current ki,
			/// so Start must have run first.
			/// </summary>
			public void activarTapBtn(int idBtn=0)
			{
				switch(idBtn){
					case 0:
					btnAnim.enabled = true;
						
					break;

					case 1:
					btnAnim2.enabled = true;
					break;

					case 2:
					if(btnAnim){
					btnAnim.enabled = false;
					}
					if(btnAnim2){
					btnAnim2.enabled = false;
					}
					kameButon.GetComponent<Image>().sprite=btnkame;
					atackBtn.GetComponent<Image>().sprite=btnGolpe;
					atackBtn.GetComponent<Image>().color= colorOn;
					estadoBtnKame();
					break;
					
				}


			}


		public void rellenarSalud(){
			saludDisminuir = salud;
			health.transform.localScale=new Vector3(1,health.transform.localScale.y,health.transform.localScale.z);
			}
		

	/// <summary>
	/// This and the setters below change only the X scale: 1 is full width and 0 is empty.
	/// </summary>
	public void restarBarraBoss(float truehealth)
		{
			bossHealth.transform.localScale =new Vector3(truehealth,bossHealth.transform.localScale.y,bossHealth.transform.localScale.z);
		}

	public void disminuirBarra(float trueHealth){
		health.transform.localScale=new Vector3(trueHealth,health.transform.localScale.y,health.transform.localScale.z);
	}
	public void disminuirBarraTrans(float trueTrans){
		transBar.transform.localScale=new Vector3(trueTrans,transBar.transform.localScale.y,transBar.transform.localScale.z);
	}
	public void aumentarBarraKi(float trueKi){
		ki.transform.localScale=new Vector3(trueKi,ki.transform.localScale.y,ki.transform.localScale.z);
		}

		
		//BOTON COMPRA VIDAS
		public void aumentarVidas(){
			// Adds a life to the saved count and flashes "+1up".
			estadoApp.estApp.vidas++;
			vidasTxt.text=": "+estadoApp.estApp.vidas;
			activarCheck("+1up");
		}

		public void mostrarVideos(){
			videoReward.rewarVideo.mostrarVideos();
		}

		void vidasCantidad(){
			VidasPanel.text=vidas.ToString();
		}
	}
