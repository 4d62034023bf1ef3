/*
 * Keeps object pools. Prefabs are created inactive up front, and each getter returns the first
 * inactive entry in a fixed range, or creates and appends a new one when willGrow is true, or
 * otherwise returns null. Start builds the enemy-bullet and smoke pools according to their flags
 * and prefabs. The power pool is built only when poderesAmount is called. Pool sizes are 20 for
 * the first bullet type, 5 for smoke and each other bullet type, and PooledAmount for powers.
 */
using UnityEngine;
using System.Collections.Generic;

public class poolObject : MonoBehaviour {
	public static poolObject Current;

	public int PooledAmount = 15;
	public bool	crearBalasEnemigas;
	public bool  humo;
	public bool willGrow = true;

	public GameObject[] Hielos;
	public GameObject poderes;
	public GameObject balasEnemigas;
	public GameObject balasEnemigas2;
	public GameObject balasEnemigas3;
	public GameObject smoke;

	List<GameObject> PolList;
	List<GameObject> ices;




	List<GameObject> balasEList;
	List<GameObject> balasEList2;
	List<GameObject> balasEList3;
	List<GameObject> smokeList;


	void Awake () {
	Current=this;
}
	
		
	void Start () {


	
	// Each pool must be built before its getter is called, because the getters index the lists
	// directly.
	if(crearBalasEnemigas == true && balasEnemigas){
	balasEAmount();

	}

	if(balasEnemigas2){
	balasEAmount2();
	}

	if(balasEnemigas3){
	balasEAmount3();
	}

	if(humo == true){
		humoAmount();
	}


	}

	public void humoAmount () {
		smokeList= new List<GameObject>();
		for(int i=0; i<5; i++){
			GameObject humoNuevo =(GameObject)Instantiate(smoke);
			humoNuevo.SetActive(false);
			smokeList.Add(humoNuevo);
		}
	}

		public void balasEAmount () {
		balasEList= new List<GameObject>();
		for(int i=0; i<20; i++){
			GameObject balaNueva =(GameObject)Instantiate(balasEnemigas);
			balaNueva.SetActive(false);
			balasEList.Add(balaNueva);
		}
	}


			public void balasEAmount3 () {
		balasEList3= new List<GameObject>();
		for(int i=0; i<5; i++){
			GameObject balaNueva =(GameObject)Instantiate(balasEnemigas3);
			balaNueva.SetActive(false);
			balasEList3.Add(balaNueva);
		}
	}



		public void balasEAmount2 () {
		balasEList2= new List<GameObject>();
		for(int i=0; i<5; i++){
			GameObject balaNueva =(GameObject)Instantiate(balasEnemigas2);
			balaNueva.SetActive(false);
			balasEList2.Add(balaNueva);
		}
	}



		public GameObject getSmoke () {
		for(int i=0; i<5; i++){
			if(!smokeList[i].activeInHierarchy){
				return smokeList[i];
			}
		}

		if(willGrow){
			GameObject humoNuevo =(GameObject)Instantiate(smoke);
			smokeList.Add(humoNuevo);
			return humoNuevo;
		}

		return null;
	}

	/// <summary>
	/// The scan covers indices 0 to 19 only. Entries appended by growth are returned when created
	/// and are not picked up by later scans.
	/// </summary>
	public GameObject GetBalasE () {
		for(int i=0; i<20; i++){
			if(!balasEList[i].activeInHierarchy){
				return balasEList[i];
			}
		}

		if(willGrow){
			GameObject balaNueva =(GameObject)Instantiate(balasEnemigas);
			balasEList.Add(balaNueva);
			return balaNueva;
		}

		return null;
	}

	public GameObject GetBalasE3 () {
		for(int i=0; i<5; i++){
			if(!balasEList3[i].activeInHierarchy){
				return balasEList3[i];
			}
		}

		if(willGrow){
			GameObject balaNueva =(GameObject)Instantiate(balasEnemigas3);
			balasEList3.Add(balaNueva);
			return balaNueva;
		}

		return null;
	}


	//BalasE 2
	public GameObject GetBalasE2 () {
		for(int i=0; i<5; i++){
			if(!balasEList2[i].activeInHierarchy){
				return balasEList2[i];
			}
		}

		if(willGrow){
			GameObject balaNueva =(GameObject)Instantiate(balasEnemigas2);
			balasEList2.Add(balaNueva);
			return balaNueva;
		}

		return null;
	}


	public void poderesAmount () {
		PolList= new List<GameObject>();
		for(int i=0; i<PooledAmount; i++){
			GameObject poderNuevo =(GameObject)Instantiate(poderes);
			poderNuevo.SetActive(false);
			PolList.Add(poderNuevo);
		}
	}

	/// <summary>
	/// The scan runs up to PooledAmount, so changing that value after poderesAmount changes how
	/// many entries it checks.
	/// </summary>
	public GameObject GetPooledObject () {
		for(int i=0; i<PooledAmount; i++){
			if(!PolList[i].activeInHierarchy){
				return PolList[i];
			}
		}

		if(willGrow){
			GameObject poderNuevo =(GameObject)Instantiate(poderes);
			PolList.Add(poderNuevo);
			return poderNuevo;
		}

		return null;
	}


	public void destruirEscenarios(){
	}


	public void stadartGen (int numer) {
	}


	public void destruirObjetos(int numero){
	}
}
