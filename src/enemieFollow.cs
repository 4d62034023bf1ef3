using UnityEngine;

/// <summary>
/// Ground enemy that follows the warrior on the navmesh, lines up on z and attacks, limiting how
/// many attack together.
/// </summary>
public class enemieFollow : MonoBehaviour {
	
	/// <summary>
	/// Holds the navmesh path status as text; it is compared with "PathComplete".
	/// </summary>
	public  string path;
	
    public Transform n_warrior;
    private Rigidbody cuerpo;
	////==Componente de navegacion
	private NavMeshAgent navMesh;
	
	private float resta;
	private float velocidadX;
	private float velocidadZ;
	
	///Tope de la resta que aparacera en el eje Z
	public float TopeZ=0.05f;
	
	///Velocidad que aparecera en el eje Z
	public float velocidaZ=  0.6f;
	
	public bool detenido;
	
	public float resta2;
	
	private bool pain;
	
	private Animator animator;
	private Vector3 otroPo;
	private saludMalotes salud;
	private stateMachine machine;
	
	///Vlocidad de navegacion
	[HideInInspector] public float velocityNav;
	
	public int idRotacion;
	
	///Id del tipo de acercamiento
	public int idTipoAcercamiento;
	
	///Parmetros
	
	///Que posicion extra
	public float extraPositionY=1f;
	
	///Tope del enemigo
	public float topeY=0.5f;
	public float topeY2=0.2f;
	
	///Decide si esta cerca
	public bool near;
	
	


	void Awake(){
		
		
		machine=GetComponent<stateMachine>();
		salud=GetComponent<saludMalotes>();
		animator=GetComponent<Animator>();
		navMesh=GetComponent<NavMeshAgent>();
		
		cuerpo=GetComponent<Rigidbody>();
		
		
	}
	
	
	void  Start (){
		
		
		NotificationCenter.DefaultCenter().AddObserver(this,"detenerWalk");
		
		n_warrior=warrior.Twarrior.transform;
		
		//Actualizar topes
		
		topeY=topeY+Random.Range(-0.03f,0.03f);
		// Each stop bound gets its own jitter of up to ±0.03.
		topeY2=topeY2+Random.Range(-0.03f,0.03f);
		
		TopeZ=TopeZ+Random.Range(0f,0.06f);
		
		// A random speed per enemy spreads their movement apart.
		velocityNav=Random.Range(1f,1.6f);
		
	}
	
	///Detiene por un tiempo al enemigo
	void  detenerWalk (){
		
		
		// Enemies that are already attacking (near) are not paused by this broadcast.
		if(machine.enSuelo && isActiveAndEnabled && near==false){
			
			navMesh.speed=0;
			Invoke("actNav",Random.Range(0.5f,2f));
		
		}
	}
	
	void actNav(){
		
		navMesh.speed=velocityNav;
	}
	
	
	void  OnEnable (){
		
		
		// The agent is switched off first so it restarts only when the enemy is grounded and has a
		// path value.
		navMesh.enabled=false;
		
		activarNav();
		
	}
	
	void activarNav(){
		
		
		if(machine.enSuelo && path!=string.Empty){
			
		navMesh.enabled=true;
		}
		
		
	}
	void  seguir (){
		
		
		///Si el enemigo esta en general en el suelo
		
		if(!detenido){
			
			
		if(path=="PathComplete"&&navMesh.enabled==true && machine.enSuelo){
            navMesh.destination=n_warrior.position;
		}
		
		}
		
		
		// Type 1 aims at a point extraPositionY to the warrior's side facing the enemy, so the
		// enemy stops short of him.
		switch(idTipoAcercamiento){
			
		case 0:
			resta=n_warrior.position.x - transform.position.x;
			break;

		case 1:
		float restaX=n_warrior.position.x-transform.position.x;
		
		if(restaX<0)
		{
		resta=n_warrior.position.x+extraPositionY-transform.position.x;
		
		}
		else
		{
		resta=n_warrior.position.x-extraPositionY-transform.position.x;	
		
		}
			
		break;
			
		}
		
		resta2=n_warrior.position.z-transform.position.z;
		
		// Stops moving when hurt or when the x gap is inside the band set by topeY and topeY2.
		if((path=="PathComplete")&&(salud.pain||((resta>-topeY)&&(resta<topeY2)||((resta<topeY)&&(resta>topeY2))))){
			
			navMesh.Stop();
			
			// Lines up on z before attacking; within ±TopeZ counts as lined up.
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
					////comprobar si ha mas enemigos que el maximo de enemigos
				// An enemy that already holds an attacker's place keeps it and is not counted again.
				if(near||estadoJuego.estJuego.nearEnemies<estadoJuego.estJuego.cantidadEnemigosAtack){
					if(!near) estadoJuego.estJuego.contarEnemies();
					near=true;
				}
				else
				{
					NotificationCenter.DefaultCenter().PostNotification(this,"detenerWalk");
				}
				}
				
				machine.activarEstado(machine.ataques);
				// Clears only the z speed once lined up.
				cuerpo.velocity			=new Vector3(cuerpo.velocity.x,cuerpo.velocity.y,cuerpo.velocity.y*0);
				
			}
				
				
				
		}
		
		else 
			if(path=="PathComplete"&&machine.enSuelo)
				
				
		{
			//Notificar que hay un enemigo cerca
			
            navMesh.Resume();
			// Frees the attacker slot when the enemy moves away again.
			if(near==true){
			estadoJuego.estJuego.nearEnemies--;
				near=false;
			}
		}
		
		
		
		velocidadX=navMesh.velocity.x;
		
		velocidadZ=cuerpo.velocity.z;
	
		////Animacion
		
		if((velocidadX!=0 ||velocidadZ!=0) && navMesh.speed!=0 ){
			
		animator.SetFloat("walk",3);
		
		}
		
		else
		{
		
			animator.SetFloat("walk",0);
		
		}
		
		
	
	
	///Rotar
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
		
		
		///Refrescar el path
		
		path=string.Empty+navMesh.pathStatus;
		
		if(machine.enSuelo&&path=="PathComplete"){
            
		seguir();
		}
			else
			{
				///Machine de atacar
				machine.activarEstado(machine.ataques);
			}
		
		
		
	}
	
	void OnDisable(){
		
		
		navMesh.enabled=false;
	
   }
	
	public void repath(){
		
		// Clearing path keeps activarNav from enabling the agent until Update refreshes it.
		path=string.Empty;
		
	}


}
