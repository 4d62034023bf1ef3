/*
 * Whenever the object is enabled, fires a warrior attack chosen by idAccion, using the Animator
 * and warrior components cached in Awake.
 */
using UnityEngine;

public class warriorSuperPower : MonoBehaviour {
	public GameObject power;
	public GameObject power2;
	public int idAccion;
	public bool bigPower;
	private Animator animator;
	private warrior cuepo;

		void Awake () {
		animator=GetComponent<Animator>();
		cuepo = GetComponent<warrior>();
		}
		void OnEnable()
	{

			// Case 0 first zeroes the X force and clears asestado, and any idAccion other than 0
			// or 1 does nothing.
			switch(idAccion)
			{
		case 0:

			cuepo.agregarFuerzaX (0f);
			
			animator.SetBool("asestado", false);
			
			cuepo.lanzarKameha();
			break;
		case 1:
			if(!bigPower)
			{
				cuepo.lanzarKameha();
			}else{
				
				cuepo.lanzarKameha2();
				
			}
			break;
			}


		
	}

}
