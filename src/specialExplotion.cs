/*
 * Plays a timed explosion: enabling turns on the collider and the emission of every specialObject,
 * and emission stops after tiempo seconds. A second later bossNormalidad is posted, and the object
 * is destroyed for type 0 or deactivated for reuse for type 1.
 */
using UnityEngine;

public class specialExplotion : MonoBehaviour {
	public float tiempo=0.5f;
	public GameObject[] specialObject;
	
	public string nombreLayer;
	public int NumberSpeObj;
	public int idTipoExplotion;
	private BoxCollider box;
	public GameObject padre;
	public float vel;
	public float vel2;
	public float vel3;
	void Awake(){
		box=GetComponent<BoxCollider>();
		
	}
	void Start(){
		// Only the specialObject at NumberSpeObj is moved to the nombreLayer sorting layer.
		if(nombreLayer!=string.Empty){
			specialObject[NumberSpeObj].GetComponent<Renderer>().sortingLayerName=nombreLayer;
		}
	}
	void OnEnable(){
		box.enabled=true;
		switch(idTipoExplotion){
		case 0:
			break;
		case 1:
			// Any y rotation of the parent sends the child emitter toward +x with vel, vel2 and
			// vel3; no rotation sends it toward -x, so vel 3 gives worldVelocity 3 or -3.
			if(padre.transform.rotation.y!=0){
				GetComponentInChildren<EllipsoidParticleEmitter>().worldVelocity=new Vector3(vel,0,0);
				GetComponentInChildren<EllipsoidParticleEmitter>().localVelocity=new Vector3(vel2,0,0);
			GetComponentInChildren<EllipsoidParticleEmitter>().rndVelocity=new Vector3(vel3,0,0);
			}else{
				GetComponentInChildren<EllipsoidParticleEmitter>().worldVelocity=new Vector3(-vel,0,0);
				GetComponentInChildren<EllipsoidParticleEmitter>().localVelocity=new Vector3(-vel2,0,0);
			GetComponentInChildren<EllipsoidParticleEmitter>().rndVelocity=new Vector3(-vel3,0,0);
			}
		break;
		}
		if(specialObject.Length>0){
			for (int i=0;i<specialObject.Length;i++){
				specialObject[i].GetComponent<EllipsoidParticleEmitter>().emit=true;
			}
		}
		Invoke("destruir",tiempo);
	}
	void destruir(){
		if(specialObject.Length>0){
			for (int i=0;i<specialObject.Length;i++){
				specialObject[i].GetComponent<EllipsoidParticleEmitter>().emit=false;
			}		
		}
		Invoke("destruirFinal",1);
	}
	void destruirFinal(){
		NotificationCenter.DefaultCenter().PostNotification(this,"bossNormalidad");
		// Other types post the notification but leave the object active with its collider on.
		switch(idTipoExplotion){
		case 0:
			box.enabled=false;
			Destroy(gameObject);
			break;
		case 1:
			box.enabled=false;
			gameObject.SetActive(false);
			break;
		}
	}
}
