/*
 * Implements a destructible scenery object. Hits lower salud through saludr. Once salud drops
 * below 1, idTipo 0 sinks the object under a dust emitter and deactivates it after timed Invokes,
 * while idTipo 1 detaches the cuerpos pieces, flings them with random impulses and later hides
 * them. idDetector picks which triggers count: damage tags, a player-started collapse, or tutorial
 * hits counted toward three. Update pins the object to its start x and z, shaking it while shake
 * is positive, or lowers it each frame when nume is 1.
 */
using UnityEngine;


public class danhoCosas : MonoBehaviour 
{
	/// <summary>
	/// shake is a countdown of jitter time. Hits set it to 0.05, and Update subtracts deltaTime
	/// times decreaseFactor until it reaches 0.
	/// </summary>
	public float shake = 0.5f;
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;
	float posx;
	float posy;
	float posz;
	public float salud = 15f;
	public float danho = 1f;
	public GameObject Polvo;
	public GameObject hideObject;
	public GameObject hide2;
	public GameObject[] cuerpos;
	[HideInInspector]
	public int nume;
	public float velocidadFall = 0.1f;
	public float desactive = 6;
	public int idTipo; // 0 no cae 1 cae.
	public int idDetector;
	public int idDestroyKame;// 0 destruye kamehame 1 destruye superpowers 2 hace otras cosas
	public AudioClip sonido;
	public AudioClip sonidoHit;
	AudioSource audiosource;
	/// <summary>
	/// stopDanho blocks further damage and repeat triggers once breaking or a collapse has started.
	/// </summary>
	bool stopDanho;
	EllipsoidParticleEmitter ellip;


	// Use this for initialization
	void Start () 
	{
		posx = transform.position.x;
		posy = transform.position.y;
		posz = transform.position.z;

		audiosource = GetComponent<AudioSource>();

		if(Polvo)
		{
			ellip = Polvo.GetComponent<EllipsoidParticleEmitter>();
		}

	}

	void OnCollisionEnter(Collision coll)
	{
		if(coll.gameObject.tag == "kame")
		{
			// A "kame" collision removes 5000, far beyond the default salud of 15, so one hit
			// breaks the object.
			saludr(5000f);
			switch(idDestroyKame) 
			{
			case 0:
				break;
			case 1:
				NotificationCenter.DefaultCenter().PostNotification(this, "destroySuperPowers" );
				break;
			case 2:
				// Marks the tutorial's kame step as done and hides its panel and the fake wall.
				tutorial.tuto.idkameActivated = 1;
				tutorial.tuto.panel.SetActive(false);
				tutorial.tuto.murallaFalsa.SetActive(false);
				break;
			}
		}
	}


	void OnTriggerEnter(Collider other)
    {
		switch (idDetector) 
		{
		case 0:
			if(!stopDanho && other.tag == "kames")
			{
				// Trigger hits tagged "kames" remove 50.
				saludr(50);
				switch(idDestroyKame) 
				{
				case 0:
					break;

				case 1:
					NotificationCenter.DefaultCenter().PostNotification(this, "destroySuperPowers" );
					break;
				}
			}

			if(!stopDanho)
			{
				// Ordinary hits remove danho each. At the defaults, 15 hits take salud from 15 to
				// 0.
				if(other.tag == "poder" || other.tag == "combo" || other.tag == "comboStrong")
				{
					shake = 0.05f;
					saludr(danho);
				}
			}

			break;
		case 1:
			if(!stopDanho && other.tag == "Player")
			{
				stopDanho = true;
				// The collapse starts 3 seconds after the player enters. Setting stopDanho first
				// stops a second entry from scheduling it again.
				Invoke("destruction",3);
			}
			break;
		case 2:
			if(!stopDanho && other.tag == "poder")
			{
				shake = 0.05f;
				saludr(danho);
				tutorial.tuto.poderesConectados += 1;

				// On the third tutorial hit, Ki is drained and the counter is pushed to 4, so this
				// block cannot run a second time.
				if(tutorial.tuto.poderesConectados == 3)
				{
					healthBar.healthB.vaciarKi(healthBar.healthB.KiSum);
					healthBar.healthB.KiSum = 0;
					warrior.Twarrior.kiAcumulacion = 0;
					tutorial.tuto.poderesConectados +=1;
					tutorial.tuto.activarLastpanel();
					tutorial.tuto.kameActivated = false;
				}
			}
		break;

		}
    }

	/// <summary>
	/// Runs the same break-apart as saludr's idTipo 1, but without scheduling deshabilitar
	/// afterwards.
	/// </summary>
	void destruction()
	{

		for(int a = 0; a < cuerpos.Length; a++)
		{
			estadoJuego.estJuego.reproducirSonidoNormal(sonido);
			estadoJuego.estJuego.crearHumo(transform, 1, -0.3f);
			GetComponent<BoxCollider>().isTrigger = true;
			stopDanho = true;
			NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 1f );
			cuerpos[a].transform.parent = null;
			cuerpos[a].GetComponent<Rigidbody>().isKinematic = false;
			cuerpos[a].GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-4f, 1f), Random.Range(-1f, 9f), Random.Range(-2f, 1f)), ForceMode.Impulse);
			
			enabled = false;
		}

		if(hideObject)
		{
			hideObject.SetActive(false);
		}

	}

	/// <summary>
	/// Stops the dust emission, then destruir deactivates the dust and this object two seconds
	/// later and shows the health bar's arrow.
	/// </summary>
	void desactivar()
	{
		ellip.emit = false;
		Invoke("destruir",2f);
		return;
	}

	void destruir()
	{
		NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 0.1f );
		Polvo.SetActive(false);
		gameObject.SetActive(false);
		healthBar.healthB.goArrow.SetActive(true);
		if(hideObject)
		{
			hideObject.SetActive(false);
		}
		return;
	}

	void saludr(float salu = 0)
	{
		salud -= salu;
		if(sonidoHit)
		{
			estadoJuego.estJuego.reproducirSonidoNormal(sonidoHit);
		}
		// The threshold is below 1, so a salud of 0.5 already counts as destroyed.
		if(salud < 1)
		{
			switch(idTipo)
			{
			case 0:
				nume = 1;
				ellip.emit = true;
				stopDanho = true;
				NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 13f );
			
				// The object sinks for desactive seconds before the dust is shut down.
				Invoke("desactivar", desactive);
				if(audiosource)
				{
					audiosource.Play();
				}
				break;
			case 1:
				if(hide2)
				{
					hide2.SetActive(false);
				}
				
				for(int a = 0; a < cuerpos.Length; a++)
				{
					estadoJuego.estJuego.reproducirSonidoNormal(sonido);
					estadoJuego.estJuego.crearHumo(transform, 1, -0.3f);
					GetComponent<BoxCollider>().isTrigger = true;
					stopDanho = true;
					NotificationCenter.DefaultCenter().PostNotification(this, "ShakeEnemie", 1f );
					cuerpos[a].transform.parent = null;
					cuerpos[a].GetComponent<Rigidbody>().isKinematic = false;
					cuerpos[a].GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-4f, 1f), Random.Range(-1f, 9f), Random.Range(-2f, 1f)), ForceMode.Impulse);

					enabled = false;
				}
				// Five seconds later the pieces become triggers, and three seconds after that they
				// and this object are deactivated.
				Invoke("deshabilitar", 5);
			break;
			}
		}
	}

	void deshabilitar()
	{

		Invoke("deshabilitarCuerpos", 3f);
		for(int a = 0; a < cuerpos.Length; a++)
		{
			cuerpos[a].GetComponent<BoxCollider>().isTrigger = true;
		}
	}

	void deshabilitarCuerpos()
	{
		for(int a = 0; a < cuerpos.Length; a++)
		{
			cuerpos[a].SetActive(false);
		}
		gameObject.SetActive(false);
		return;
	}

	// Update is called once per frame
	void Update () 
	{

		switch(nume)
		{
		case 0:
			// x and z are restored every frame, so shake jitter never drifts the object away from
			// its start.
			transform.position = new Vector3(posx, transform.position.y, posz);
			// No shaking happens while the game is paused with timeScale at 0.
			if(shake > 0 && Time.timeScale != 0)
			{
				transform.position += Random.insideUnitSphere * shakeAmount;
				shake -= Time.deltaTime * decreaseFactor;
			}
			else 
			{
				shake = 0.0f;
				transform.position = new Vector3(posx, posy, posz);
			}
			break;
		case 1:
			Polvo.SetActive(true);
			Polvo.transform.parent = null;
			// The drop is per frame, not per second, so the sinking speed follows the frame rate.
			transform.position = new Vector3(transform.position.x,transform.position.y - velocidadFall , transform.position.z);
			break;

		}
	}
}
