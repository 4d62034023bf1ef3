/*
 * Drives a configurable level hazard. The inspector picks one per-frame behaviour through idAction
 * and one collision reaction through idColision, and the bool flags pick the trigger, enable and
 * disable reactions. Awake stores the spawn position (posx, posy, posz), which shaking, resetting
 * and wall hits return to. Handlers often change idAction to chain modes: a Player collision
 * schedules temblar, which sets mode 1 (shake), which hands over to mode 2 (fall), and mode 2's
 * normalidad callback restores the object and starts blinking. Delays all go through Invoke, and
 * OnDisable cancels every pending one.
 */
using UnityEngine;

public class actionTraps : MonoBehaviour {

	public float shake=0.5f;
	public float tiempoToShake=1f;
	public float shakeAmount=0.7f;
	/// <summary>
	/// Spawn position read in Awake. While shaking only posy and posz are held; afterwards all
	/// three are restored.
	/// </summary>
	private float posx,posy,posz;
	public float decreaseFactor=1f;
	public int idAction;
	public int idColision;
	public float velocidad=0.3f;
	public float valor2=4f;

	/// <summary>
	/// Entered as offsets. asignarLimites adds the start y (or x when horizontal), so topeMax 1 and
	/// topeMin -1 at y 3 become 4 and 2. Modes 6, 8, 9, 14 and 15 then use them as world bounds.
	/// </summary>
	public float topeMax=1f;
	public float topeMin=-1f;
	/// <summary>
	/// Mode 10 uses plus and minus limiteZ directly as world z bounds. Mode 12 uses it as the world
	/// height where the drop stops.
	/// </summary>
	public float limiteZ=1f;
	public int euler;

	public int valor=8;
	public int euler2=180;

	public bool encontrado;

	public bool bigBola;
	public bool rolling;
	public bool rocas;
	public bool desactivable;
	public bool enemigo;
	public bool horizontal;
	public bool ataquer;
	public bool people;

	public bool flyBot;

	public AudioClip sonido;
	public AudioClip shoqueSuelo;
	public GameObject[] obstaculos;

	/// <summary>
	/// Direction of the ping-pong modes: false heads toward topeMax, true toward topeMin.
	/// </summary>
	public bool listo;
	/// <summary>
	/// When set, the bounds stay as entered, and the OnCollisionStay and OnCollisionExit handling
	/// of the Player runs.
	/// </summary>
	public bool auto;

	private Rigidbody cuerpo;

	private  MeshRenderer mesh;

	public bool changeVelocity;
	public bool changeVelocity2;
	/// <summary>
	/// Shared counter: the blink count for activar and desactivar, and the release index for
	/// soltar. A Player hit in idColision 0 resets it to 0.
	/// </summary>
	private int veces;
	public GameObject seguirObj;
	public float eulerY;

	public GameObject hideObject;
	public GameObject activatObject;
	public string sortinlayer="warrior";

	private EllipsoidParticleEmitter alipsoid;
	private TrailRenderer trail;
	private float tiempoTrail;
	public float timeToShot=0.3f;
	private Renderer render;
	private Animator anim;
	private AudioSource audioS;

	void Awake(){
		cuerpo=GetComponent<Rigidbody>();
		posx=transform.position.x;
		posy=transform.position.y;
		posz=transform.position.z;
		audioS=GetComponent<AudioSource>();
		if(!auto){
		asignarLimites();
		}
		trail=GetComponent<TrailRenderer>();
		alipsoid=GetComponentInChildren<EllipsoidParticleEmitter>();
		if(trail){
			tiempoTrail=trail.time;
		}
		render=GetComponent<Renderer>();
		if(render){
			render.sortingLayerName=sortinlayer;
		}
		if(bigBola){
			gameObject.tag="Untagged";
		}
	}
	void asignarLimites(){
		if(!horizontal){
			topeMax=topeMax+transform.position.y;
			topeMin=topeMin+transform.position.y;
		}else{
			topeMax=topeMax+transform.position.x;
			topeMin=topeMin+transform.position.x;
		}
	}
	void OnEnable(){
		if(seguirObj){
			// A follower is detached so its parent no longer moves it, and none of the later setup
			// runs.
			transform.parent=null;
			return;
		}else if(bigBola){
			gameObject.tag="Untagged";
			Debug.Log("funca");
			return;
		}
		if(desactivable){
			// Despawns valor2 seconds after each enable. It also restores the trail length that
			// the previous despawn zeroed.
			Invoke("desactivarObj",valor2);
			trail.time=tiempoTrail;
			alipsoid.emit=true;
			return;
		}
		if(people){
			Invoke("desactivarObj",valor2);
			anim=GetComponent<Animator>();
			// The Animator starts off and is switched on after a random 0.05 to 0.4 s, so copies
			// enabled together do not animate in step.
			anim.enabled=false;
			Invoke("actAnim",Random.Range(0.05f,0.4f));
		}
		if(flyBot){
			Invoke("cambiarAnguloCam",3);
		}

	}
	void cambiarAnguloCam(){
		// Changes only the x of the main camera's camara offset. OnDisable sets it back to 0.
		Camera.main.GetComponent<camara>().offset=new Vector3(0.15f,Camera.main.GetComponent<camara>().offset.y,Camera.main.GetComponent<camara>().offset.z);
	}
	void actAnim(){
		anim.enabled=true;
	}
	void desactivarObj(){
		if(trail || alipsoid){
			// Zeroes the trail and stops emission, then deactivates the object 2 s later instead
			// of at once.
			trail.time=0;
			alipsoid.emit=false;
			Invoke("trueDesactibarObj",2f);
		}else{
			cuerpo.velocity=new Vector3(cuerpo.velocity.x*0,cuerpo.velocity.y*0,cuerpo.velocity.z*0);
			gameObject.SetActive(false);
		}
	}
	void trueDesactibarObj(){
		cuerpo.velocity=new Vector3(cuerpo.velocity.x*0,cuerpo.velocity.y*0,cuerpo.velocity.z*0);
		gameObject.SetActive(false);
	}
	void Update (){
		switch(idAction){
		case 0:break;
		case 1:
			// Each frame x takes a random step of up to shakeAmount while y and z stay pinned to
			// the spawn values. With shake 1.3 from temblar and decreaseFactor 1 this lasts about
			// 1.3 s of game time. It is skipped while Time.timeScale is 0.
			if (shake > 0&& Time.timeScale!=0){
				transform.position += Random.insideUnitSphere * shakeAmount;
				shake -= Time.deltaTime * decreaseFactor;
				transform.position=new Vector3(transform.position.x,posy,posz);
			}
			else{
				shake = 0.0f;
				transform.position=new Vector3(posx,posy,posz);
				// Snaps back to the spawn point and runs mode 2 on the next frame.
				idAction=2;
			}
			break;
		case 2:
			// Lets physics drop the object and disables its box, then idles. normalidad restores
			// everything 3 s later.
			cuerpo.isKinematic=false;
			Invoke("normalidad",3);
			GetComponent<BoxCollider>().enabled=false;
			idAction=0;
			break;
		case 3:
			// Tracks only seguirObj's height and turns 5 degrees about z every frame.
			transform.position=new Vector3(transform.position.x,seguirObj.transform.position.y,transform.position.z);
			transform.eulerAngles=new Vector3(0,eulerY,transform.eulerAngles.z+5);
			break;
		case 4:
			transform.position=seguirObj.transform.position;
			transform.eulerAngles=new Vector3(transform.localEulerAngles.x,eulerY,transform.eulerAngles.z);
			break;
		case 5:
			
			// Rolls the object. Velocity x is set to velocidad, gravity keeps y, and z is forced
			// to 0. The z rotation turns by velocidad degrees per frame, and seguirObj is dragged
			// to this position.
			cuerpo.velocity=new Vector3(velocidad,cuerpo.velocity.y,0);
			transform.eulerAngles=new Vector3(transform.localEulerAngles.x,transform.eulerAngles.y,transform.eulerAngles.z-velocidad);
			seguirObj.transform.position=transform.position;
			break;
		case 6:
			// Ping-pongs by velocidad per frame, not scaled by time, between topeMin and topeMax
			// until encontrado is set. On the frame the top is reached, listo turns true and the
			// second test already moves the object down in that same frame.
			if(!encontrado){
				if(transform.position.y<topeMax && !listo){
					transform.position=new Vector3(transform.position.x,transform.position.y+velocidad,transform.position.z);
				}else{
					listo=true;

				}
				if(transform.position.y>topeMin && listo){
					transform.position=new Vector3(transform.position.x,transform.position.y-velocidad,transform.position.z);
				}else{
					listo=false;
				}
			}
			break;
		case 7:
			cuerpo.velocity=new Vector3(velocidad,cuerpo.velocity.y,0);
			break;
		case 8:
			if(!encontrado){
				if(transform.position.x<topeMax && !listo){
					transform.position=new Vector3(transform.position.x+velocidad,transform.position.y,transform.position.z);
					// Faces euler while heading to topeMax and euler2 on the way back.
					transform.eulerAngles=new Vector3(0,euler,transform.eulerAngles.z);
				}else{
					listo=true;
				}
				if(transform.position.x>topeMin && listo){
					transform.position=new Vector3(transform.position.x-velocidad,transform.position.y,transform.position.z);
					transform.eulerAngles=new Vector3(0,euler2,transform.eulerAngles.z);
				}else{
					listo=false;
				}
			}

			break;
		case 9:
			if(!encontrado){
				if(transform.position.x<topeMax && !listo){
					transform.position=new Vector3(transform.position.x+velocidad,transform.position.y,transform.position.z);
				}else{
					listo=true;
					
				}
				if(transform.position.x>topeMin && listo){
					transform.position=new Vector3(transform.position.x-velocidad,transform.position.y,transform.position.z);
				}else{
					listo=false;
				}
			}
			break;
		case 10:
			if(!encontrado){
				if(transform.position.z<limiteZ && !listo){
					transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z+velocidad);
				}else{
					listo=true;
				}
				if(transform.position.z>-limiteZ && listo){
					transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z-velocidad);
				}else{
					listo=false;
				}
			}
			break;
		case 11:
			cuerpo.velocity=new Vector3(0,cuerpo.velocity.y,velocidad);
			break;
		case 12:
			// Sinks by velocidad per frame until y is at or below limiteZ. It then starts the
			// child emitter and switches to mode valor, which is 8 by default.
			if(transform.position.y>limiteZ){
				transform.position=new Vector3(transform.position.x,transform.position.y-velocidad,transform.position.z);
			}else{
				if(alipsoid){
					alipsoid.emit=true;
				}

				idAction=valor;
			}

			break;
		case 13:
			transform.eulerAngles=new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,transform.eulerAngles.z+velocidad);
			break;
		case 14:
			if(transform.position.x<topeMax && !listo){
				// Time-scaled ping-pong. At each end the speed drops to a third, and
				// velocidadNormal triples it after 3 s at topeMax or 2 s at topeMin. The
				// changeVelocity flags allow one slowdown per end, so velocidad 0.3 turns at 0.1
				// and returns to 0.3.
				transform.position=new Vector3(transform.position.x+velocidad*Time.deltaTime,transform.position.y,transform.position.z);
			}else{
                if (!changeVelocity)
                {
                    changeVelocity = true;
                    velocidad = velocidad / 3;

                Invoke("velocidadNormal", 3);

                }
                changeVelocity2 = false;
			    listo=true;
			}
			if(transform.position.x>topeMin && listo){
				transform.position=new Vector3(transform.position.x-velocidad*Time.deltaTime,transform.position.y,transform.position.z);
			}else{
                if (!changeVelocity2)
                {
                    changeVelocity2 = true;
                    velocidad = velocidad / 3;
                    Invoke("velocidadNormal", 2);
                }
                changeVelocity = false;
			    listo=false;
			}
			break;
		case 15:
			if(!encontrado){
				if(transform.position.y<topeMax && !listo){
					// Also keeps z equal to warrior.Twarrior's z on every step.
					transform.position=new Vector3(transform.position.x,transform.position.y+velocidad*Time.deltaTime,warrior.Twarrior.transform.position.z);
				}else{
					listo=true;
				}
				if(transform.position.y>topeMin && listo){
					transform.position=new Vector3(transform.position.x,transform.position.y-velocidad*Time.deltaTime,warrior.Twarrior.transform.position.z);
				}else{
					listo=false;
				}
			}
			break;
		case 16:
			transform.position=new Vector3(transform.position.x+velocidad*Time.deltaTime,transform.position.y,transform.position.z);
			// Slides along x at velocidad per second while spinning 900 degrees per second about
			// y.
			transform.eulerAngles=new Vector3(transform.eulerAngles.x,transform.eulerAngles.y+900f*Time.deltaTime,transform.eulerAngles.z);
			break;

		}

	}
	void velocidadNormal(){
		// Undoes one divide-by-3 made in mode 14.
		velocidad=velocidad*3f;
	}
	void normalidad(){
		encontrado=false;
		// Returns the object to spawn, kinematic and idle. It clears encontrado so the Player can
		// set the trap off again, then starts blinking.
		transform.position=new Vector3(posx,posy,posz);
		cuerpo.isKinematic=true;
		idAction=0;
		desactivar();
	}
	void activar(){
		gameObject.SetActive(true);
		// desactivar increments veces, so after six off-on cycles 0.15 s apart the object stays
		// on. The BoxCollider that mode 2 disabled is then re-enabled.
		if(veces<6){
			Invoke("desactivar",0.15f);
		}else{
			GetComponent<BoxCollider>().enabled=true;
		}

	}
	void desactivar(){
		veces++;
		gameObject.SetActive(false);
		// This Invoke is scheduled after SetActive(false), so the CancelInvoke in OnDisable does
		// not remove it.
		Invoke("activar",0.15f);
	}
	void OnTriggerEnter(Collider coll){
		if(bigBola && coll.tag=="Player"){
			GetComponent<BoxCollider>().enabled=false;
			cuerpo.isKinematic=false;
		}
		if(rocas && coll.tag=="Player"){
			GetComponent<BoxCollider>().enabled=false;
			// Releases obstaculos[veces], and soltar then releases one more every 0.35 s up to
			// index valor. obstaculos therefore needs valor + 1 entries, which is 9 for the
			// default.
			obstaculos[veces].GetComponent<Rigidbody>().isKinematic=false;
			Invoke("soltar",0.5f);
		}
		if(enemigo && coll.tag=="Player" && !encontrado){
			encontrado=true;
			// Fires from 0.5 s on, and olvidar stops everything at 3 s. With timeToShot 0.3 that
			// is about nine shots, at 0.5, 0.8 and so on up to 2.9 s.
			Invoke("disparar",0.5f);
			Invoke("olvidar",3);
		}

		if(flyBot && coll.tag=="Player" && !encontrado){
			// Turns off every box collider on hideObject and starts firing without setting
			// encontrado. The flyBot check in disparar keeps the shots going until the object is
			// disabled.
			BoxCollider[] hideCOll=hideObject.GetComponents<BoxCollider>();
			for(int i=0;i<hideCOll.Length;i++){
				hideCOll[i].enabled=false;
			}
			Invoke("disparar",0.5f);
			
			Debug.Log("encontrado");
		}
		if(ataquer && coll.tag=="Player" && !encontrado){
			encontrado=true;
			GetComponent<Animator>().SetBool("atacar",true);
			Invoke("finAtack",4);
		}
		if(coll.name=="detector"){
			gameObject.SetActive(false);
		}

	}
	void finAtack(){
		GetComponent<Animator>().SetBool("atacar",false);
		encontrado=false;
	}
	void genBalas(){
		GameObject objPool=poolObjectEnemies.poolEnemies.GetBasicPower();

		if(objPool==null){
			return;
		}
		objPool.transform.position=transform.position;
		objPool.transform.rotation=transform.rotation;
		// Reads the quaternion's y component, not an Euler angle. Any yaw makes it non-zero and
		// marks the bullet inversa.
		if(transform.rotation.y!=0f){
			objPool.GetComponent<basicEnemiePoder>().inversa=true;
		}else{
			objPool.GetComponent<basicEnemiePoder>().inversa=false;
		}


		objPool.SetActive(true);
	}
	void disparar(){
		if(encontrado || flyBot){
			if(isActiveAndEnabled){
				genBalas();
				// Re-arms itself every timeToShot seconds. The chain ends once encontrado and
				// flyBot are both false, or when CancelInvoke runs.
				Invoke("disparar",timeToShot);
			}
		}
	}
	void olvidar(){
		CancelInvoke();
		encontrado=false;
	}
	void soltar(){
		// Index veces was already released by the trigger, so veces is incremented before the next
		// release. It returns to 0 after index valor.
		if(veces<valor){
			veces++;
			obstaculos[veces].GetComponent<Rigidbody>().isKinematic=false;
			Invoke("soltar",0.35f);
		}else{
			veces=0;
		}
	}
	void genHumo(float valorAgregado=0){
		GameObject objPool=poolObject.Current.getSmoke();
		
		if(objPool==null){
			return;
		}
		objPool.transform.position=new Vector3(transform.position.x,transform.position.y+valorAgregado,transform.position.z);
		
		objPool.SetActive(true);
	}
	void OnCollisionEnter(Collision coll){
		switch(idColision){
		case 0:
			// Starts the shake tiempoToShake seconds after the first Player hit. encontrado blocks
			// repeats until normalidad clears it.
			if(!rocas && !bigBola && coll.gameObject.tag=="Player" && !encontrado){
				encontrado=true;
				veces=0;
				Invoke("temblar",tiempoToShake);
			}
			if(bigBola && coll.gameObject.tag=="suelo"){
				// On landing, the ball is retagged demoledor, gets sound, smoke and a shake
				// notification, and switches to rolling mode 5. Only the first landing activates
				// the obstaculos.
				gameObject.tag="demoledor";
				estadoJuego.estJuego.reproducirSonidoNormal(sonido);
				estadoJuego.estJuego.crearHumo(transform,1,-0.6f);
				NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie",1f);
				idAction=5;
				if(!rolling){
					rolling=true;
					for(int i=0;i<obstaculos.Length;i++){
						obstaculos[i].SetActive(true);
					}
				}
			}
			if(bigBola){
				if(coll.gameObject.name=="retroceder" || coll.gameObject.name=="muralla 2"){
					transform.position=new Vector3(posx,transform.position.y,transform.position.z);
				}
			}
			break;
		case 1:
			if(coll.gameObject.tag=="suelo" || coll.gameObject.tag=="Player"){
				audioS.Play();
				genHumo(-0.6f);
				NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie",0.25f);
				// Zeroing the velocity first makes each upward impulse of valor give the same
				// bounce, whatever the fall speed.
				cuerpo.velocity=new Vector3(cuerpo.velocity.x*0,cuerpo.velocity.y*0,cuerpo.velocity.z*0);
				cuerpo.AddForce(new Vector2(0,valor),ForceMode.Impulse);
			}
			break;
		case 2:

			break;
		case 3:
			if(coll.gameObject.tag=="Player"){
				// Parents the Player collider to this object. Only auto objects undo this in
				// OnCollisionExit.
				warrior.Twarrior.velocidadZero();
				warrior.Twarrior.IDTipoMovimiento=2;
				coll.collider.transform.SetParent(transform);
			}
			break;
		case 4:
			if(coll.gameObject.name=="H2"){
				AudioSource.PlayClipAtPoint(shoqueSuelo,transform.position,0.5f);
				NotificationCenter.DefaultCenter().PostNotification(this,"ShakeEnemie",1f);
				genPlotions(transform);
				genPlotions(coll.gameObject.transform);
				// Besides the explosions, moves checkPoint.check to y -2.2 and updates
				// warrior.Twarrior's salud flags and force. It then freezes the obstaculos
				// animators and deactivates both objects.
				checkPoint.check.transform.position=new Vector3(checkPoint.check.transform.position.x,-2.2f,checkPoint.check.transform.position.z);
				warrior.Twarrior.salud.muerto=false;
				warrior.Twarrior.salud.golpeado=true;
				warrior.Twarrior.agregarFuerza2(5f,6);
				warrior.Twarrior.normalizarGoleado();
				for(int i=0;i<obstaculos.Length;i++){
					obstaculos[i].GetComponent<Animator>().enabled=false;
				}
				gameObject.SetActive(false);
				coll.collider.gameObject.SetActive(false);
			}
			break;
		}

	}
	void genPlotions(Transform transfo){
		GameObject objPool=poolObjectEnemies.poolEnemies.GetXplotions();

			if(objPool==null){
				return;
			}



			objPool.transform.position=transfo.position;
		objPool.SetActive(true);
	}
	void OnCollisionStay(Collision col){
		if(auto){
			if(col.gameObject.tag=="Player"){
				warrior.Twarrior.animator.SetBool("suelo",true);
				warrior.Twarrior.ensuelo=true;
			}
			
		}
	}
	void OnCollisionExit(Collision col){
		if(auto){
			if(col.gameObject.tag=="Player"){
				warrior.Twarrior.IDTipoMovimiento=0;
				col.collider.transform.SetParent(null);
			}
		}
	}
	void temblar(){
		shake=1.3f;
		idAction=1;
	}
	void OnDisable(){
		CancelInvoke();
		// Sets warrior.Twarrior.salud.muerto, resets the camera x offset set by cambiarAnguloCam
		// and activates activatObject.
		if(flyBot){
			warrior.Twarrior.salud.muerto=true;
			Camera.main.GetComponent<camara>().offset=new Vector3(0,Camera.main.GetComponent<camara>().offset.y,Camera.main.GetComponent<camara>().offset.z);
			activatObject.SetActive(true);
		}
	}

}
