/*
 * Makes the button interactable only while Social.localUser is authenticated, and greys its child
 * text otherwise. Update re-checks this every frame. Start asks estadoApp to connect when not
 * authenticated, then to send the score.
 */
using UnityEngine;
using UnityEngine.UI;

public class habilitarBoton : MonoBehaviour 
{
	Button boton;
	Text texto;
	void Awake()
	{
		boton = GetComponent<Button>();
		texto = GetComponentInChildren<Text>();
	}

	void Start()
	{
		if(!Social.localUser.authenticated)
		{
			estadoApp.estApp.conect();
		}

		estadoApp.estApp.enviarScore();
	}

	// Update is called once per frame
	void Update () 
	{
		if(Social.localUser.authenticated)
		{	
			boton.interactable = true;
			texto.color = Color.white;
		}
		else
		{
			boton.interactable = false;
			texto.color = Color.gray;
		}
	}






}
