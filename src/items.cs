/*
 * Sets up a pickup whose behaviour is chosen by idToDo. Mode 0 puts its renderers on the "warrior"
 * layer, adds 120 seconds to the clock when touched and deactivates itself later. Mode 1 only puts
 * its first renderer on the "ki" layer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class items : MonoBehaviour {

	public Renderer[] materiasToLayer;

	SpriteRenderer mainSprite;
	EllipsoidParticleEmitter ellip;

	public int idToDo;

	public int timeToDisable=1;



	void Awake () {
		switch(idToDo){
			case 0:
				mainSprite = GetComponent<SpriteRenderer>();
				ellip = GetComponentInChildren<EllipsoidParticleEmitter>();
				for(int i=0;i< materiasToLayer.Length;i++){
				materiasToLayer[i].sortingLayerName = "warrior";
				}
			break;

			case 1:

				materiasToLayer[0].sortingLayerName = "ki";
			break;
		}


	}

	void OnEnable () {
		switch(idToDo){
			case 0:
				mainSprite.enabled=true;
				ellip.emit=true;
				// An unclaimed pickup deactivates itself after 10 s.
				Invoke("deshactivar",10f);
			
			break;

			case 1:
			

			break;
		}
		
	}

	void OnTriggerEnter (Collider collider) {
		// The enabled sprite stops the same pickup from being collected twice.
		if(collider.tag == "Player" && mainSprite.enabled){
			startHide();
		}
	}

	void startHide () {
		healthBar.healthB.activarCheck("time up");
		if(mainSprite.enabled){
		healthBar.healthB.playTime+=120;
		}
		mainSprite.enabled=false;
		ellip.emit=false;
		healthBar.healthB.checkPoint.SetActive(true);


		// Deactivates after timeToDisable seconds, which gives the checkpoint text time to show.
		Invoke("deshactivar",timeToDisable);
		
			}

	void deshactivar(){
		gameObject.SetActive(false);
	
	}



}
