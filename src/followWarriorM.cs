/*
 * Chases the warrior with a NavMeshAgent for a medium boss. When close enough on x, it stops the
 * agent and lines up on z, then a weighted table picks either the attack state or the retreat
 * state. It shares the static near-enemy count with other chasers: near marks this enemy as
 * counted, so the count goes up once on entering range and down on leaving. detenerWalk and actNav
 * are empty, so "detenerWalk" notifications change nothing here.
 */
using UnityEngine;

public class followWarriorM : MonoBehaviour {
	
    public Transform n_warrior;
    private Rigidbody cuerpo;
	
	///Componente de navegacion
	private NavMeshAgent navMesh;
	
	private float resta;
	private float velocidadX;
	private float velocidadZ;
	
	///Tope de la resta que aparacera en el eje Z
	public float TopeZ=0.05f;
	
	///Velocidad que aparecera en el eje Z
	public float velocidaZ=  0.6f;
	
	public float resta2;
	
	private bool pain;
	
	private Animator animator;
	private Vector3 otroPo;
	
	///Muerto
	private saludMediumBosses salud;
	
	private stateMachineMediumBoss machine;
	
	////Posicion de rotacion
	public int idRotacion;

	///decide si esta cerca
	public bool near;
	
	///Parmetros
	
	///Tope del enemigo
	public float topeX=0.5f;
	
	///Siguiente tope
	public float topeX2=0.2f;
	
	///Id de alejar probabilidades
	///Alejar probabilidades
	public int[] alejarProbabilidades;
	
	
	
	
	
	void Awake(){
		
		
		machine=GetComponent<stateMachineMediumBoss>();
		salud=GetComponent<saludMediumBosses>();
		animator=GetComponent<Animator>();
		navMesh=GetComponent<NavMeshAgent>();
		
		cuerpo=GetComponent<Rigidbody>();
		
		
	}
	
	void  Start (){
		
		
		// warrior.Twarrior must already exist when Start runs.
		n_warrior=warrior.Twarrior.transform;
	
		NotificationCenter.DefaultCenter().AddObserver(this,"detenerWalk");
		   
		
		
	}
	
	void  detenerWalk (){
		
	}
	
	void actNav(){
		
	}
	
	
	void  OnEnable (){
		
		
		navMesh.enabled=true;
		
	}
	
	
	void  seguir (){
		
		resta=n_warrior.position.x - transform.position.x;
		
		resta2=n_warrior.position.z-transform.position.z;
		
		///Detener el movimiento 
		if(salud.muerto||salud.pain||((resta>-topeX)&&(resta<topeX2)||((resta<topeX)&&(resta>topeX2)))){
			
			navMesh.Stop();
			
			// Inside the stop window, a z gap beyond TopeZ drives a constant velocidaZ toward the
			// warrior; only within ±TopeZ does the boss choose its next state.
			if(resta2>TopeZ){
				
			cuerpo.velocity			=new Vector3(cuerpo.velocity.x,cuerpo.velocity.y,velocidaZ);
			}
			else
				
				if(resta2<-TopeZ){
					
			cuerpo.velocity			=new Vector3(cuerpo.velocity.x,cuerpo.velocity.y,-velocidaZ);
				}
			else
			{
				
				if(machine.ataques!=null){
					
					// Each entry is a case id, so {0,0,1} gives attack two thirds of the time and
					// retreat one third; values other than 0 or 1 change no state.
					switch(alejarProbabilidades[Random.Range(0,alejarProbabilidades.Length)]){
						
						case 0:
					machine.activarEstado(machine.ataques);
					
					// The limit of two near attackers is fixed here. When it is full, a
					// notification is posted, but the attack state has already been activated
					// above.
					if(near||estadoJuego.estJuego.nearEnemies<2){
					if(!near) estadoJuego.estJuego.contarEnemies();
					near=true;
					}
					else
					{
						NotificationCenter.DefaultCenter().PostNotification(this,"detenerWalk");
					}
					
					break;
					
					case 1:
					///Alejarse a otro state
					machine.activarEstado(machine.alejar);
					break;
					}
				}
				// Multiplying y by zero sets the z velocity to zero.
				cuerpo.velocity			=new Vector3(cuerpo.velocity.x,cuerpo.velocity.y,cuerpo.velocity.y*0);
				
			}
				
				
				
		}
		
		else 
			
		{
			//Notificar que hay un enemigo cerca
			if(machine.enSuelo){
            // Out of the window and grounded, the agent resumes and frees its near slot; while
            // airborne, near is kept.
            navMesh.Resume();
			if(near==true){
			estadoJuego.estJuego.nearEnemies--;
				near=false;
			}
			}
		}
		
		
		// The destination is refreshed every frame while the agent is enabled and grounded, even
		// while it is stopped.
		if(navMesh.enabled && machine.enSuelo){
        navMesh.destination=n_warrior.position;}
		
		velocidadX=navMesh.velocity.x;
		
		velocidadZ=cuerpo.velocity.z;
	
		////Animacion
		
		if(velocidadX!=0 ||velocidadZ!=0 )
		{
		
		animator.SetFloat("walk",3);
		}
		
		else
		{
		
			animator.SetFloat("walk",0);
		
		}
			
		// Mode 0 turns to yaw 180 when the warrior is on the left; mode 1 does the opposite.
		suitRotation(idRotacion);
		
	}
	
	
	///Rota la posicion del enemigo
	public void suitRotation(int rotation){
		
	    switch(rotation){
			
		case 0:
		if(resta<0){
		transform.eulerAngles=new Vector3(transform.eulerAngles.x,180,transform.eulerAngles.z);
		}
		else{
		transform.eulerAngles=new Vector3(transform.eulerAngles.x,0,transform.eulerAngles.z);
		}
		
		break;
		
		case 1:
		
		if(resta<0){
		transform.eulerAngles=new Vector3(transform.eulerAngles.x,0,transform.eulerAngles.z);
		}
		else{
		transform.eulerAngles=new Vector3(transform.eulerAngles.x,180,transform.eulerAngles.z);
		}
		
		break;
			
		
	}
	
	}
	
	
	void  Update (){
	
			seguir();
		
		
		
	}
	
	void OnDisable(){
		
		
		navMesh.enabled=false;
		animator.SetFloat("walk",0);
   }
	
	
}
