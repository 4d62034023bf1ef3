/*
 * Runs a level's enemy waves from defeat counts. Each sumarEnemigos call raises
 * enemigosDerrotados, and when it equals the threshold for the current idToDo stage it schedules
 * activarEnemigos, a camera reset or an item, then moves to the next stage. activarEnemigos spawns
 * by its own idActivacion stage, which moves one step per call, so stages that only reset the
 * camera leave it unchanged. Spawned enemies come from the poolObjectEnemies pools and are placed
 * around the main camera.
 */
using UnityEngine;
using System.Collections.Generic;

public class scennariosToDo : MonoBehaviour {
	/// <summary>
	/// Set only when empty, so a second instance leaves the first one registered.
	/// </summary>
	public static scennariosToDo scenario;
	public int idToDo;
	public int enemigosDerrotados;
	public int idActivacion;
	public int idItem;
	public int idAcontesimiento;
	public int condicionEnDerrotados1=2;
	public int condicionEnDerrotados2=6;
	public int condicionEnDerrotados3=11;
	public int condicionEnDerrotados4=22;
	public int cantidadActivar1=2;
	public int cantidadActivar2=4;
	public int cantidadActivar3=8;
	public int cantidadActivar4=8;
	public int secondDerrotados1=5;
	public int seconDerrotados2=10;
	public int seconDerrotados3=15;
	public int cantidadSecondEnemies1=5;
	public int cantidadSecondEnemies2=6;
	public int cantidadSecondEnemies3=4;
	public List<GameObject> firstEnemigos;
	public List<GameObject> secondEnemigos;
	public float[] distancia;
	public float distanciaGenZ=0.5f;
	public Transform gen1;
	public Transform gen2;
	public GameObject mediumBoss;
	public GameObject victoryScreen;
	public GameObject humoHit;
	public GameObject objetoActivar;
	public GameObject clockTime;
	private AudioSource audioS;
	void Awake(){
		if(scenario==null){
			scenario=this;}
		// Marks the first two listed enemies as dead so they stay idle until idActivacion stage 0
		// revives them.
		for (int i=0;i<firstEnemigos.Count;i++){
			if (i==0||i==1){
			if(firstEnemigos.Count>0){
				firstEnemigos[i].GetComponent<saludMalotes>().muerto=true;
			}}
		}
		audioS=GetComponent<AudioSource>();
		if(audioS){audioS.volume=0.7f;}
	}
	/// <summary>
	/// Thresholds are matched with ==, so each must exceed the count at which the previous stage
	/// fired. With the defaults, stages fire at 2, 6, 11 and 22 defeats. The count then restarts at
	/// 0 and stages fire at 5, 10 and 15, then restart again and fire at 5 and 13.
	/// </summary>
	public void sumarEnemigos(){
		enemigosDerrotados++;
		switch(idToDo){
		case 0:
			if (enemigosDerrotados==condicionEnDerrotados1){
				Invoke("activarEnemigos",3);
				idToDo=1;
			}
			break;
		case 1:
			if (enemigosDerrotados==condicionEnDerrotados2){
				Invoke("activarEnemigos",1);
				idToDo=2;
			}
			break;
		case 2:
			if (enemigosDerrotados==condicionEnDerrotados3){
				Invoke("activarEnemigos",1);
				idToDo=3;
			}
			break;
		case 3:
			if (enemigosDerrotados==condicionEnDerrotados4){
				// Reset here and in stage 6 so the later thresholds count defeats from this point.
				enemigosDerrotados=0;
				switch(idAcontesimiento){
				case 0:
					break;
				case 1:
					Invoke("activarObjeto",1);
					break;
				}
				Invoke("normalizarCamara",3);
				idToDo=4;
			}
			break;
		case 4:
			if (enemigosDerrotados==secondDerrotados1){
				Invoke("activarEnemigos",3);
				idToDo=5;
			}
			break;
		case 5:
			if (enemigosDerrotados==seconDerrotados2){
				Invoke("activarEnemigos",2);
				idToDo=6;
			}
			break;
		case 6:
			if (enemigosDerrotados==seconDerrotados3){
				enemigosDerrotados=0;
				Invoke("normalizarCamara",3);
				idToDo=7;
			}
			break;
		case 7:
			if (enemigosDerrotados==5){
				Invoke("activarEnemigos",3);
				idToDo=8;
				activaritemTime();
			}
			break;
		case 8:
			if (enemigosDerrotados==13){
					Invoke("normalizarCamara",3);
					idToDo=9;
			}
			break;
		// Stage 9 ignores defeats; stage 10, which these transitions never enter, only updates the
		// tournament counter text.
		case 9:
			break;
		case 10:
			tournament.tour.contadorEnemigos.text="enemies: "+enemigosDerrotados;
			break;
		}
	}
	/// <summary>
	/// Only idItem 1 does anything: it places the clock at the camera's x, at height 1, and shows
	/// it.
	/// </summary>
	private void activaritemTime(){
		switch(idItem){
		case 0:
			break;
		case 1:
			clockTime.transform.position=new Vector3(Camera.main.transform.position.x,1,0.5f);
			clockTime.SetActive(true);
			break;
		}
	}
	/// <summary>
	/// Each call consumes one idActivacion stage; stage 10 and above spawn nothing but still hide
	/// the arrow.
	/// </summary>
	public void activarEnemigos(){
		healthBar.healthB.goArrow.SetActive(false);
		switch(idActivacion){
		case 0:
			for (int i=0;i<firstEnemigos.Count;i++){
				if (i==0||i==1){
				firstEnemigos[i].GetComponent<Animator>().enabled=true;
				firstEnemigos[i].GetComponent<stateMachine>().enabled=true;
				firstEnemigos[i].SetActive(true);
				firstEnemigos[i].GetComponent<saludMalotes>().muerto=false;
				}
			}
			idActivacion=1;
			break;
		case 1:
			for (int i=0;i<cantidadActivar2;i++){
				genEnemies();
			}
			idActivacion=2;
			break;
		case 2:
			for (int i=0;i<cantidadActivar3;i++){
				genEnemies();
			}
			idActivacion=3;
			break;
		case 3:
			for (int i=0;i<cantidadActivar4;i++){				
			genEnemies();
			}
			idActivacion=4;
			break;
		case 4:
			for (int i=0;i<cantidadSecondEnemies1;i++){
			genEnemiesMedio();}
			idActivacion=5;
			break;
		case 5:
				for (int i=0;i<cantidadSecondEnemies2;i++){
			genEnemiesMedio();}
			idActivacion=6;
			break;
		case 6:
				for (int i=0;i<cantidadSecondEnemies3;i++){
			genEnemiesMedio();}
			idActivacion=7;
			break;
		case 7:
			for (int i=0;i<5;i++){
			genEnemiesMedio();}
			idActivacion=8;
			break;
		case 8:
			for (int i=0;i<4;i++){
				genEnemiesMedio();
				genEnemies();
				}
			idActivacion=9;
			break;
		case 9:
			for (int i=0;i<4;i++){
				genEnemiesSpecials();
			}
			idActivacion=10;
			break;}
	}
	/// <summary>
	/// Spawns four special enemies now and reschedules itself every 30 seconds until cancelarInvoke
	/// clears it.
	/// </summary>
	public void generarSpecialEnemies(){
		for (int i=0;i<4;i++){
			genEnemiesSpecials();
		}
		Invoke("generarSpecialEnemies",30);
	}
	/// <summary>
	/// An empty pool returns null and the spawn is skipped, so a wave can come out smaller than its
	/// count.
	/// </summary>
	void genEnemies(){
		GameObject enemigo=poolObjectEnemies.poolEnemies.GetPooledEnemigos();
		if (enemigo==null) return;
		// Uses one randomly picked distancia offset from the camera's x: offsets {-6, 6} with the
		// camera at x 10 give 4 or 16. z varies by up to distanciaGenZ around 0.5.
		enemigo.transform.position=new Vector3(Camera.main.transform.position.x+distancia[Random.Range(0,distancia.Length)],Camera.main.transform.position.y,0.5f+Random.Range(-distanciaGenZ,distanciaGenZ));
		enemigo.SetActive(true);
	}
	void genEnemiesMedio(){
		GameObject enemigo=poolObjectEnemies.poolEnemies.GetPooledEnemigosMedio();
		if (enemigo==null) return;
		enemigo.transform.position=new Vector3(Camera.main.transform.position.x+distancia[Random.Range(0,distancia.Length)],Camera.main.transform.position.y,0.5f+Random.Range(-distanciaGenZ,distanciaGenZ));
		enemigo.SetActive(true);
	}
	void genEnemiesSpecials(){
		GameObject enemigo=poolObjectEnemies.poolEnemies.GetPooledEnemigosSpecials();
		if (enemigo==null) return;
		enemigo.transform.position=new Vector3(Camera.main.transform.position.x+distancia[Random.Range(0,distancia.Length)],Camera.main.transform.position.y,0.5f+Random.Range(-distanciaGenZ,distanciaGenZ));
		enemigo.SetActive(true);
	}
	void normalizarCamara(){
		camara.cama.idPositionTarget=0;
		healthBar.healthB.goArrow.SetActive(true);
	}
	public void victoryShow(){
		victoryScreen.SetActive(true);
	}
	/// <summary>
	/// CancelInvoke clears every pending call on this component, including scheduled waves and the
	/// special-enemy loop.
	/// </summary>
	public void cancelarInvoke(){
		CancelInvoke();
	}
	/// <summary>
	/// Reuses the single humoHit object, moving it to the given transform.
	/// </summary>
	public void crearHumo(Transform positionn){
		humoHit.SetActive(true);
		humoHit.transform.position=positionn.position;
	}
	void activarObjeto(){
		objetoActivar.SetActive(true);
	}
}
