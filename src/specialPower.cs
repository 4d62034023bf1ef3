/*
 * Moves one special-attack projectile. On enable it rises with random sideways and depth drift
 * toward a random height above the camera and hovers there; an activarSpecialAtack notification
 * makes it fall straight down after 0.5 to 1.3 seconds. Touching a suelo trigger stops it, plays
 * the sound, shakes enemies and shows the explosion. The object turns off one second later, or
 * nine seconds after enabling if it never lands.
 */
using UnityEngine;

public class specialPower : MonoBehaviour {
	public float velocidad=0.1f;
	public float velocidadx=0.2f;
	public float velocidadz;
	public GameObject explotion;
	public AudioClip explotionSound;
	EllipsoidParticleEmitter alip;
	private int idAction;
	private int layer;
	private bool atack;
	private float topeY,topeZ;
	Rigidbody cuerpo;
	public float rangoX=9f;
	Renderer render;
	
	void Awake(){
		cuerpo=GetComponent<Rigidbody>();
		alip=GetComponent<EllipsoidParticleEmitter>();
		NotificationCenter.DefaultCenter().AddObserver(this,"activarSpecialAtack");
		render=GetComponent<Renderer>();
		render.sortingLayerName="warrior";
		// The stored layer is restored only once it hovers, so it rises on layer 0.
		layer=gameObject.layer;
		gameObject.layer=0;
	}
	void OnEnable(){
		if(alip){
		alip.emit=true;
		}
		Invoke("desactivar",9);
		topeY=Camera.main.transform.position.y+Random.Range(0.5f,1f);
		// Targets lie 0.5 to 1 above the camera and within 1 of it on z; x drift is within
		// ±rangoX.
		topeZ=Camera.main.transform.position.z-Random.Range(-1f,1f);
		velocidadx=Random.Range(-rangoX,rangoX);
		velocidadz=Random.Range(-5f,5f);
	}
	void activarSpecialAtack(){
		Invoke("atackGo",Random.Range(0.5f,1.3f));
	}
	void atackGo(){
		atack=true;
	}
	void Update(){
		switch(idAction){
		case 0:
			if(!atack){
			// Keeps rising until both the height and depth targets are reached, then stops and
			// hovers; below the target depth it drifts toward it.
			if(transform.position.y<topeY|| transform.position.z<topeZ){
				cuerpo.velocity=new Vector3(velocidadx,velocidad,transform.position.z<topeZ?Mathf.Abs(velocidadz):velocidadz);
			}else{
				cuerpo.velocity=new Vector3(cuerpo.velocity.x*0,cuerpo.velocity.x*0,cuerpo.velocity.x*0);
				gameObject.layer=layer;
			}
			}else{
				cuerpo.velocity=new Vector3(0,-velocidad,0);
			}
			break;
		// After landing, velocity is no longer set here.
		case 1:
			break;
		}
	}
	void OnTriggerEnter(Collider col){
		if(col.tag=="suelo"){
			idAction=1;
			AudioSource.PlayClipAtPoint(explotionSound,transform.position,0.05f);
			cuerpo.velocity=new Vector3(cuerpo.velocity.x*0,cuerpo.velocity.x*0,cuerpo.velocity.x*0);
					NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie",0.1f);
				if(alip){
			alip.emit=false;}
			explotion.SetActive(true);
				Invoke("desactivar",1);
		}
	}
	void desactivar(){
		explotion.SetActive(false);
		gameObject.SetActive(false);
	}
	/// <summary>
	/// Resets the attack state and layer so a pooled reuse starts rising again.
	/// </summary>
	void OnDisable(){
		CancelInvoke();
		atack=false;
		idAction=0;
		gameObject.layer=0;
	}
}
