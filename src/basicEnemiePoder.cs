/*
 * A straight-flying projectile: on enable it turns on its collider, particles and trail and sets a
 * horizontal velocity. A tagged trigger hit, or 3 s passing, stops it and hides its effects, and
 * it deactivates 1 s later.
 */
using UnityEngine;

public class basicEnemiePoder : MonoBehaviour {
	
	///Velicidad a la que ira
	public float velocidad=3;
	
	///Tiempo que durara la scola
	public float colaTime=1f;
	
	public Rigidbody rigido;
	
	///Decide si ira de forma inverica
	public bool inversa;
	private BoxCollider caja;
	private EllipsoidParticleEmitter elip;
	
	
	private TrailRenderer trail;
	
	void Awake(){
		
		caja=GetComponent<BoxCollider>();
		GetComponent<Renderer>().sortingLayerName="warrior";
		elip=GetComponent<EllipsoidParticleEmitter>();
		trail=GetComponent<TrailRenderer>();
		
		
		
	}
	
	void  OnEnable (){
		
		Invoke("deshabilitar",3);
		
		caja.enabled=true;
		elip.emit=true;
		trail.time=colaTime;
		
		rigido=GetComponent<Rigidbody>();
		
		// inversa true sends it along +x at velocidad, false along -x; OnDisable resets inversa,
		// so it must be set again before each launch.
		if(inversa)
		{
			
			///anda
			rigido.velocity=new Vector3(velocidad,rigido.velocity.y,rigido.velocity.z);
		}
		else
		{
			
			///anda
			rigido.velocity=new Vector3(-velocidad,rigido.velocity.y,rigido.velocity.z);
		}
		
		
	}
	
	
	
	void OnTriggerEnter(Collider collider) {
		
		
		if(collider.tag=="Player"||collider.tag=="suelo"||collider.tag=="kame"||collider.tag=="poder"){
			
			deshabilitar();
			
			
		}
		
		
	}
	
	
	void deshabilitar(){
		
		
		caja.enabled=false;
		elip.emit=false;
		
		// A trail time of zero clears the trail at once.
		trail.time=0f;
		
		
		rigido.velocity=new Vector3(rigido.velocity.x*0,rigido.velocity.y,rigido.velocity.z);
		
		Invoke("destruir",1);
		
	}
	
	void destruir(){
		
		
		gameObject.SetActive(false);
	}
	
	void OnDisable(){
		inversa=false;
		CancelInvoke();
	}
	
}
