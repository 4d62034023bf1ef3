/*
 * Acts when its object is enabled, according to idAction. Case 0 disables every listed script,
 * case 1 deactivates the object after tiempo seconds, and case 2 schedules deactivation with no
 * delay and clears the animator's "puntos" flag. Disabling cancels pending invokes, as does
 * cancelar.
 */
using UnityEngine;

public class deshabilitador : MonoBehaviour 
{
	public MonoBehaviour[] scriptToDisabled;
	public float tiempo = 8f;
	public int idAction;//0 deshabilita script, 1 desactiva tiempo 2 Puntos.
	Animator animator;
	
	void Awake()
	{
		animator = this.GetComponent<Animator>();
		
	}
	
	void OnEnable()
	{
		switch (idAction) 
		{
		case 0:
			for(int a = 0; a < scriptToDisabled.Length; a++)
			{
				scriptToDisabled[a].enabled = false;
			}
			break;
		case 1:
			Invoke("deshactivar",tiempo);
			break;
		case 2:
			// Scheduling deactivation through Invoke, rather than calling it here, means it
			// happens after OnEnable finishes rather than inside it.
			Invoke("deshactivar",0);
			animator.SetBool("puntos", false);
			break;
		}
		
	}
	
	void deshactivar()
	{
		gameObject.SetActive(false);
		return;
	}
	
	public void cancelar()
	{
		CancelInvoke();
		return;
	}
	
	void OnDisable()
	{
		CancelInvoke();
		switch (idAction) 
		{
		case 0:
			for(int a = 0; a < scriptToDisabled.Length; a++)
			{
				scriptToDisabled[a].enabled = false;
			}
			break;
		case 1:
			break;
		case 2:
			this.enabled = false;
			break;
			
		}
	}
	
	
}
