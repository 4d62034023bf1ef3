/*
 * Pushes the body once when enabled, turns itself off after tiempo seconds, and takes its x
 * direction from the facing.
 */
using UnityEngine;

public class alejarOatacar : MonoBehaviour {

	public Rigidbody cuerpo;
	public float FY;
	public float FX = 2;
	public float tiempo = 1;

	void OnEnable () {
		if (cuerpo.rotation.y == 0) {
			cuerpo.AddForce(new Vector2(FX, FY), ForceMode.Impulse);
		}
		else {
			cuerpo.AddForce(new Vector2(-FX, FY), ForceMode.Impulse);
		}
		Invoke ("desactivar", tiempo);	
	}

	void desactivar () {
		enabled = false;
	}

	void OnDisable(){
		CancelInvoke ();
		// Keeps a fifth of the x speed, so 5 becomes 1.
		cuerpo.velocity = new Vector3 (cuerpo.velocity.x*0.2f, cuerpo.velocity.y, cuerpo.velocity.z);
	}
}
