using UnityEngine;

/// <summary>
/// Knocked-down state: the owner lies down while this is enabled and, after min to max seconds on
/// the ground, gets up and goes back to its follow state. A dead owner (muerto) never gets up.
/// </summary>
public class Avatido : MonoBehaviour {
	public bool avatido;
	public bool muerto;
	public float min = 1f;
	public float max = 2f;
	float tiempo;
	float espera;
	Animator animator;
	stateMachine machine;
	stateMachineBoss machineB;
	stateMachineMediumBoss machineM;

	void Awake(){
		animator = GetComponent<Animator>();
		machine = GetComponent<stateMachine>();
		machineB = GetComponent<stateMachineBoss>();
		machineM = GetComponent<stateMachineMediumBoss>();
	}

	void OnEnable(){
		avatido = true;
		animator.SetBool("avatido", true);
		tiempo = 0f;
		espera = Random.Range(min, max);
	}

	bool enSuelo(){
		if (machine) return machine.enSuelo;
		if (machineB) return machineB.enSuelo;
		return machineM && machineM.enSuelo;
	}

	void Update(){
		if (muerto) return;
		// Only time spent on the ground counts; a bounce or the knockback flight starts it again.
		if (!enSuelo()) {
			tiempo = 0f;
			return;
		}
		tiempo += Time.deltaTime;
		if (tiempo >= espera) {
			levantar();
		}
	}

	void levantar(){
		avatido = false;
		animator.SetBool("avatido", false);
		if (machine) {
			machine.activarEstado(machine.enemieFollow != null ? machine.enemieFollow : machine.inicialState);
		} else if (machineB) {
			// A boss that was flying takes off again, as the other boss states do.
			machineB.activarEstado(machineB.volando ? machineB.volar : machineB.enemieFollow);
		} else if (machineM) {
			machineM.activarEstado(machineM.enemieFollow);
		}
	}

	void OnDisable(){
		// Leaving the state some other way also ends the knockdown, unless the owner is dead.
		if (!muerto) {
			avatido = false;
			if (animator.isActiveAndEnabled)
				animator.SetBool("avatido", false);
		}
	}
}
