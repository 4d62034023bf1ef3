/*
 * Greys out the listed images and texts while the object is disabled, and turns them white while
 * it is enabled. If no images are assigned, every Image in the children is collected.
 */
using UnityEngine;
using UnityEngine.UI;

public class desactivarImgsBotones : MonoBehaviour 
{
	public Image[] imagenes;
	public Text[] texto;


	void Awake()
	{
		if(imagenes.Length < 1)
		{
			imagenes = GetComponentsInChildren<Image>();
		}

		// Greying here is undone at once by OnEnable, which follows Awake on an active object.
		desactivarColores();
	}

	void desactivarColores()
	{
		for(int a = 0; a < imagenes.Length; a++)
		{
			imagenes[a].color = Color.gray;
		}
		if(texto.Length != 0)
		{
			for(int b = 0; b < texto.Length; b++)
			{
				texto[b].color = Color.gray;
			}
		}
	}

	void OnEnable()
	{

		for(int a = 0; a < imagenes.Length; a++)
		{
			imagenes[a].color = Color.white;
		}

		if(texto.Length != 0)
		{
			for(int b = 0; b < texto.Length; b++)
			{
				texto[b].color = Color.white;
			}
		}
	}

	void OnDisable()
	{
		desactivarColores();
	}
}
