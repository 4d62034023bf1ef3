/*
 * Runs one MonoBehaviour state at a time by toggling enabled flags, starting with inicialState.
 * Each frame it feeds a downward ground raycast into the animator's suelo parameter.
 */
using UnityEngine;

public class stateMachine : MonoBehaviour {

	public MonoBehaviour enemieFollow;
	public MonoBehaviour inicialState;
	public MonoBehaviour ataques;
	public MonoBehaviour Avatido;
	public MonoBehaviour comboSpecial;
	public MonoBehaviour alejar;
	public MonoBehaviour actualState;
	public float comprobadorRadio;
	public LayerMask mascaraSuelo;
	RaycastHit hit;
	public bool enSuelo;
	public Animator animator;

	void Start () {
		animator = GetComponent<Animator> ();
		activarEstado (inicialState);
	}


	/// <summary>
	/// The previous state is disabled before the new one is enabled; a null newState throws when
	/// enabled is set.
	/// </summary>
	public void activarEstado(MonoBehaviour newState){
		if (actualState != null) {
			actualState.enabled = false;
		}

		actualState = newState;
		actualState.enabled = true;
	}
	
	void Update () {
		enSuelo = detectarSuelo ();
		animator.SetBool ("suelo",enSuelo);
	}

	bool detectarSuelo(){
		return Physics.Raycast (this.transform.position,-this.transform.up,comprobadorRadio,mascaraSuelo);
	}

}
