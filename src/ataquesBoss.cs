/*
 * Runs one boss attack each time the attack state is enabled, then returns the boss to flying or
 * following. After tiempoReaxion, attack idAtack sets its animator trigger and schedules terminar
 * after that clip's length. terminar waits Min to Max seconds before activar picks the next state.
 */
using UnityEngine;

public class ataquesBoss : MonoBehaviour {
	Animator animator;
	public AnimationClip strongAnimation;
	public AnimationClip basic2Animatios;
	public AnimationClip basic3Animation;
	public float Min;
	public float Max;
	public float tiempoReaxion = 0.1f;
	public int idAtack;
	public int tipoAtack;
	public int idMachine;
	public int[] posibilidades;
	stateMachineBoss machine;
	Avatido avatido;
	public MonoBehaviour scriptComboSpecial;
	saludBoss salud;
	public bool volando;
	void Awake(){
		machine = GetComponent<stateMachineBoss>();
		animator = GetComponent<Animator>();
		avatido = GetComponent<Avatido>();
		salud = GetComponent<saludBoss>();
	}
	void OnEnable(){
		// When the boss is in pain, knocked down or mid super attack, no attack starts and the
		// state just waits the strong clip's length.
		if (!salud.pain && !avatido.enabled && !machine.superAtack.enabled) {
			Invoke ("reaxion", tiempoReaxion);
		}else{
			Invoke ("terminar", strongAnimation.length);
		}
	}
	void reaxion(){
		switchAtack(idAtack);
	}
	public void switchAtack(int id = 0){
		switch (id) {
		case 0:
			animator.SetTrigger ("strong");
			Invoke ("terminar", strongAnimation.length);
			break;
		case 1:
			// Id 1 draws from posibilidades: 0 goes to the combo special, 2 to the retreat, and 1,
			// 3 and 4 to attacks 0, 2 and 3.
			tipoAtack = posibilidades[Random.Range(0,posibilidades.Length)];
			switchAtacando(tipoAtack);
			break;
		case 2:
			animator.SetTrigger("basic2");
			Invoke("terminar",basic2Animatios.length);
			break;
		case 3:
			animator.SetTrigger("basic3");
			Invoke("terminar",basic3Animation.length);
			break;
		}
	}
	void switchAtacando(int ata = 0){
		switch (ata) {
		case 0:
			machine.activarEstado(machine.comboSpecial);
			enabled = false;
			break;
		case 1:
			switchAtack(0);
			break;
		case 2:
			machine.activarEstado(machine.alejar);
			break;
		case 3:
			switchAtack(2);
			break;
		case 4:
			switchAtack(3);
			break;
		}
	}
	void switchMachina(){
	}
	void terminar(){
		animator.SetFloat("walk",0f);
		Invoke("activar",Random.Range(Min,Max));
	}
	void activar(){
		if(stateMachineBoss.bossMachine.volando){
			machine.activarEstado(machine.volar);
		}else{
			machine.activarEstado(machine.enemieFollow);
		}
	}
	void OnDisable(){
		CancelInvoke();
	}
}
