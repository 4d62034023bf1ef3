/*
 * Fires pooled bullets from canon while the player stays in its trigger. Each burst repeats every
 * max seconds until detener ends it after six seconds, and the next contact starts a new one.
 */
using UnityEngine;

public class staticEnemie : MonoBehaviour {

	public float max=0.5f;
	public GameObject bala;
	public GameObject inicio;
	public GameObject fin;
	public float min;
	public Transform canon;
	public Transform can;

	private bool disparando;

	void OnEnable (){
		if (can) {
			can.parent = null;
		}
	}

	void genBalas(){
		GameObject balaE = poolObject.Current.GetBalasE ();
		if (balaE == null)
			return;
		balaE.GetComponent<balaredonda> ().asignar (inicio,fin);
		balaE.transform.position = canon.transform.position;
		balaE.transform.rotation = transform.rotation;
		balaE.SetActive (true);
	}

	void disparar(){
		if (disparando) {
			genBalas ();
			Invoke ("disparar", max);
		}
	}


	void OnTriggerStay(Collider coll){
		if (!disparando && coll.tag == "Player") {
			disparando = true;
			// Drops pending disparar and detener calls so an old burst cannot overlap the new one.
			CancelInvoke ();
			disparar ();
			Invoke ("detener",6f);
		}
	}

	void detener(){
		disparando = false;
	}
}
