/*
 * Lets the player resize and move the on-screen button cluster and stick with six sliders, copying
 * every change into estadoApp.estApp. Start records the scene layout as defaults and centres each
 * slider range on it. After animacion's length in seconds, it applies the stored layout.
 * estApp.defaultControls marks whether the stored layout is the scene default: the slider setters
 * clear it once activar is set, defaultConfiguration sets it again, and asignarConfiguracion
 * copies the scene layout into the store only while it is set.
 */
using UnityEngine;
using UnityEngine.UI;
public class setButton : MonoBehaviour {
	public GameObject[] cosasToHide;
	public GameObject rightButtons;
	public GameObject stick;
	public Slider slideSize;
	public Slider slideVertical;
	public Slider slideHorizontal;
	public Slider slideSize2;
	public Slider slideVertical2;
	public Slider slideHorizontal2;
	public float defaultSize;
	public float defaultSlideV;
	public float defaultSlideH;
	public float defaultSize2;
	public float defaultSlideV2;
	public float defaultSlideH2;
	public bool activar;
	public bool permitirCarga;
	public AnimationClip animacion;
	private AudioSource audios;
	void Start(){
		defaultSize=slideSize.value;
		defaultSize2=slideSize2.value;
		// Ranges are offsets from the current position: buttons at x 600 get an x range of 520 to
		// 767 and a y range of their y ± 40; the stick uses -60/+110 on x.
		slideVertical.minValue=rightButtons.transform.position.x-80;
		slideVertical.maxValue=rightButtons.transform.position.x+167;
		defaultSlideV=rightButtons.transform.position.x;
		slideVertical.value=defaultSlideV;

		slideHorizontal.minValue=rightButtons.transform.position.y-40;
		slideHorizontal.maxValue=rightButtons.transform.position.y+40;
		defaultSlideH=rightButtons.transform.position.y;
		slideHorizontal.value=defaultSlideH;
		slideVertical2.minValue=stick.transform.position.x-60;
		slideVertical2.maxValue=stick.transform.position.x+110;
		defaultSlideV2=stick.transform.position.x;
		slideVertical2.value=defaultSlideV2;
		
		slideHorizontal2.minValue=stick.transform.position.y-40;
		slideHorizontal2.maxValue=stick.transform.position.y+40;
		defaultSlideH2=stick.transform.position.y;
		slideHorizontal2.value=defaultSlideH2;
		// Until activar is true, the position setters do nothing and no setter clears
		// defaultControls.
		activar=true;
		asignarConfiguracion();

		Invoke("asignarvariables",animacion.length);
		audios=GetComponent<AudioSource>();
	}
	/// <summary>
	/// With default controls the store takes the scene layout, so the delayed asignarvariables
	/// reapplies the same values.
	/// </summary>
	void asignarConfiguracion(){
		if (estadoApp.estApp.defaultControls==true){
			estadoApp.estApp.btnsSize=rightButtons.transform.localScale.x;
			estadoApp.estApp.stickSize=stick.transform.localScale.x;
			estadoApp.estApp.btnsPositionX=rightButtons.transform.position.x;
			estadoApp.estApp.stickPositionX=stick.transform.position.x;
			estadoApp.estApp.btnsPositionY=rightButtons.transform.position.y;
			estadoApp.estApp.stickPositionY=stick.transform.position.y;
		}
	}
	void asignarvariables(){
		rightButtons.transform.localScale=new Vector3(estadoApp.estApp.btnsSize,estadoApp.estApp.btnsSize,rightButtons.transform.localScale.z);
		stick.transform.localScale=new Vector3(estadoApp.estApp.stickSize,estadoApp.estApp.stickSize,stick.transform.localScale.z);
		rightButtons.transform.position=new Vector3(estadoApp.estApp.btnsPositionX,estadoApp.estApp.btnsPositionY,rightButtons.transform.position.z);
		stick.transform.position=new Vector3(estadoApp.estApp.stickPositionX,estadoApp.estApp.stickPositionY,stick.transform.position.z);
		// Sliders are synced only for a custom layout; their callbacks clear defaultControls,
		// which is already false here.
		if (estadoApp.estApp.defaultControls==false){
		slideSize.value=rightButtons.transform.localScale.x;
		slideVertical.value=rightButtons.transform.position.x;
		slideHorizontal.value=rightButtons.transform.position.y;
			
		slideSize2.value=stick.transform.localScale.x;
		slideVertical2.value=stick.transform.position.x;
		slideHorizontal2.value=stick.transform.position.y;
		}
	}
	/// <summary>
	/// Needs the AudioSource fetched in Start; restores the values recorded there to the store, the
	/// transforms and the sliders.
	/// </summary>
	public void defaultConfiguration(){
		audios.Play();
		estadoApp.estApp.btnsSize=defaultSize;
		estadoApp.estApp.stickSize=defaultSize2;
		estadoApp.estApp.btnsPositionX=defaultSlideV;
		estadoApp.estApp.stickPositionX=defaultSlideV2;
		estadoApp.estApp.btnsPositionY=defaultSlideH;
		estadoApp.estApp.stickPositionY=defaultSlideH2;
		rightButtons.transform.localScale=new Vector3(defaultSize,defaultSize,rightButtons.transform.localScale.z);
		stick.transform.localScale=new Vector3(defaultSize2,defaultSize2,stick.transform.localScale.z);
		rightButtons.transform.position=new Vector3(defaultSlideV,defaultSlideH,rightButtons.transform.position.z);
		stick.transform.position=new Vector3(defaultSlideV2,defaultSlideH2,stick.transform.position.z);
		slideSize.value=defaultSize;
		slideVertical.value=defaultSlideV;
		slideHorizontal.value=defaultSlideH;

		slideSize2.value=defaultSize2;
		slideVertical2.value=defaultSlideV2;
		slideHorizontal2.value=defaultSlideH2;
		// Set after the sliders, whose change callbacks mark the layout as custom.
		estadoApp.estApp.defaultControls=true;
	}
	/// <summary>
	/// id 0 swaps cosasToHide[0] for cosasToHide[1]; id 1 stores the layout, saves it through
	/// GuardarControlSet and swaps back; other ids do nothing.
	/// </summary>
	public void ActivarSetButon(int id){
		switch(id){
		case 0:
			cosasToHide[0].SetActive(false);
			cosasToHide[1].SetActive(true);
			break;
		case 1:
			asignarConfiguracion();
			estadoApp.estApp.GuardarControlSet();
			cosasToHide[0].SetActive(true);
			cosasToHide[1].SetActive(false);
			break;
		}
	}
	/// <summary>
	/// Size changes apply even while activar is false; id 0 scales the buttons and id 1 the stick,
	/// uniformly in x and y.
	/// </summary>
	public void setButtons(int id){
		if (activar==true){
		estadoApp.estApp.defaultControls=false;}
		switch(id){
		case 0:
		rightButtons.transform.localScale=new Vector3(slideSize.value,slideSize.value,rightButtons.transform.localScale.z);
		estadoApp.estApp.btnsSize=slideSize.value;
			break;
		case 1:
			stick.transform.localScale=new Vector3(slideSize2.value,slideSize2.value,stick.transform.localScale.z);
			estadoApp.estApp.stickSize=slideSize2.value;
			break;
		}
	}
	/// <summary>
	/// slideVertical and slideVertical2 set the x position; id 0 moves the buttons and id 1 the
	/// stick.
	/// </summary>
	public void setButtonsVertical(int id){
		if (activar==true){
		estadoApp.estApp.defaultControls=false;}
		switch(id){
		case 0:
			if (activar==true){
		rightButtons.transform.position=new Vector3(slideVertical.value,rightButtons.transform.position.y,rightButtons.transform.position.z);
		estadoApp.estApp.btnsPositionX=slideVertical.value;}
			break;
		case 1:
			if (activar==true){
			stick.transform.position=new Vector3(slideVertical2.value,stick.transform.position.y,stick.transform.position.z);
			estadoApp.estApp.stickPositionX=slideVertical2.value;}
			break;
		}
	}
	/// <summary>
	/// The Horizontal sliders set y, mirrored into btnsPositionY or stickPositionY.
	/// </summary>
	public void setButtonsHorizontal(int id){
		if (activar==true){
		estadoApp.estApp.defaultControls=false;}
		switch(id){
		case 0:
			if (activar==true){
		rightButtons.transform.position=new Vector3(rightButtons.transform.position.x,slideHorizontal.value,rightButtons.transform.position.z);
		estadoApp.estApp.btnsPositionY=slideHorizontal.value;}
			break;
		case 1:
			if (activar==true){
			stick.transform.position=new Vector3(stick.transform.position.x,slideHorizontal2.value,stick.transform.position.z);
			estadoApp.estApp.stickPositionY=slideHorizontal2.value;}
			break;
		}
	}
}
