/*
 * Drives a follow camera. Each physics step, FixedUpdate eases the trans object toward targetY.
 * Update keeps this camera's z at -3 and, depending on idPositionTarget, slides targetY along the
 * target's x and picks a facing-based offset. Start registers the static cama reference and
 * snapshots the start positions used by switchSeguir case 2. It then replaces target with the
 * warrior's transform, so an inspector target only seeds targetVec.
 */
using UnityEngine;

public class camara : MonoBehaviour {
	public static camara cama;
	public Transform target;
	public Transform targetY;
	public float resta;
	public float targetPosw;
	public GameObject trans;
	public float interpVelocity;
	Vector3 targetPos;
	public Vector3 offset;
	public float velocidadSeguimiento;
	public int number;
	public int idPositionTarget;
	// Use this for initialization
	void Start () {
		cama = this;
		targetVec = target.position;
		thisVec = transform.position;


		target = warrior.Twarrior.transform;

		// In game mode 0 the camera starts 15 units right of and 0.5 above its scene position.
		if(estadoApp.estApp.idModoDeJuego == 0){
			transform.position = new Vector3 (transform.position.x + 15, transform.position.y + 0.5f, transform.position.z);
		}
			
	}

	void Updated(){
		
			targetPosw = target.position.y + 1.15f;

			resta = transform.position.y -  target.position.y;

			if (transform.position.y > 1.15f) {
				transform.position = new Vector3( target.transform.position.x, transform.position.y-0.1f, -3);

			} else {
				transform.position = new Vector3( target.transform.position.x, transform.position.y, -3);

			}
		
		
	}

	void switchSeguir(int nume = 0){
		switch (nume) {
		case 0:
			Vector3 posNoZ = trans.transform.position;
			posNoZ.z = target.position.z;

			Vector3 distaceToTarget = target.position - posNoZ;
			interpVelocity = distaceToTarget.magnitude * 5;
			targetPos = trans.transform.position +
				(distaceToTarget.normalized * interpVelocity * Time.deltaTime);

			trans.transform.position = Vector3.Lerp (trans.transform.position, targetPos + offset, velocidadSeguimiento);
			break;
		case 1:
			Vector3 posNoZY = trans.transform.position;
			posNoZY.z = targetY.position.z;

			// Z is copied from targetY so the gap is measured only in x and y. Speed is the gap
			// times 5, so a 2-unit gap moves 10 units per second. Lerp then covers the
			// velocidadSeguimiento fraction of the way to targetPos plus offset.
			Vector3 distaceToTargetY = targetY.position - posNoZY;
			interpVelocity = distaceToTargetY.magnitude * 5;
			targetPos = trans.transform.position +
				(distaceToTargetY.normalized * interpVelocity * Time.deltaTime);

			trans.transform.position = Vector3.Lerp (trans.transform.position, targetPos + offset, velocidadSeguimiento);
			break;

		case 2:
			
			// Uses the positions captured in Start, so the height stays fixed: the starting camera
			// y minus (the starting target y minus 1.17).
			resta = thisVec.y - (targetVec.y - 1.17f);


			transform.position = new Vector3( target.position.x, resta, transform.position.z);



			break;
		}

	
	}
	Vector3 targetVec;
	Vector3 thisVec;
	// Update is called once per frame
	void Update () {
		switch (idPositionTarget) {
		case 0:
			targetY.transform.position = new Vector3 (target.position.x, targetY.transform.position.y, targetY.transform.position.y);
			transform.position = new Vector3 (transform.position.x, transform.position.y, -3);
			break;
		case 1:
			transform.position = new Vector3 (transform.position.x, transform.position.y, -3);
			break;
		case 2:
			targetY.transform.position = new Vector3 (target.position.x, targetY.transform.position.y, targetY.transform.position.y);
			transform.position = new Vector3 (transform.position.x, transform.position.y, -3);

			if (warrior.Twarrior.ensuelo) {
				if (target.rotation.y == 0) {
					offset = new Vector3 (0.1f, 0.1f, 0);
				} else {
					offset = new Vector3 (-0.1f, 0.1f, 0);
				}

			}
			break;
		}
	}

	void FixedUpdate(){
		switchSeguir (1);
	}
}
