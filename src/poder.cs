/*
 * Runs a power projectile whose mode Switch picks from nume on each enable. In mode 0 the main
 * blast flies straight or is pushed toward a target, mode 1 only makes a parent emit and face, and
 * mode 2 makes a mini power fly and switch itself off after 3 s. When a main blast touches the
 * enemy power tag the two clash: the blast stops and is pushed back and forth every half second
 * while presses of S or "kameha" count up. After 7 s the press count decides the final push.
 * OnDisable clears velocity, invokes and counters for the next enable.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class poder : MonoBehaviour
{
		/// <summary>
		/// Straight-flight speed used by mode 0 without a target and by mode 2.
		/// </summary>
		public float velocidad = 3.0f;
		/// <summary>
		/// Force factor applied to a direction vector, so the force grows with distance: 10 units
		/// times 0.00001 gives 0.0001.
		/// </summary>
		public float velWithTarget = 0.00001f;
		public int nume;
		public float resta;
		/// <summary>
		/// Set to three times velWithTarget when the target is within 3 units in x; 0 means the
		/// base factor is used.
		/// </summary>
		public float velocidadModificada;
		public AudioClip sonido;
		public bool inversa;
		/// <summary>
		/// 1 makes Update run the homing logic in validarTarget; 0 leaves it idle.
		/// </summary>
		public int idTarget;
		/// <summary>
		/// Presses counted during a clash; reset in mode 0 and in OnDisable.
		/// </summary>
		public int times;
		/// <summary>
		/// Case 0 sets the boss to yaw 180 when it is right of the player and to 0 otherwise; case
		/// 1 does the reverse.
		/// </summary>
		public int idRotacionY;
		public bool kame;
		public bool padre;
		public bool dirigido;
		public bool miniPoder;
		public bool unFollow;
		private Rigidbody rigido;
		/// <summary>
		/// Presses needed to win a clash. A boss blast rolls it and broadcasts it through
		/// recibirTimes.
		/// </summary>
		public int timesToDefeat;

		public poder pod;
		/// <summary>
		/// While set, Update zeroes this object's x velocity each frame, and padreEmit does
		/// nothing.
		/// </summary>
		public poder colision;
		public GameObject papad;
		public GameObject cola;

		public GameObject target;
		public GameObject choqueExplotion;
		public GameObject sueloExplotion;

		private Vector3 direccion;
		public GameObject inicio;
		public GameObject destino;
		public GameObject hijo;

		//boos kame variables
		public bool boss;
		public AudioClip choqueSound;
		public AudioClip choquePoderesSound;
		public AudioClip poderWinSound;
		public AudioClip shoqueSuelo;
		public EllipsoidParticleEmitter choquePo;
		public EllipsoidParticleEmitter emit;
		public Behaviour simulateWorldPartis;
		private SphereCollider sfera;
		/// <summary>
		/// Set by concluir; it stops the impulso and impulso2 loop.
		/// </summary>
		private bool conclusion;
		/// <summary>
		/// True while clashing. It blocks a second clash, enables press counting and keeps destruir
		/// and padreEmit from acting.
		/// </summary>
		private bool colisionP;
		private EllipsoidParticleEmitter[] particulas;
		private BoxCollider caja;
		private Renderer[] renderers;
		public string namepoderEnemigo = "badBigPower";

		// Use this for initialization
		void Awake() {
				rigido = GetComponent<Rigidbody> ();
				caja = GetComponent<BoxCollider> ();
				emit = GetComponent<EllipsoidParticleEmitter> ();
				sfera = GetComponent <SphereCollider> ();
				particulas = GetComponentsInChildren <EllipsoidParticleEmitter> ();
				renderers = GetComponentsInChildren<Renderer> ();
				// Renderers of non-parent powers draw on the "warrior" sorting layer.
				if (!padre) {
						for (int i = 0; i < renderers.Length; i++) {
								renderers [i].sortingLayerName = "warrior";
						}
				}

		}
		void Start ()
		{
				if (cola) {
						cola.GetComponent <Renderer> ().sortingLayerName = "warrior";
				}
				// Both notification names match methods of this class, which handle them.
				NotificationCenter.DefaultCenter ().AddObserver (this, "destroySuperPowers");
				NotificationCenter.DefaultCenter ().AddObserver (this, "recibirTimes");

		}
	 
		void recibirTimes (Notification noti)
		{
		// The cast needs data to hold a boxed int, as the post in OnTriggerEnter sends.
		timesToDefeat = (int)noti.data;
		}

		/// <summary>
		/// Stops colliders, motion and every emitter. It shortens the trail to 0.8 s so it fades,
		/// clears the global clash flag and hides the object after 2 s.
		/// </summary>
		void destroySuperPowers ()
		{
				if (sfera) {
						sfera.enabled = false;
				}

				if (choquePo) {
						choquePo.emit = false;
				}
				if (rigido) {
						rigido.velocity = new Vector3 (rigido.velocity.x * 0, rigido.velocity.y * 0, rigido.velocity.z * 0);
				}
				if (papad) {
						papad.GetComponent <EllipsoidParticleEmitter> ().emit = false;
				}
				if (!padre) {
						for (int i = 0; i < particulas.Length; i++) {
								particulas [i].emit = false;
						}
				}			
				GetComponent <EllipsoidParticleEmitter> ().emit = false;
				if (cola) {
						TrailRenderer rend = cola.GetComponent <TrailRenderer> ();
						if (rend) {
								rend.time = 0.8f;
						}
				}
				if (simulateWorldPartis) {
						simulateWorldPartis.GetComponent<modificarEllipsoid> ().deshabilitarParticulas ();
				}
				Invoke ("destruir2", 2.0f);
				estadoJuego.estJuego.colision = false;
				healthBar.healthB.activarTapBtn (2);
		}
		void destruir2 ()
		{
				gameObject.SetActive (false);
				if (papad) {
						papad.SetActive (false);
				}
		}

		/// <summary>
		/// Resets per-activation state. The tail is re-parented to this object so it follows again
		/// after Descolar detached it.
		/// </summary>
		void OnEnable ()
		{
				conclusion = false;
				if (caja) {
						caja.enabled = true;
				}
				if (hijo) {
						hijo.transform.position = transform.position;
						hijo.SetActive (true);
				}				
				if (cola) {
						cola.SetActive (true);
						var powerEmitter = cola.GetComponent <EllipsoidParticleEmitter> ();
						if (powerEmitter) {
								powerEmitter.emit = true;
						}
						cola.transform.parent = this.transform;
						cola.transform.position = this.transform.position;
				}
				Switch (nume);
		}

		/// <summary>
		/// Invoked 0.1 s after a blast is aimed at the boss, so the boss can react.
		/// </summary>
		void evadir ()
		{
				target.GetComponent <saludBoss> ().desesperationAtack ();
		}

		void Switch (int tipo = 0)
		{
				switch (tipo) {
				case 0:
						emit.emit = true;
						if (sfera) {
								sfera.enabled = true;
						}
					
						if (!boss) {

								if (!miniPoder && !unFollow) {
										if (stateMachineBoss.bossMachine) {												
												target = stateMachineBoss.bossMachine.gameObject;
												if (target) {
														// && binds before ||. The player faces the boss if
														// the boss is to the right with yaw 0, or to the
														// left with any rotation; otherwise the blast loses
														// its target and flies straight.
														if (target.transform.position.x > warrior.Twarrior.transform.position.x && warrior.Twarrior.transform.eulerAngles.y == 0 || target.transform.position.x < warrior.Twarrior.transform.position.x && warrior.Twarrior.transform.rotation.y != 0) {
																Invoke ("evadir", 0.1f);
														} else {
																target = null;
														}
												}
										}
								}
								times = 0;
						} else {
								// The int Random.Range excludes its upper bound, so the roll is 36
								// to 54.
								timesToDefeat = Random.Range (36, 55);

								target = warrior.Twarrior.gameObject;

								switch (idRotacionY) {
								case 0:
										if (stateMachineBoss.bossMachine.transform.position.x > warrior.Twarrior.transform.position.x) {
												stateMachineBoss.bossMachine.transform.eulerAngles = new Vector3 (0, 180, 0);
										} else {
												stateMachineBoss.bossMachine.transform.eulerAngles = new Vector3 (0, 0, 0);
										}
										break;
								case 1:
										if (stateMachineBoss.bossMachine.transform.position.x > warrior.Twarrior.transform.position.x) {
												stateMachineBoss.bossMachine.transform.eulerAngles = new Vector3 (0, 0, 0);
										} else {
												stateMachineBoss.bossMachine.transform.eulerAngles = new Vector3 (0, 180, 0);
										}
										break;									
								}
							

						
								
								for (int i = 0; i < particulas.Length; i++) {
										particulas [i].emit = true;
								}
								
						}
						// validarTarget starts from inicio and pushes toward destino.
						destino = target;
						inicio = gameObject;
						// Without a clash, destruir removes the blast after 3 s, and padreEmit
						// stops the parent's particles after 0.8 s.
						Invoke ("destruir", 3.0f);
						
						Invoke ("padreEmit", 0.8f);
						AudioSource.PlayClipAtPoint (sonido, transform.position, 0.5f);
					
						
						if (!target) {
								idTarget = 0;
								// The straight direction comes from pod's inversa; mode 2 uses
								// this object's own flag.
								if (!pod.inversa) {
										rigido.velocity = new Vector3 (velocidad, rigido.velocity.y, rigido.velocity.z);	
								} else {
										rigido.velocity = new Vector3 (-velocidad, rigido.velocity.y, rigido.velocity.z);		
								}
					
						} else {
								idTarget = 1;
					
								
								
						}
						//El trail renderer es lo que genera el efecto de estela para la parte inferior del Power
						if (cola) {
								TrailRenderer rend = cola.GetComponent <TrailRenderer> ();
								if (rend) {
										rend.time = 3.0f;
								}
						}
					
						if (cola) {
								cola.GetComponent <Renderer> ().sortingLayerName = "warrior";
						}
					

						break;
					
				case 1:
						//el padre del power
						if (padre) {
								// A parent faces yaw 180 when inversa is set and 0 otherwise.
								emit.emit = true;
								if (inversa) {
										transform.eulerAngles = new Vector3 (0, 180.0f, 0);
								} else {
										transform.eulerAngles = new Vector3 (0, 0, 0);
								}
						}
						break;
				case 2:
						//miniPoderes
						emit.emit = true;
						if (!inversa) {
								rigido.velocity = new Vector3 (velocidad, rigido.velocity.y, rigido.velocity.z);	
						} else {
								rigido.velocity = new Vector3 (-velocidad, rigido.velocity.y, rigido.velocity.z);		
						}
						// A mini power shuts itself down after 3 s if nothing hit it first.
						Invoke ("deshabilitarMPoder", 3f);
						break;
				}
	 
		}
		// Update is called once per frame
		void Update ()
		{
				if (colision) {
						rigido.velocity = new Vector3 (rigido.velocity.x * 0, rigido.velocity.y, rigido.velocity.z);
				}
				validarTarget (idTarget);
				if (colisionP) {
						// Only presses made during a clash count toward timesToDefeat.
						if (Input.GetKeyDown (KeyCode.S) || CrossPlatformInputManager.GetButtonDown ("kameha")) {
								times++;
						}
				}
		}
	 
		void validarTarget (int tipoTarget = 0)
		{
				switch (tipoTarget) {
				case 0:
						//default
						break;
					
				case 1:
						//case in choice target
						if (target && colisionP == false) {
								// With the default 0.00001, a target 2 units away triples the
								// factor to 0.00003.
								resta = target.gameObject.transform.position.x - transform.position.x; 
								if (resta > -3 && resta < 3) {
										velocidadModificada = velWithTarget * 3;
								}
						}
						direccion = destino.transform.position - transform.position;
						// dirigido lets the homing force be applied once per flight; OnDisable and
						// the impulso methods reset it.
						if (!dirigido) {
								transform.position = new Vector3 (inicio.transform.position.x, inicio.transform.position.y, inicio.transform.position.z);	
								dirigido = true;
								if (velocidadModificada != 0) {
										GetComponent <Rigidbody> ().AddForce (direccion * velocidadModificada);						
								} else {
										GetComponent <Rigidbody> ().AddForce (direccion * velWithTarget);						
								}
						}

				
						// The blast's x velocity is published to the game state every frame while
						// homing.
						estadoJuego.estJuego.velocidadKame = rigido.velocity.x;
						break;
						
			
				}					
		}

		void genPlotions ()
		{
				GameObject explotion = poolObjectEnemies.poolEnemies.GetXplotions ();	
				if (explotion == null)
						return;
				
				explotion.transform.position = transform.position;
				explotion.transform.rotation = transform.rotation;
				explotion.SetActive (true);
		}

		void OnCollisionEnter (Collision collider)
		{
				// Only kame blasts react to the ground: a shake of 1.0, an explosion and a
				// fade-out.
				if (kame) {
						if (collider.gameObject.tag == "suelo") {
								AudioSource.PlayClipAtPoint (shoqueSuelo, transform.position, 0.5f);
								NotificationCenter.DefaultCenter ().PostNotification (this, "ShakeEnemie", 1.0f);
								genPlotions ();
								destroySuperPowers ();		
			
						}
				}
		}
		void aumentarColaTime ()
		{
				TrailRenderer rend = cola ? cola.GetComponent <TrailRenderer> () : null;

				if (rend) {
		
						rend.time = 17;
				}

		}
		void OnTriggerEnter (Collider collider)
		{
				// A clash starts only for non-mini powers not already clashing and touching the
				// enemy power tag.
				if (!miniPoder && !colisionP && (collider.tag == namepoderEnemigo)) {
						GetComponent <EllipsoidParticleEmitter>().emit  = true;
						estadoJuego.estJuego.colision = true;
						
						if (cola) {
								TrailRenderer rend = cola.GetComponent <TrailRenderer>();
								if (rend) {
										rend.time = 8;
								}
						}
	
						// A player blast spawns the clash explosion, loops the clash sound and
						// shakes at 8.0. A boss blast instead shares its roll, turns on world
						// particles and flags the boss as in a power fight.
						if (!boss) {
								Instantiate (choqueExplotion, transform.position, Quaternion.identity);
								estadoJuego.estJuego.reproducirSonidoLoop (choquePoderesSound);
								colisionP = true;

								if (choquePo) {
										choquePo.emit = true;
								}

								Descolar ();
								aumentarColaTime ();
								AudioSource.PlayClipAtPoint (choqueSound, transform.position, 1f);
								rigido.velocity = new Vector3 (rigido.velocity.x * 0, rigido.velocity.y * 0, rigido.velocity.z * 0);
								warrior.Twarrior.choquePoder ();
								// impulso starts the push loop after 0.5 s; concluir ends it 7 s
								// after contact.
								Invoke ("impulso", 0.5f);
								NotificationCenter.DefaultCenter ().PostNotification (this, "ShakeEnemie", 8.0f);
								Invoke ("concluir", 7.0f);
								
								
						} else {

								NotificationCenter.DefaultCenter ().PostNotification (this, "recibirTimes", timesToDefeat);

								colisionP = true;
								
								if (simulateWorldPartis) {
										simulateWorldPartis.enabled = true;			
								}
								Descolar ();
								aumentarColaTime ();
								stateMachineBoss.bossMachine.luchaPoderes = true;
								rigido.velocity = new Vector3 (rigido.velocity.x * 0, rigido.velocity.y * 0, rigido.velocity.z * 0);
								Invoke ("impulso", 0.5f);	
								Invoke ("concluir", 7.0f);
								healthBar.healthB.activarTapBtn (0);
						}
						//deshabilita el component deshabilitador que se encuentra al final del powers
						deshabilitador des = cola ? cola.GetComponent <deshabilitador> () : null;
						if (des) {
								des.cancelar ();
						}
						if (cola) {
								cola.GetComponent <Renderer> ().sortingLayerName = "Default";
						}

				}


				// Non-kame powers stop on hitting an enemy or the ground.
				if ((collider.tag == "enemigo") || collider.tag == "suelo") {
						if (!kame) {
								deshabilitarMPoder ();
			
						}
				}

				if (miniPoder && collider.tag == "cenemigo") {
						gameObject.SetActive (false);
				}

		}
	

		/// <summary>
		/// Turning off the box collider stops further hits; the object hides 0.5 s later.
		/// </summary>
		void deshabilitarMPoder ()
		{
				caja.enabled = false;
				GetComponent <EllipsoidParticleEmitter> ().emit = false;
				rigido.velocity = new Vector3 (rigido.velocity.x * 0, rigido.velocity.y * 0, rigido.velocity.z * 0);
				Invoke ("destruirMpoder", 0.5f);
		}

		void destruirMpoder ()
		{
				gameObject.SetActive (false);
		}

 
		void impulso ()
		{
	
				rigido.velocity = new Vector3 (rigido.velocity.x * 0, rigido.velocity.y * 0, rigido.velocity.z * 0);
				dirigido = false;
				// The push is along the boss-minus-player vector, here negated: with the boss 10
				// units to the right, the force is -0.0000125 in x. impulso2 pushes the other way,
				// which gives the back-and-forth.
				direccion = stateMachineBoss.bossMachine.transform.position - warrior.Twarrior.transform.position;
				if (!dirigido) {
						dirigido = true;
						GetComponent <Rigidbody> ().AddForce (direccion * -(velWithTarget / 8));	
				}
				Invoke ("impulso2", 0.5f);
		}

		void impulso2 ()
		{
				rigido.velocity = new Vector3 (rigido.velocity.x * 0, rigido.velocity.y * 0, rigido.velocity.z * 0);
				dirigido = false;
				direccion = stateMachineBoss.bossMachine.transform.position - warrior.Twarrior.transform.position;
				if (!dirigido) {
						dirigido = true;
						GetComponent <Rigidbody> ().AddForce (direccion * 
			(velWithTarget / 8));	
				}
				// Until concluir runs, impulso and impulso2 alternate every 0.5 s, about seven
				// cycles over the 7 s.
				if (!conclusion) {
						
						Invoke ("impulso", 0.5f);
				} else {
						//descolar cola
						if (cola) {
								cola.transform.parent = this.transform;
								cola.transform.position = this.transform.position;
						}
						if (!boss) {
								estadoJuego.estJuego.sonidoStop ();
								AudioSource.PlayClipAtPoint (poderWinSound, transform.position, 1.0f);

			 
						} else if (cola) {

								
								cola.GetComponent <TrailRenderer> ().time = 8f;
							
						}
						// Too few presses push the blast back toward the player's side. Reaching
						// the count pushes it toward the boss: 40 presses against 36 wins.
						if (times < timesToDefeat) {
								GetComponent <Rigidbody> ().AddForce (direccion * (-velWithTarget / 
			                2));	
						} else {
								GetComponent <Rigidbody> ().AddForce (direccion * (velWithTarget / 
			                2));	
						}
	  
				}
	 
		}
	
		void concluir ()
		{
				conclusion = true;
				// The tap button is switched to state 2 when the clash ends, as destroySuperPowers
				// also does.
				healthBar.healthB.activarTapBtn (2);
		}

	

		void padreEmit ()
		{
				if (!colisionP && !colision && papad) {
						papad.GetComponent <EllipsoidParticleEmitter> ().emit = false;
				}
		}

		/// <summary>
		/// Detaching leaves the tail where it is while the blast moves on; its particles stop.
		/// </summary>
		void Descolar ()
		{
				if (cola) {
						cola.transform.parent = null;
						TrailRenderer rend = cola.GetComponent <TrailRenderer> ();
						if (rend) {
								rend.time = 3;
						}
						EllipsoidParticleEmitter colaEmitter = cola.GetComponent <EllipsoidParticleEmitter> ();
						if (colaEmitter) {
								colaEmitter.emit = false;
						}
				}
		}

		/// <summary>
		/// Only a blast that never clashed is removed here; the 0.1 s trail vanishes almost at
		/// once.
		/// </summary>
		void destruir ()
		{
				if (!colisionP) {
						Descolar ();
						if (cola) {
								TrailRenderer rend = cola.GetComponent <TrailRenderer> ();
								if (rend) {
										rend.time = 0.1f;
								}
						}
						Invoke ("destruir2", 1);
				}
		}

		Vector3 centerOfChars (Vector3 pod1, Vector3 pod2)
		{
				// Midpoint: (0,0,0) and (4,2,0) give (2,1,0).
				return (pod1 + pod2) * 0.5f;
		}

		void OnDisable ()
		{

				if (rigido) {
						rigido.velocity = new Vector3 (rigido.velocity.x * 0, rigido.velocity.y * 0, rigido.velocity.z * 0);
				}
				if (kame) {
						gameObject.SetActive (false);
				}
				emit.GetComponent <EllipsoidParticleEmitter>().emit = false;
				// CancelInvoke also stops the impulso loop and every pending destroy timer.
				// Resetting the counters and flags lets the next OnEnable start clean.
				CancelInvoke ();
				velocidadModificada = 0;
				times = 0;
				colisionP = false;
				dirigido = false;
		}

}
