/*
 * Sets a Text component's string from the saved language. The English text is taken from the
 * authored text, and the Spanish text comes from the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class idioma : MonoBehaviour {


	public string spanish, english;

	public Text texto;
	public GameObject objeto;

	public int size;

	public bool cambiarSize;

	void Start () {

		texto = GetComponent<Text>();
		// Captures the authored text before anything changes it.
		english= texto.text;

		if(cambiarSize==true && estadoApp.estApp.idioma == 1){
			texto.fontSize=size;
		}

		// In Spanish, an optional substitute object replaces the text.
		if(objeto && estadoApp.estApp.idioma == 1){
			texto.enabled=false;
			objeto.SetActive(true);
		}

		// Any other language value leaves the text unchanged.
		switch(estadoApp.estApp.idioma){
				case 0:
					texto.text=english;
					break;

				case 1:
					texto.text=spanish;
					break;

		}
	}
		
	
	}
