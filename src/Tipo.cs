/*
 * Once enabled, rechecks every timeToFrenar seconds until warrior.Twarrior.ensuelo is true, then
 * zeroes the warrior's velocity.
 */
using UnityEngine;

public class Tipo : MonoBehaviour {
	public float timeToFrenar=0.3f;
	void OnEnable(){
		CancelInvoke();
		Invoke("frenar",timeToFrenar);
	}
	void frenar(){
		if (warrior.Twarrior.ensuelo){
			warrior.Twarrior.velocidadZero();	
		}else{
			Invoke("frenar",timeToFrenar);
		}
	}
}
