/*
 * Shows the loading screen and loads estadoApp.estApp.levelToLoad. A boss stage shows a versus
 * screen with the character and boss sprites, then loads after timeToLoad seconds. Other stages
 * may first open a rating window, after which opcionesRate finishes the load. Every load requests
 * an interstitial of the configured type first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loadingScript : MonoBehaviour {

		public bool vs;
		public GameObject vsGameObject;
		public GameObject loadingText;
		public GameObject ImageToDisable;
		public GameObject windoeToRate;

		public Sprite[] sprites;
		public Sprite[] spritesBosses;

		public Image sprite1,sprite2;

		public ShareAndRate rateScript;
	
		public float timeToLoad=4f;
		

	
		void Start () {
			vs=false;
			// The reward video loses its references to the last scene's UI before the next scene
			// loads.
			videoReward.rewarVideo.texto=null;
			videoReward.rewarVideo.txtBoton=null;
			videoReward.rewarVideo.btnMostrar=null;
			// The sprite arrays are indexed by the saved character and world, so they must hold an
			// entry for each.
			if(estadoApp.estApp.levelToLoad=="bossFightingStage"){
					sprite1.sprite=sprites[estadoApp.estApp.idCharacter];
					sprite2.sprite=spritesBosses[estadoApp.estApp.mundoSeleccionado];
					GetComponent<AudioSource>().Play();
					loadingText.SetActive(false);
					vs=true;
					vsGameObject.SetActive(true);
					Invoke("cargar",timeToLoad);

			}
			
			
			// Non-boss stages black out both portraits.
			if(vs==false){

			sprite1.color=Color.black;
			sprite2.color=Color.black;

				switch(estadoApp.estApp.idRate){


					case 0:
					estadoApp.estApp.vecesToRate+=1;

					// While idRate is 0, the counter rises on each load, and once it exceeds 9 the
					// rating window replaces the load.
					if(estadoApp.estApp.vecesToRate>9){
					vsGameObject.GetComponent<Animator>().enabled=false;
					ImageToDisable.SetActive(false);
					windoeToRate.SetActive(true);
					Debug.Log("activar Rate");
					// opcionesRate carries on the load.
					return;
				}

					break;
					case 1:
					break;

				}

				cargar();

			}

		}

		/// <summary>
		/// Requests the interstitial of the configured type, then loads the level by name.
		/// </summary>
		void	cargar(){
			switch(estadoApp.estApp.tipoInstertitial){
				case 0:
				estadoApp.estApp.cargarInstersticial();
				break;
				case 1:
				estadoApp.estApp.cargarInstersticialLoading();
				break;
			}
			
			loadingText.SetActive(true);
			Application.LoadLevel(estadoApp.estApp.levelToLoad);
		}
		

		/// <summary>
		/// Both choices set idRate to 1 so the rating prompt never returns. Choice 0 also opens the
		/// rating page.
		/// </summary>
		public void opcionesRate(int id=0){
			switch(id){
			case 0:
			rateScript.RateUs();
			estadoApp.estApp.idRate=1;
			cargar();
			break;
			case 1:
			estadoApp.estApp.idRate=1;
			cargar();
			break;
			}
			
		}
	
}
