/*
 * Moves a flying enemy horizontally to a random x near the camera, then keeps it facing the
 * warrior and, after a short random delay, switches its stateMachine to the attack state. On the
 * first enable, gravity is turned off and the height is set near the camera's. OnDisable resets
 * altura and listo so each reuse repeats the approach.
 */
using UnityEngine;

public class enemieFlying : MonoBehaviour {
	
	///Velocidad del enemigo
	public  float velocidad=0.2f;
	
	///Resta entre el player y el enemigo
	public float resta;
	
	public float resta2;
	
	
	///Rigidbody del enemigo
	public Rigidbody cuerpo;
	
	///Target del enemigo
	public Transform target;
	
	///script directo del stato machine
	private stateMachine machine;
	
	private Animator animator;
	
	private bool listo;
	private saludMalotes salud;
	public bool altura;
	
	

	void Awake(){
		machine=GetComponent<stateMachine>();
		cuerpo=GetComponent<Rigidbody>();
		animator=GetComponent<Animator>();
		transform.position=new Vector3(transform.position.x,Camera.main.transform.position.y+Random.Range(0f,0.5f),transform.position.z);
		salud=GetComponent<saludMalotes>();
	}
	
	void  OnEnable (){
		
		
		if(!altura)
		{
			cuerpo.useGravity=false;
			altura=true;
			transform.position=new Vector3(transform.position.x,Camera.main.transform.position.y+Random.Range(0f,0.4f),transform.position.z);
		}
		
		
		salud.idStrongTaunt=2;
		
		// Target x is the camera x plus up to ±2: with the camera at 10 and a random value of 1.5,
		// resta is 8.5.
		resta=Camera.main.transform.position.x-Random.Range(-2f,2f);
		target=warrior.Twarrior.transform;
		
		
	}
	
	void  Update (){
		
		
		resta2=transform.position.x-warrior.Twarrior.transform.position.x;
		
		if(!listo){
			
			// It stops inside the band from resta-0.2 to resta+0.1, so from 8.3 to 8.6 for resta
			// 8.5. Right of the band it moves left with yaw 0; left of it, it moves right with yaw
			// 180.
			if(transform.position.x>resta+0.1f){	
				animator.SetFloat("walk",1);
			transform.eulerAngles=new Vector3(0,0,0);
			cuerpo.velocity	= new Vector3(-velocidad,cuerpo.velocity.y,cuerpo.velocity.z);
			}
			
			else
				if(transform.position.x<resta-0.2f){
				animator.SetFloat("walk",1);
			transform.eulerAngles=new Vector3(0,180,0);
			cuerpo.velocity	= new Vector3(velocidad,cuerpo.velocity.y,cuerpo.velocity.z);
			
			}
			else{
			listo=true;
			///Se detiene
			
			animator.SetFloat("walk",0);
			
			cuerpo.velocity	=new Vector3(cuerpo.velocity.x*0,cuerpo.velocity.y,cuerpo.velocity.z);
			
			// listo stays true from here on, so this invoke is scheduled only once per enable.
			Invoke("changeState",Random.Range(0.6f,1.5f));
			
			}
			
		}
		
		///Rotacion
		else
			if(resta2>0){
			transform.eulerAngles=new Vector3(0,0,0);
		}
		else
			transform.eulerAngles=new Vector3(0,180,0);
		
		
	}
	
	void changeState(){
		
		
		machine.activarEstado(machine.ataques);
	}
	

	
	void OnDisable(){
		altura=false;
		CancelInvoke();
		listo=false;
	}
	

}
