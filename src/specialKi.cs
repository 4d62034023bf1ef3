/*
 * Runs the warrior's ki blast. Awake registers the object as warrior.Twarrior.superKi and hides
 * it. Each enable calls velocidadZero on the warrior, shakes enemies and keeps the damage collider
 * on for 0.3 s, then winds down over 1.8 s before clearing the warrior's transformation.
 */
using UnityEngine;

public class specialKi : MonoBehaviour {
	public GameObject[] hijos;
	public EllipsoidParticleEmitter[]ellips;
	private BoxCollider box;//activa el collider para lastimar a todo enemigo en su rango.
	void Awake(){
		box=GetComponent<BoxCollider>();
		for(int i=0;i<hijos.Length;i++){
			hijos[i].GetComponent<Renderer>().sortingLayerName="ki";
		}
		warrior.Twarrior.superKi=gameObject;
		gameObject.SetActive(false);
	}
	void OnEnable(){
		warrior.Twarrior.velocidadZero();
		box.enabled=true;
		NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie",0.4f);
		for(int i=0;i<ellips.Length;i++){
			ellips[i].emit=true;
		}
		Invoke("flashEmitEnd",0.3f);
	}
	void flashEmitEnd(){
		box.enabled=false;
		// Only the second emitter stops here, so ellips needs at least two entries.
		ellips[1].emit=false;
		Invoke("finish",1.3f);
	}
	void finish(){	
		healthBar.healthB.StartCoroutine("transActived");
		for(int i=0;i<ellips.Length;i++){
			ellips[i].emit=false;
		}
		Invoke("final",0.5f);
	}
	void final(){
		warrior.Twarrior.transformation=false;
		warrior.Twarrior.GetComponent<Animator>().enabled=true;
		gameObject.SetActive(false);
	}
	/// <summary>
	/// Cancels the pending steps, so disabling mid-sequence stops them.
	/// </summary>
	void OnDisable(){
		CancelInvoke();
		warrior.Twarrior.GetComponent<Animator>().enabled=true;
	}
}
