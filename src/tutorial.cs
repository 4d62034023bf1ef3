/*
 * Walks the player through tutorial panels indexed by veces. Entering the trigger, closing step 8,
 * or a ki sum above 300 shows the panel for the current index and moves veces on. CerrarPanel
 * spawns the practice enemies at 3, and at 10 it sets levelToLoad to mainScene and loads the
 * loading scene. listo blocks a second trigger entry until the panel is closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorial : MonoBehaviour {
	public static tutorial tuto;
	public Text txt1;
	public Text txt2;
	public string[]textos;
	public string[]textos2;
	public string[]textosEs;
	public string[]textosEs2;
	public Image[]bnsImages;
	public Image btnAddSpanish;
	public float[] positionX;
	public GameObject panel;
	public GameObject controles;
	public GameObject boton;
	public GameObject marco;
	public GameObject btnIcon;
	public GameObject murallaFalsa;
	public GameObject[] enemigosE;
	public GameObject[] botonesUI;
	public float []tiempo;
	public Color colorPanel;
    public int EnemigosDerrotados;
	public int poderesConectados;
	private Color colorInicial;
	public int veces;
	public int idkameActivated;
	public bool listo;
	public bool kameActivated;
	void Awake(){
		tuto=this;
		colorInicial=panel.GetComponent<Image>().color;
	}
	/// <summary>
	/// For idioma 1 the Spanish arrays overwrite textos and textos2, so they need at least as many
	/// entries.
	/// </summary>
	void Start(){
		healthBar.healthB.StopCoroutine("PlayTimer");
		healthBar.healthB.cronometro.text="--:--:--";
		switch(estadoApp.estApp.idioma){
		case 0:
			break;
		case 1:
		for (int i=0;i<textos.Length;i++){
			textos[i]=textosEs[i];
		}
		for (int i=0;i<textos2.Length;i++){
			textos2[i]=textosEs2[i];
		}
			break;
		}
	}
	void Update(){
		switch(idkameActivated){
		case 0:
			// Fires once, guarded by kameActivated; idkameActivated is never changed here.
			if(kameActivated==false){if(healthBar.healthB.KiSum>300){
					kameActivated=true;
					warrior.Twarrior.ki=false;
				activarLastpanel();
				}}
			break;
		case 1:
			break;
		}
		
	}
	void activarEnemigos(){
		camara.cama.idPositionTarget=1;
		for(int i=0;i<enemigosE.Length;i++){
			enemigosE[i].SetActive(true);
		}

	}
	public void sumarEnemigos(){
		EnemigosDerrotados++;
		// Exactly the third defeat closes the panel and returns the camera to target 0.
		if(EnemigosDerrotados==3){
			panel.SetActive(false);
			camara.cama.idPositionTarget=0;
			healthBar.healthB.goArrow.SetActive(true);
		}
	}
	//desde este t all es para presentar los codigo de combo ki ect.
	public void activarLastpanel(){
		boton.SetActive(false);
		panel.SetActive(false);
		panel.GetComponent<Image>().color=colorInicial;

		btnIcon.GetComponent<Image>().sprite=bnsImages[veces].sprite;
		transform.position=new Vector3(positionX[veces],transform.position.y,transform.position.z);
		txt1.text=textos[veces];
		txt2.text=textos2[veces];
		panel.SetActive(true);
		controles.SetActive(false);
		botonesUI[veces].SetActive(true);
		veces++;
		// veces is already increased, so showing step 0 waits tiempo[1] before the close button
		// appears; tiempo needs one more entry than the steps shown.
		Invoke("activarBtn",tiempo[veces]);
	}
	void OnTriggerEnter(Collider coll){
		if(listo==false){
		if(coll.tag=="Player"){
		listo=true;
		boton.SetActive(false);
			
		panel.GetComponent<Image>().color=colorInicial;

		btnIcon.GetComponent<Image>().sprite=bnsImages[veces].sprite;
		transform.position=new Vector3(positionX[veces],transform.position.y,transform.position.z);
		txt1.text=textos[veces];
		txt2.text=textos2[veces];
		panel.SetActive(true);
		controles.SetActive(false);
		botonesUI[veces].SetActive(true);
		veces++;
		Invoke("activarBtn",tiempo[veces]);
		// veces 8 means step 7 was just shown: its icon is widened to 1.3, with a Spanish sprite
		// for idioma 1; every other step uses 0.7.
		if(veces==8){
				switch(estadoApp.estApp.idioma){
				case 0:
						btnIcon.transform.localScale=new Vector2(1.3f,btnIcon.transform.localScale.y);
					break;
				case 1:
						btnIcon.transform.localScale=new Vector2(1.3f,btnIcon.transform.localScale.y);
						btnIcon.GetComponent<Image>().sprite=btnAddSpanish.sprite;
					break;
				}
		}else{btnIcon.transform.localScale=new Vector2(0.7f,btnIcon.transform.localScale.y);}
		healthBar.healthB.goArrow.SetActive(false);}
		}
	}
	public void CerrarPanel(){
		panel.GetComponent<Image>().color=colorPanel;
		controles.SetActive(true);
		boton.SetActive(false);
		listo=false;
		// veces is the next step index, so 3 means step 2 was just closed.
		if (veces==3){
			activarEnemigos();
		}
		if (veces==8){
			activarLastpanel();
		}
		// Closing at step 8 opens the last panel and moves on to 10 here; listo keeps the step-10
		// block for the last panel's close.
		if (veces==9){
			if(listo==false){
				listo=true;
				veces++;}
		}
		if(veces==10){
			if(listo==false){
				listo=true;
				veces++;
				estadoApp.estApp.levelToLoad="mainScene";
				Application.LoadLevel("loading");

		}}
		
	}
	void activarBtn(){
		boton.SetActive(true);
	}
}
