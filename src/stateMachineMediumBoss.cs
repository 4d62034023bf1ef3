/*
 * Runs a mid-boss as a set of MonoBehaviour states and keeps only the current one enabled. Each
 * frame it also sets the Animator's suelo flag from whether a downward ray finds ground.
 */
using UnityEngine;

public class stateMachineMediumBoss : MonoBehaviour {
	public MonoBehaviour enemieFollow;
	public MonoBehaviour inicialState;
	public MonoBehaviour ataques;
	public MonoBehaviour Avatido;
	public MonoBehaviour comboSpecial;
	public MonoBehaviour alejar;
	public MonoBehaviour actualState;
	public float comprobadorRadio;
	public LayerMask mascaraSuelo;
	private RaycastHit hit;
	public bool enSuelo;

	[HideInInspector]
	public Animator animator;

	void Start () {
		animator = GetComponent<Animator>();
		activarEstado (inicialState);
	}

	/// <summary>
	/// newState must be non-null; the previous state is switched off first.
	/// </summary>
	public void activarEstado(MonoBehaviour newState){
		if (actualState != null) {
			actualState.enabled = false;
		}
		actualState=newState;
		actualState.enabled=true;
	}

	void Update (){
		enSuelo = detectarSuelo ();
		animator.SetBool ("suelo", enSuelo);
	}

	bool detectarSuelo(){
		return Physics.Raycast (transform.position,
			-transform.up, comprobadorRadio, mascaraSuelo);
	}

}
