/*
 * Runs scenery props: a timed reveal of objetos, a one-shot tutorial trigger, and collision
 * reactions chosen by idAction. Start saves the pose that PosInicial restores.
 */
using UnityEngine;

public class hideShowThings : MonoBehaviour {

	private bool ensuelo;
	private Vector3 initialPosition;
	private Vector3 initialRotation;
	private Rigidbody cuerpo;
	private BoxCollider caja;
	public int idAction;
	public int idHumo;
	public float valor;
	public AudioClip sonido;
	public GameObject[] objetos;
	public bool detectorTrigger;
	private int veces;
	public float valor2=5f;
	void Start () {
		caja=GetComponent<BoxCollider>();
		cuerpo=GetComponent<Rigidbody>();
		initialPosition=transform.position;
		initialRotation=transform.eulerAngles;
		// The timed reveal is not for idAction 5, which shows its object when touched.
		if(objetos.Length>0 && idAction!=5){
			Invoke("activar",valor);
		}
	}
	void activar(){
		// Reveals objetos[veces] and re-arms itself every valor seconds until veces reaches
		// valor2. The default 5 reveals indices 0 to 4, so objetos needs at least that many
		// entries.
		if(veces<valor2){
			Invoke("activar",valor);
			objetos[veces].SetActive(true);

		}
		veces++;
	}
	void OnTriggerEnter(Collider coll){
		if(detectorTrigger && coll.tag=="Player"){
			// Fires once: it hides the tutorial panel and this object.
			detectorTrigger=false;
			tutorial.tuto.panel.SetActive(false);
			gameObject.SetActive(false);
		}
	}
	void OnCollisionEnter (Collision col){
		switch (idAction) {
		case 0:
			if(col.gameObject.tag=="suelo" || col.gameObject.tag=="Player"){
				// ensuelo allows one reaction per landing. PosInicial clears it 6 s later and puts
				// the prop back, kinematic, at its start pose with its box enabled.
				if(!ensuelo){
					switch(idHumo){
					case 0:
						estadoJuego.estJuego.crearHumo(transform, 0, 0);
						break;
					case 1:
						genHumo();
						break;
					}

				
					estadoJuego.estJuego.reproducirSonidoNormal(sonido);
					ensuelo=true;
					NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie",1f);
					Invoke("PosInicial",6f);
					
				}
			}
			break;
		case 1:
			if(col.gameObject.tag=="Player"){
				warrior.Twarrior.agregarFuerza(valor);
				// Also raises the camera's targetY by valor2.
				camara.cama.targetY.position=new Vector3(camara.cama.targetY.position.x,camara.cama.targetY.position.y+valor2,camara.cama.targetY.position.z);
				estadoJuego.estJuego.reproducirSonidoNormal(sonido);
			}
			break;
		case 2:
			break;
		case 3:
			if(col.gameObject.tag=="Player"){
				warrior.Twarrior.agregarFuerza(valor);
				if(sonido){
					estadoJuego.estJuego.reproducirSonidoNormal(sonido);
				}
			}
			break;
		case 4:

			break;
		case 5:
			if(col.gameObject.tag=="Player"){
				objetos[0].SetActive(true);
				// Reveals objetos[0] once, then disables this component.
				enabled=false;
			}
			break;
		}
	}
	void PosInicial(){
		caja.enabled=true;
		ensuelo=false;
		cuerpo.isKinematic=true;
		transform.position=initialPosition;
		transform.eulerAngles=initialRotation;

	}
	void genHumo(float valorAgregado=0){
		GameObject objPool=poolObject.Current.getSmoke();
		
		if(objPool==null){
			return;
		}
		objPool.transform.position=new Vector3(transform.position.x,transform.position.y+valorAgregado,transform.position.z);
		
		objPool.SetActive(true);
	}

}
