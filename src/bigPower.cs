/*
 * Runs a boss's charged special attack on a timer. 6–12 s after enabling, atacar makes the boss
 * immune, disables every listed script, and starts the charge sound and ki particles. 8 s later,
 * poder fires the power and posts a camera shake. The "bossNormalidad" notification releases the
 * boss: it clears immunity, re-enables the first script and its current state, and schedules the
 * next attack.
 */
using UnityEngine;

public class bigPower : MonoBehaviour {
	
	///ID del poder
	public int idTipoPoder;
	
	///Capsa de particles del ki
	public EllipsoidParticleEmitter[] ki;
	
	///Animator de bigboss
	private Animator animator;
	
	///Burstki en el poder
	public AudioClip burstKi; 
	
	///sonido de carga 
	public AudioClip powerSound;

	///Fuente
	public AudioSource kiing;
	
	///PPoder
	public GameObject bigPoder;
	
	///scripts
	public MonoBehaviour[] scripts;
	
	///Muerto
	public saludMediumBosses salud;
	
	public string layerToKi="warrior";
	void  Start (){
		
		// Only the second ki emitter gets the sorting layer, so the array needs at least two
		// entries.
		ki[1].GetComponent<Renderer>().sortingLayerName=layerToKi;
		animator=GetComponent<Animator>();
		
		
		NotificationCenter.DefaultCenter().AddObserver(this,"bossNormalidad");
		
	}
	
	void  OnEnable (){
		
		Invoke("atacar",Random.Range(6f,12f));
		
	}
	
	void  bossNormalidad (){
	
		salud.inmune=false;
		scripts[0].enabled=true;
		// Re-enters the current state of the stateMachineMediumBoss on the first script's object.
		scripts[0].GetComponent<stateMachineMediumBoss>().activarEstado(scripts[0].GetComponent<stateMachineMediumBoss>().actualState);
		Invoke("atacar",Random.Range(6f,12f));
	}
	
	void  Update (){
		
		// The B key starts an attack at once, in addition to the timer.
		if(Input.GetKeyDown (KeyCode.B))
		{
			atacar();
		}
	}
	
	///Comenzar Ataque
	void  atacar (){
		
		// A dead boss skips the whole charge, and no poder is scheduled.
		if(!salud.muerto)
		{
		
		salud.inmune=true;
		for(int i=0;i<scripts.Length;++i){
			
			scripts[i].enabled=false;
		}
		
		AudioSource.PlayClipAtPoint(burstKi,transform.position,0.1f);
		kiing.Play();
		
		for(int i=0;i<ki.Length;++i){
			ki[i].emit=true;
		}
		
		animator.SetBool("ki",true);
		
		
		///Esperar un poco para depues bajarlo
		Invoke("poder",8);
		}
	}
	///Lanza el poder
	void poder(){
		
		kiing.Stop();
		// Mode 0 spawns a new copy at the boss position; mode 1 activates an existing object.
		switch(idTipoPoder){
			
			case 0:
			Instantiate(bigPoder,transform.position,Quaternion.identity);
			break;
		
		case 1:
		bigPoder.SetActive(true);
		break;
		}
		
		NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie",2f);
		
		///Sonido
		AudioSource.PlayClipAtPoint(powerSound,transform.position,1f);
		
		for(int i=0;i<ki.Length;++i){
			ki[i].emit=false;
		}
		
		animator.SetBool("ki",false);
		
	}
	
}
