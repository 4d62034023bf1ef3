/*
 * On each enable, emits particles with the box collider on for tiempoSmoke seconds, then stops
 * both and deactivates the object tiempoDeath seconds later.
 */
using UnityEngine;

public class smoke : MonoBehaviour {
	public float tiempoSmoke=0.2f;
	public float tiempoDeath=0.6f;
	EllipsoidParticleEmitter ellip;
	BoxCollider box;
	void Awake(){
		box=GetComponent<BoxCollider>();
		ellip=GetComponent<EllipsoidParticleEmitter>();
	}
	void OnEnable(){
		ellip.emit=true;
		box.enabled=true;
		Invoke("emittOff",tiempoSmoke);
	}
	void emittOff(){
		box.enabled=false;
		ellip.emit=false;
		Invoke("objectOff",tiempoDeath);
	}
	void objectOff(){
		gameObject.SetActive(false);
	}
}
