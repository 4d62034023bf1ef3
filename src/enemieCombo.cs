using UnityEngine;

/// <summary>
/// Plays a combo and then hands control back to the chosen state machine.
/// </summary>
public class enemieCombo : MonoBehaviour {
	
	 ///Tiempo cuando desactivar el primer combo y cambiar
	public  float Min = 0.5f; 
	 ///Tiempo para activar el proximo valor
	public float Max = 1.3f;
	
	///tiempo que vuelve a ser ataques normales
	public float timeFinCombo = 3;
	
	///Es verdadero si se quiere que ejecute un combo de golpes
	public bool golpe1;
	
	///Animacion del combo de golpes
	public AnimationClip golpe1Clip;
	///script directo de state maschine
	[HideInInspector] private stateMachine machine;
	private stateMachineMediumBoss machineM;
	private stateMachineBoss machineB;
	
	private Avatido avatido;
	
	///Parametro que activ al combo especial del animator
	public string parametroAnimator = "asestado";
	
	///Animator del enemigo
	public Animator animator;
	
	public int idMachine;
	void Awake(){
		
		machine=GetComponent<stateMachine>();
		machineM=GetComponent<stateMachineMediumBoss>();
		machineB=GetComponent<stateMachineBoss>();
		animator=GetComponent<Animator>();
		avatido=GetComponent<Avatido>();
		
	}

	void OnEnable(){
		
		// When the enemy is knocked down (avatido), no combo starts and nothing is queued.
		if(!avatido.avatido)
		{
		animator.SetBool(parametroAnimator,false);
		animator.SetTrigger("basic");
		// Waits for the combo clip to finish before deciding what comes next.
		Invoke("normalidad",golpe1Clip.length);
		
		}
		
	}
	
	///Normal, habilita el super golpe final o se desactiva
	void normalidad(){
		
		
		
		// Without a landed hit the machine resumes after Min to Max seconds, 0.5 to 1.3 by
		// default; after a hit it waits timeFinCombo.
		if(golpe1!=true){
		animator.SetFloat("walk",0);
			
		Invoke("activarMachine",Random.Range(Min,Max));}
		else
		{
			animator.SetFloat("walk",0);
			Invoke("activarMachine",timeFinCombo);
			
		}
		
		
	}
	
	void activarMachine(){
		
		// idMachine picks the component: 0 stateMachine, 1 stateMachineMediumBoss, 2
		// stateMachineBoss. Only that one needs to exist.
		switch(idMachine){
			
			case 0:
			machine.activarEstado(machine.inicialState);
			break;
			
			case 1:
			
			machineM.activarEstado(machineM.inicialState);
			break;
			
			case 2:
			// Goes back to flying if the boss was flying, otherwise to its initial state.
			if(stateMachineBoss.bossMachine.volando){
				machineB.activarEstado(machineB.volar);
			}
			else
			{
			machineB.activarEstado(machineB.inicialState);
			}
			break;
			
			
		}
		
		
	}
	
	void OnDisable(){
		
		CancelInvoke();
	}
	
}
