/*
 * Shakes the camera on notifications. Each handler sets a remaining shake time: 1.5, 15, or the
 * float sent with ShakeEnemie. Update jitters the position by up to shakeAmount each frame until
 * that time runs out or time scale is zero. The time drops by deltaTime times decreaseFactor each
 * frame.
 */
using UnityEngine;

public class camaraShake : MonoBehaviour {
	public Transform camTransform;

	public float shake;
	bool tembl;

	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;
	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver(this, "temblar");
		NotificationCenter.DefaultCenter().AddObserver(this, "ShakeEnemie");
		NotificationCenter.DefaultCenter().AddObserver(this, "temblarfinal");
		NotificationCenter.DefaultCenter().AddObserver(this, "sttoptemblar");
	}
	void ShakeEnemie(Notification notification){
		tembl = true;
		// The notification data must be a boxed float, or this cast throws.
		shake = (float)notification.data;
	}
	void temblarfinal(){
		tembl = true;
		shake = 15;
	}
	void sttoptemblar(){
		tembl = false;
	}
	void temblar(){
		tembl = true;
		shake = 1.5f;
	}

	void Awake(){
		if (camTransform == null) {
			camTransform = GetComponent (typeof(Transform)) as Transform;
		}	
	}

	void OnEnable(){
		
	}

	// Update is called once per frame
	void Update () {
		if (tembl) {
		
			if (shake > 0 && Time.timeScale != 0f) {
				camTransform.position = camTransform.position + Random.insideUnitSphere * shakeAmount;

				shake -= Time.deltaTime * decreaseFactor;

			} else {          
				shake = 0f;          
				camTransform.localPosition = camTransform.position;
				tembl = false; 
			}
		}
	}
}
