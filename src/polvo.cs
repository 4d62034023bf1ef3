/*
 * Emits dust only while the boss is on the ground, checked every frame. Needs
 * stateMachineBoss.bossMachine to be set before this Awake.
 */
using UnityEngine;

public class polvo : MonoBehaviour {

	stateMachineBoss	stateMachine;
	EllipsoidParticleEmitter	ellip;

	void Awake () {
		stateMachine=stateMachineBoss.bossMachine;
		ellip = GetComponent<EllipsoidParticleEmitter>();
		GetComponent<Renderer>().sortingLayerName="warrior";
	}

	void Update () {
		
		if(stateMachine.enSuelo){
			ellip.emit = true;
		}else{
			ellip.emit = false;
		}
	}

	void OnDisable () {
		ellip.emit = false;
	}

}
