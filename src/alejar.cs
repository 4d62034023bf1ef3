using UnityEngine;

/// <summary>
/// Medium boss backs away from the warrior for tiempoTermino seconds, then picks its next state.
/// </summary>
public class alejar : MonoBehaviour {
	
	///Distancia que tendra que alejarse un enemigo
	///en relacion al warrior
	public float distancia;
	public float tiempoTermino=1.5f;
	
	public float velocida=0.5f;
	
	///decide si esta cerca del warrior, o a cumplido su objetivo
	private bool detener;
	
	///Control
	public int[] probabilidadesAlejar;
	
	//Script de mediun boss
	private stateMachineMediumBoss machine;
	
	///Animator componente
	private Animator animator;
	
	///Animaciones de los ataques grandes
	public AnimationClip[] bigAttacks;
	
	///Enemigo medium
	private saludMediumBosses salud;
	
	///Rigibobdy
	private Rigidbody cuerpo;
	
	void Awake(){
		
		cuerpo=GetComponent<Rigidbody>();
		machine=GetComponent<stateMachineMediumBoss>();
		animator=GetComponent<Animator>();
		salud=GetComponent<saludMediumBosses>();
	}
	
	///Activar script
	void activarAlejar(){
		
		// Drops any queued terminar or attack calls so a restart does not end early.
		CancelInvoke();
		
		detener=false;
		
		// The sign records which side the warrior is on; the boss moves the other way.
		distancia=warrior.Twarrior.transform.position.x -transform.position.x;
		
		Invoke("terminar",tiempoTermino);
		///Cuando termine cambia el state
		
	}
	
	void OnEnable(){
		
		activarAlejar();
	}
	
	void Update (){
		
		// Backing off pauses while the boss is dead, hurt or stopped.
		if(!salud.muerto&&!detener&&!salud.pain){
		if(distancia<0){
			cuerpo.velocity=new Vector3(velocida,cuerpo.velocity.y,cuerpo.velocity.z);
			
			machine.animator.SetFloat("backWalk",1);
			
		}
		else
		{
			cuerpo.velocity=new Vector3(-velocida,cuerpo.velocity.y,cuerpo.velocity.z);
			machine.animator.SetFloat("backWalk",1);
		}
		
		
		}else
		{
			machine.animator.SetFloat("backWalk",0);
		}
		
	}
	
	///Otro state del enemigomedium
	void terminar(){
		
		machine.animator.SetFloat("backWalk",0);
		
		detener=true;
		
		Invoke("OtherState",Random.Range(0f,1.5f));
		
	
		
	}
	
	void OtherState(){
		
		// probabilidadesAlejar entries must be 0 to 3; repeating a value makes that choice more
		// likely. An empty array throws.
		switch(probabilidadesAlejar[Random.Range(0,probabilidadesAlejar.Length)]){
			
			case 0:
			
			///Activar Script de enemiefollow
			machine.activarEstado(machine.enemieFollow);
			break;
			
			case 1:
			///Alejar de nuevo
			activarAlejar();
			break;
			
			case 2:
			///Lanza mienrtas corre
			detener=true;
			CancelInvoke();
			machine.animator.SetFloat("backWalk",0);
			
			detener=true;
			Invoke("bigAtack",Random.Range(0f,5f));
			break;
			
			case 3:
			///Lanza mienrtas corre
			detener=true;
			CancelInvoke();
			machine.animator.SetFloat("backWalk",0);
			
			detener=true;
			Invoke("bigAtack2",Random.Range(0f,5f));
			break;
			
		}
	}
	
	void bigAtack(){
		
		CancelInvoke();
		
		animator.SetTrigger("lanza");
		
		// The trigger clip's length keeps the boss in this state until the throw finishes.
		Invoke("finishBigAttack",bigAttacks[0].length);
		
	}
	
	void bigAtack2(){
		
		CancelInvoke();
		
		animator.SetTrigger("poder");
		
		Invoke("finishBigAttack",3);
	}

	void finishBigAttack(){
		
		// Switching off runs OnDisable, which hands the boss back to enemieFollow.
		enabled=false;
	}
	///Termina el state
	
	void OnDisable(){
		
		CancelInvoke();
		machine.animator.SetFloat("backWalk",0);
		
		// Every way out of this state, finishBigAttack included, returns to following.
		machine.activarEstado(machine.enemieFollow);
		
		
	}
}
