/*
 * Applies effects for as long as colliders stay inside this trigger. In mode 0 the Player gets
 * particles, a looping sound and periodic damage. In mode 1 warrior.Twarrior is pushed along z by
 * valor3 unless something tagged suelo is inside.
 */
using UnityEngine;


public class colisionContinua : MonoBehaviour {
	public int veces;
	public int idAction;
	private EllipsoidParticleEmitter elip;
	public float valor2=50f;
	public float valor3=-27f;
	public bool obstaculo;
	public AudioClip sonido;
	private int idRepro;

	void Start () {
		elip=GetComponentInChildren<EllipsoidParticleEmitter>();
	}
	void OnTriggerStay(Collider col){

		switch(idAction){
		case 0:
			if(col.tag=="Player"){
				elip.emit=true;
				veces++;
				// idRepro starts the loop only on the first stay. OnTriggerExit resets it and
				// stops the loop.
				switch(idRepro){
				case 0:
					estadoJuego.estJuego.reproducirSonidoLoop(sonido);
					idRepro=1;
					break;
				case 1:break;
				}
				// Counts stay callbacks. Every valor2-th one (the 50th by default) removes 1
				// health and restarts the count.
				if(veces==valor2){
					veces=0;
					warrior.Twarrior.salud.restarSalud(1);
				}
			}
			break;
		case 1:
			if(col.tag=="suelo"){
				obstaculo=true;
			}
			if(col.tag=="Player" && !obstaculo){
				
				warrior.Twarrior.agregarVelocidad(0,0,valor3);
				
			}
			break;
		}
	}
	void OnTriggerExit(Collider col){
		switch(idAction){
		case 0:
			if(col.tag=="Player"){
				elip.emit=false;
				idRepro=0;
				estadoJuego.estJuego.LoopFalse();
			}
			break;
		case 1:
			if(col.tag=="suelo"){
				obstaculo=false;
			}
			break;
		}
	}

}
