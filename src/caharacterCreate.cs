/*
 * Spawns the player prefab or activates a boss at positionw each time this object is enabled. The
 * choice comes from the inspector flags and from the selection held in the estadoApp singleton.
 */
using UnityEngine;

public class caharacterCreate : MonoBehaviour {

	public GameObject gokuma;
	public GameObject vegira;
	public GameObject pico;
	public GameObject trun;
	public GameObject c18;
	public GameObject badVegita;
	public GameObject freeza;
	public bool warrior;
	public bool warrior2;
	public bool boss;
	public Vector3 positionw;

	void OnEnable () {

		if (warrior)
			Instantiate (gokuma, positionw, Quaternion.identity);

		if (warrior2) {
			Instantiate (vegira, positionw, Quaternion.identity);
			// Returning here skips the character and boss selection below, so nothing from it is
			// added.
			return;
		}
		if (!boss) {
			if (!tutorial.tuto) {
				// Values outside 0 to 4 match no case, so no character is spawned.
				switch (estadoApp.estApp.idCharacter) {
				case 0:
					Instantiate (gokuma, positionw, Quaternion.identity);	
					break;
				case 1:
					Instantiate (pico, positionw, Quaternion.identity);	
					break;
				case 2:
					Instantiate (vegira, positionw, Quaternion.identity);	
					break;
				case 3:
					Instantiate (c18, positionw, Quaternion.identity);	
					break;
				case 4:
					Instantiate (trun, positionw, Quaternion.identity);	
					break;
				}
			}else{
				Debug.Log ("kukun para tuto");
				Instantiate (gokuma, positionw, Quaternion.identity);	
			}
		} else {
			switch (estadoApp.estApp.mundoSeleccionado) {
			case 0:
				badVegita.transform.position = positionw;
				badVegita.SetActive (true);
				break;
			case 1:
				freeza.transform.position = positionw;
				freeza.SetActive (true);
				// Only for world 1, activarFinalScreen sets the final-screen flag two seconds
				// later.
				Invoke ("activarFinalScreen", 2f);
				break;
			}
		}
	}

	void activarFinalScreen(){
		estadoJuego.estJuego.finalScenne = true;

	}

}
