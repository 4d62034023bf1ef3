/*
 * When enabled, it starts the emitter and waits beginAtackMin to beginAtackMax seconds. It then
 * fires a pooled projectile at the player every timeBtweenPoderes seconds until a random
 * finAtaqueMin to finAtackax time runs out. At that point it posts finPoderes, stops emitting and
 * deactivates its GameObject 0.5 s later.
 */
using UnityEngine;

public class ataqueMultiplesPoderes : MonoBehaviour {
	public GameObject poder;
	public EllipsoidParticleEmitter emitt;
	public float beginAtackMin = 1f;
	public float beginAtackMax = 2f;
	public float timeBtweenPoderes = 0.5f;
	public float finAtaqueMin = 3f;
	public float finAtackax = 6f;
	void Start(){
		emitt.GetComponent<Renderer>().sortingLayerName = "warrior";
	}
	void OnEnable(){
		Invoke("comenzarAtaque",Random.Range(beginAtackMin,beginAtackMax));
		emitt.emit = true;
	}
	void comenzarAtaque(){
		atacar();
		Invoke("finAtaque",Random.Range(finAtaqueMin,finAtackax));
	}
	void atacar(){
		genPoderes();
		Invoke("atacar",timeBtweenPoderes);
	}
	void finAtaque(){
		CancelInvoke();
		NotificationCenter.DefaultCenter().PostNotification(this, "finPoderes");
		emitt.emit = false;
		Invoke("realFin", 0.5f);
	}
	void realFin(){
		gameObject.SetActive(false);
	}
	void genPoderes(){
		GameObject bala = poolObject.Current.GetPooledObject();
		// An exhausted pool returns null, and that shot is skipped while the chain keeps going.
		if (bala == null)
			return;
		bala.transform.position = transform.position;
		bala.GetComponent<balaredonda> ().asignar(this.gameObject,warrior.Twarrior.gameObject);
		bala.SetActive (true);
	}
	void OnDisable(){
		CancelInvoke();
		emitt.emit = false;
		NotificationCenter.DefaultCenter().PostNotification(this, "finPoderes");
	}
}
