/*
 * Each time it is enabled, it shows a random face from caras and gives the outline a random colour
 * and transparency. Faces of characters that are still locked are replaced by one of the first
 * three sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class powerCreate : MonoBehaviour {

	public Sprite[] caras;
	public Image imagen;
	public Outline delinear;
	public int idImg;
	public int idImgOld;

	void OnEnable () {
		idImg = Random.Range (0, caras.Length);
		imagen.sprite = caras [idImg];
		changeImg ();
		delinear.effectColor = new Vector4 (Random.Range (0, 1f), Random.Range (0, 1f), Random.Range (0, 1f), Random.Range (0, 1f));
	}

	void verificarname(){
		if(idImg == idImgOld){
			if (idImg == 5) {
				imagen.sprite = caras [idImg-1];
			}
			else{
				imagen.sprite = caras [idImg+1];
			}
		}
	}
	void changeImg(){
		if (imagen.sprite.name == "trunksHead" && !estadoApp.estApp.tronko || imagen.sprite.name == "18_head" && !estadoApp.estApp.numero18lazul) {
			// The integer Random.Range excludes its upper bound, so indices 0 to 2 are used, and
			// caras needs at least three entries.
			imagen.sprite = caras [Random.Range (0, 3)];
		}
	}

	void OnDisable(){
		idImgOld = idImg;
	}
}
