/*
 * Relays combo hits: mode 0 flags a Player hit on the linked enemieCombo, and mode 1, on touching
 * an enemy, calls the parent warrior's agregarFuerzaX(0) and sets its "asestado" flag.
 */
using UnityEngine;

public class comboCollider : MonoBehaviour {
	
	///Script-de un enemigo que ejecutara combos
	public  enemieCombo accionColision;
	///id de la accion
	public int idAction;
	
	void  OnTriggerEnter ( Collider coll   ){
		
	
		switch(idAction){
			
		case 0:
			
		if(coll.tag=="Player"){
			
			accionColision.golpe1=true;
			accionColision.animator.SetBool("asestado",true);
			
		}
		break;
		
		
		case 1:
		if(coll.tag=="enemigo"){
			
			GetComponentInParent<warrior>().agregarFuerzaX(0f);
			
			GetComponentInParent<Animator>().SetBool("asestado",true);
			
		}
		
		break;
		
		}
	}
}
