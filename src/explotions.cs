/*
 * Ends an effect object after a delay counted from each enable. The delay is the clip length for
 * idTipoTime 0 or 2, and time seconds for 1. idTipoDestruction 0 destroys the object, while 1 only
 * deactivates it, so a later enable runs the timer again.
 */
using UnityEngine;

public class explotions : MonoBehaviour 
{
	public AnimationClip explotion;
	public int idTipoDestruction;
	public int idTipoTime;
	public float time = 3;
	

	void OnEnable()
	{
		switch (idTipoTime) 
		{
			case 0:
				Invoke("destruir", explotion.length);
				break;
			case 1:
				Invoke("destruir", time);
				break;
			case 2:
				Invoke("destruir", explotion.length);
				break;
		}
	}
	
	void destruir()
	{
		switch (idTipoDestruction) 
		{
			case 0:
				Destroy(this.gameObject);
				break;
			case 1:
				gameObject.SetActive(false);
				break;
		}
	}
}
