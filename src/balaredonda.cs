/*
 * A pooled projectile: each activation plays its firing sound, may switch on its trail, particles
 * and collider, and pushes the rigidbody toward the target object, either once from the start
 * object or every frame. asignar supplies the start and target objects, and Update does nothing
 * while the target is null. A timeout or a hit on a tagged collider calls destruir, which stops
 * the effects and deactivates the object 0.3 s later. OnDisable clears the targets, pending
 * invokes and the placed flag so the object can be reused.
 */
using UnityEngine;

public class balaredonda : MonoBehaviour {
	
	///Sonido de bala
	public  AudioClip sonidoFirebala;
	
	///Volumen del sonido laa bala
	public float volumeSoundbala = 1;
	
	///El primer enemigo
	public GameObject mCnnon;
	
	///Enemigo de objetivo
	public GameObject cannonn;
	
	///Direccion a la cual ira la balab
	private Vector3 direccion;
	
	///Que la posicion
	private bool  posicion;
	
	///Tiempo para destruir a la bala
	public float tiempoDestruction = 2;
	
	private Transform canon2;
	
	///Velocidad en el eje x
	public float velocidad = 1;
	
	///Velocidad en el eje Y
	public float velocidadY = 0.0001f;
	
	public int idTipoSeguimiento;
	
	///Cola con la que llega la bala
	public int idTipoCola;
	private Renderer[] renders;
	private TrailRenderer cola;
	private SphereCollider sphere;
	private EllipsoidParticleEmitter ellipsoid;
	
	
	/// <summary>
	/// Stores the spawn object and the target; in mode 0 Update teleports the bullet to the spawn
	/// object once before pushing it.
	/// </summary>
	public void asignar(GameObject inicio, GameObject fin){
		
		mCnnon=inicio;
		
		cannonn=fin;
		
		
		
	}
	
	
	void Awake(){
		renders=GetComponentsInChildren<Renderer>();
		cola=GetComponent<TrailRenderer>();
		sphere=GetComponent<SphereCollider>();
		ellipsoid=GetComponent<EllipsoidParticleEmitter>();
		
	}
	
	
	void  Start (){
		
		for(int i=0;i<renders.Length;++i){
			
			renders[i].sortingLayerName="warrior";
		}
		
		
	}
	
	void  OnEnable (){
		
		Invoke("destruir",tiempoDestruction);
		
		///poner sonido
		AudioSource.PlayClipAtPoint(sonidoFirebala,transform.position,volumeSoundbala);
		
		if(cola!=null){
			// Mode 0 turns on the trail, particle emission and sphere collider; mode 1 turns on
			// only the trail; other ids leave them as they are.
			switch(idTipoCola){
				
			case 0:
			cola.enabled=true;
			ellipsoid.emit=true;
			sphere.enabled=true;
			break;
			
			case 1:
			cola.enabled=true;
			break;
			}
			
			
		}
		
		
		// A one-time upward impulse; a value of zero skips it.
		if(velocidadY!=0){
			GetComponent<Rigidbody>().AddForce(new Vector2(0,velocidadY),ForceMode.Impulse);
		}
		
	}
	
	
	void Update () {
		
		if(cannonn!=null){
		// direccion is not normalised, so the force grows with distance: a target 4 units away
		// with velocidad 1 gets a force of length 4.
		direccion=cannonn.transform.position-transform.position;
		
		 switch(idTipoSeguimiento){
			 
		 case 0:
			 // Mode 0 applies a single push on the first frame, and posicion blocks any repeat
			 // until OnDisable resets it; mode 1 adds force every frame, so the bullet homes.
			 if(!posicion){
				 transform.position=new Vector3(mCnnon.transform.position.x,mCnnon.transform.position.y,mCnnon.transform.position.z);
				
				 posicion=true;
				 
				 
				GetComponent<Rigidbody>().AddForce(direccion*velocidad);
					
				}
		 break;

		case 1:
				GetComponent<Rigidbody>().AddForce(direccion*velocidad);
			
		break;
			
		}
		
		}
	}

	///Apaga yy destruye la cola de la bala
	void  destruir (){
		
		
		if(cola!=null){
			
			switch(idTipoCola){
				
			case 0:
					
				// Multiplying each component by zero stops the body.
				GetComponent<Rigidbody>().velocity=new Vector3(GetComponent<Rigidbody>().velocity.x*0,GetComponent<Rigidbody>().velocity.y*0,GetComponent<Rigidbody>().velocity.z*0);
				
				cola.enabled=false;
				ellipsoid.emit=false;
				sphere.enabled=false;
			break;
				
			case 1:
			cola.enabled=false;
			break;
			
			
			}
			
			
			
			
		}
		Invoke("desactivar",0.3f);
		
	}
	
		
	
	
	
	void desactivar(){
		
		gameObject.SetActive(false);
	}
	
	void  OnTriggerEnter ( Collider coll   ){
		
		
		if(coll.tag=="poder"||coll.tag=="suelo"||coll.tag=="Player"||coll.tag=="kame"){
			
			
			destruir();
		}
		
		
	}
	
	void OnDisable(){
		
		// Zeroes the velocity and resets the targets and posicion so the next activation starts
		// from a clean state.
		GetComponent<Rigidbody>().velocity=new Vector3(GetComponent<Rigidbody>().velocity.x*0,GetComponent<Rigidbody>().velocity.y*0,GetComponent<Rigidbody>().velocity.z*0);
		mCnnon=null;
		cannonn=null;
		CancelInvoke();
		posicion=false;
		
		
	}
}
