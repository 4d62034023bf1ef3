/*
 * Spawns enemies in timed waves by reusing three pools of enemy objects that are created inactive
 * at startup. Start reads the difficulty, fills the pools through enemiesAmount and schedules
 * test, which then reschedules itself every tiempo seconds and moves idCrear through stages as
 * scennariosToDo.scenario.enemigosDerrotados rises. Each genEnemies method takes an inactive
 * object from its pool through the matching getEnemies method, places it and activates it. An
 * enemy can be reused as soon as it is inactive again. A pool only grows past its startup size
 * when the difficulty is 0.
 */
using UnityEngine;

public class tournament : MonoBehaviour {
	/// <summary>
	/// Set to this instance in Start, so it stays null until Start has run.
	/// </summary>
	public static tournament tour;
	public UnityEngine.UI.Text contadorEnemigos;
	public float tiempo =5;
	public float firstTime;
	public float[] distancia;
	public int cantidad;
	public float distanciaGenZ =1.5f;
	public int idCrear;
	/// <summary>
	/// Read once in Start and used to choose between the normal and hard prefab arrays.
	/// </summary>
	private int idDificul; //0 normal, 1 super hard
	public GameObject[]enemigos,enemigosDos,enemigosTres,enemigosAdd,enemigosHard,enemigosDosHard,enemigosTresHard;
	public System.Collections.Generic.List<GameObject>firstEnemiesList,secondEnemiesList, 
	thirdEnemiesList;
	/// <summary>
	/// Cleared in Start for any difficulty other than 0, so the getEnemies methods then return null
	/// once their pool has no inactive object.
	/// </summary>
	private bool willGrow =true;

	void Start(){
		idDificul = estadoApp.estApp.dificultHardMode;
		tour =this;
		// firstTime keeps the inspector delay, and waves use 7.5 s until stage 0 ends. For
		// example, with tiempo 5, waves come every 7.5 s until more than 10 enemies are defeated
		// and then every 5 s.
		firstTime=tiempo;
		tiempo =7.5f;
		Invoke ("test",tiempo);
		// The Invoke above only fires later, so the pools are filled before test first calls
		// getEnemies.
		enemiesAmount ();
		healthBar.healthB.StopCoroutine ("PlayTimer");
		healthBar.healthB.cronometro.text ="--:--:--";
		if (estadoApp.estApp.dificultHardMode==0) {
			Debug.Log("dificultad normal");
		} else {
			willGrow=false;
			Debug.Log("dificultad hard");
		}
	}

	/// <summary>
	/// Spawns one wave for the current idCrear stage and then schedules the next one. Random.Range
	/// with ints excludes its upper bound, so Range(1,5) spawns 1 to 4 enemies and Range(0,3)
	/// spawns 0 to 2.
	/// </summary>
	void test(){
		switch(idCrear){
			case 0:
			cantidad = Random.Range (1, 5);
				for (int i=0; i<cantidad;i++){
					genEnemies ();
				}
				if ( scennariosToDo.scenario.enemigosDerrotados>10 ){
					tiempo = firstTime;
					idCrear = 1;
				}
			break;
			case 1:
			cantidad = Random.Range (0, 5);
				for (int i=0; i<cantidad;i++){
					genEnemies ();
				}
			cantidad = Random.Range (0, 3);
				for (int i=0; i<cantidad;i++){
					genEnemiesDos ();
				}
				if (scennariosToDo.scenario.enemigosDerrotados>20 ){
					idCrear = 2;
				}
			break;
			case 2:
				// In stage 2 hard difficulty allows more second and third type enemies per wave
				// (up to 4 and 3) than normal (up to 2 and 2).
				switch (idDificul){
					case 0:
						cantidad = Random.Range (0, 5);
						for (int i=0; i<cantidad;i++){
							genEnemies ();
						}
						cantidad = Random.Range (0, 3);
						for (int i=0; i<cantidad;i++){
							genEnemiesDos ();
						}
						cantidad = Random.Range (0, 3);
						for (int i=0; i<cantidad;i++){
							genEnemiesTres ();
						}
					break;
					case 1:
						cantidad = Random.Range (0, 5);
						for (int i=0; i<cantidad;i++){
							genEnemies ();
						}
						cantidad = Random.Range (0, 5);
						for (int i=0; i<cantidad;i++){
							genEnemiesDos ();
						}
						cantidad = Random.Range (0, 4);
						for (int i=0; i<cantidad;i++){
							genEnemiesTres ();
						}
						break;
				}
				
			break;

			case 3:

			break;
			
		}
		// Runs after every stage, so the loop continues for as long as the component exists.
		Invoke ("test",tiempo);
	}

	//los enemigos se generan antes del juego con el arreglo de enemigos 

	public void enemiesAmount(){
		switch (idDificul) {
			case 0:
				firstEnemiesList = new System.Collections.Generic.List<GameObject> ();
				for (int x=0; x<enemigos.Length;x++){
						GameObject enemigo = Instantiate (enemigos[(x)])as GameObject;
						enemigo.SetActive (false);
						firstEnemiesList.Add (enemigo);
				}
				secondEnemiesList = new System.Collections.Generic.List<GameObject> ();
				for (int x=0; x<5;x++){
						GameObject enemigo = Instantiate (enemigosDos[Random.Range(0,enemigosDos.Length)])as GameObject;
						enemigo.SetActive (false);
						secondEnemiesList.Add (enemigo);
				}
				thirdEnemiesList = new System.Collections.Generic.List<GameObject> ();
				for (int x=0; x<3;x++){
						GameObject enemigo = Instantiate(enemigosTres [Random.Range (0,enemigosTres.Length)])as GameObject;
						enemigo.SetActive (false);
						thirdEnemiesList.Add (enemigo);
				}
			break;

			case 1:
				firstEnemiesList = new System.Collections.Generic.List<GameObject> ();
				for (int x=0; x<enemigosHard.Length;x++){
						GameObject enemigo = Instantiate (enemigosHard[x])as GameObject;
						enemigo.SetActive (false);
						firstEnemiesList.Add (enemigo);
				}
				secondEnemiesList = new System.Collections.Generic.List<GameObject> ();
				for (int x=0; x<enemigosDosHard.Length;x++){
						GameObject enemigo = Instantiate (enemigosDosHard[x])as GameObject;
						enemigo.SetActive (false);
						secondEnemiesList.Add (enemigo);
				}
				thirdEnemiesList = new System.Collections.Generic.List<GameObject> ();
				for (int x=0; x<enemigosTresHard.Length;x++){
						GameObject enemigo = Instantiate(enemigosTresHard [x])as GameObject;
						enemigo.SetActive (false);
						thirdEnemiesList.Add (enemigo);
				}
			break;
			
		}

	}

	/// <summary>
	/// Returns the first inactive object in the pool. If none is found and growth is allowed, it
	/// instantiates a random prefab, adds it to the pool and returns it, otherwise it returns null.
	/// </summary>
	public GameObject getEnemies(){
		for (int i=0; i<firstEnemiesList.Count;i++){
			if (firstEnemiesList[i].activeInHierarchy==false){
				return firstEnemiesList[i];
			}
		}

		switch (idDificul) {
			case 0:
				if (willGrow) {
					GameObject enemy = Instantiate (enemigos [Random.Range (0, enemigos.Length)])as GameObject;
					firstEnemiesList.Add (enemy);	
					return enemy;
				}
				break;
			case 1:
				if (willGrow) {
					GameObject enemy = Instantiate (enemigosHard [Random.Range (0, enemigosHard.Length)])as GameObject;
					firstEnemiesList.Add (enemy);	
					return enemy;
				}
				break;
		}

		return null;
	}
	
	public GameObject getEnemiesDos(){
		for (int i=0; i<secondEnemiesList.Count;i++){
			if (secondEnemiesList[i].activeInHierarchy==false){
				return secondEnemiesList[i];
			}
		}
		switch (idDificul) {
		
			case 0:
				if (willGrow) {
					GameObject enemy = Instantiate (enemigosDos [Random.Range (0, enemigosDos.Length)]) as GameObject;
					secondEnemiesList.Add (enemy);	
					return enemy;
				}
				break;
			case 1:
				if (willGrow) {
					GameObject enemy = Instantiate (enemigosDosHard [Random.Range (0, enemigosDosHard.Length)]) as GameObject;
					secondEnemiesList.Add (enemy);	
					return enemy;
				}
				break;
		}
		
		return null;
	}
	
	public GameObject getEnemiesTres(){
		for (int i=0; i<thirdEnemiesList.Count;i++){		
			if (thirdEnemiesList[i].activeInHierarchy==false){
				return thirdEnemiesList[i];
			}
		}
		switch (idDificul) {
		
			case 0:
				if (willGrow) {
					GameObject enemy = Instantiate (enemigosTres [Random.Range (0, enemigosTres.Length)]) as GameObject;
					thirdEnemiesList.Add (enemy);	
					return enemy;
				}
				break;
			case 1:
				if (willGrow) {
					GameObject enemy = Instantiate (enemigosTresHard [Random.Range (0, enemigosTresHard.Length)]) as GameObject;
					thirdEnemiesList.Add (enemy);	
					return enemy;
				}
				break;
		}
		
		return null;
	}
	
	void genEnemies(){
		GameObject enemy = getEnemies ();
		// A null result means the pool is used up, and that enemy is skipped for this wave.
		if (enemy == null) {
			return;
		}
		// x is one of the distancia lanes, y is fixed at 6, and z is 0.76 plus a float in
		// [-distanciaGenZ, distanciaGenZ]. With the default 1.5 that gives a z between -0.74 and
		// 2.26.
		enemy.transform.position=new Vector3(distancia[Random.Range(0,distancia.Length)],6, 0.76f+Random.Range(-distanciaGenZ,distanciaGenZ));
		enemy.SetActive (true);
	}
	
	void genEnemiesDos(){
		GameObject enemy = getEnemiesDos ();
		if (enemy == null) {
			return;
		}
		enemy.transform.position=new Vector3(distancia[Random.Range(0,distancia.Length)],6, 0.76f+Random.Range(-distanciaGenZ,distanciaGenZ));
		enemy.SetActive (true);
	}
	
	void genEnemiesTres(){
		GameObject enemy = getEnemiesTres ();
		if (enemy == null) {
			return;
		}
		enemy.transform.position=new Vector3(distancia[Random.Range(0,distancia.Length)],6, 0.76f+Random.Range(-distanciaGenZ,distanciaGenZ));
		enemy.SetActive (true);
	}
}
