/*
 * A side-view camera that centres on the warrior and the boss in x and pulls back in z as they
 * spread apart.
 */
using UnityEngine;

public class camm : MonoBehaviour
{
	private float zCam;
	private float wScene;

	public Transform f1;
	public Transform f2;
	public float xL;
	public float yL;
	public float xR;
	public float yR;
	public float margin = 1.5f;
	public float z0 = 1f;
	public float posY = 1.3f;

	/// <summary>
	/// Computes the bounding box of both transforms in x and y, padded by margin on each side.
	/// </summary>
	void calcScreen (Transform p1, Transform p2)
	{
		if (p1.position.x < p2.position.x) {
			xL = p1.position.x - margin;
			xR = p2.position.x + margin;
		} else {
			xL = p2.position.x - margin;
			xR = p1.position.x + margin;
		}
		if (p1.position.y < p2.position.y) {
			yL = p1.position.y - margin;
			yR = p2.position.y + margin;
		} else {
			yL = p2.position.y - margin;
			yR = p1.position.y + margin;
		}
	}

	void Start ()
	{
		f1 = warrior.Twarrior.gameObject.transform;
		f2 = stateMachineBoss.bossMachine.gameObject.transform;
		calcScreen (f1, f2);
		wScene = xR - xL;
		zCam = transform.position.z - z0;
	}

	void asignar ()
	{
		z0 = 18;
	}
	// Update is called once per frame
	void LateUpdate ()
	{
		calcScreen (f1, f2);
		// Zooms out when the fighters' spread grows past the starting width.
		float dx = (xR - xL);
		if (dx > wScene) {
			// Distance scales with the spread. For example, start z −10 with z0 1 gives zCam −11;
			// then wScene 8 and dx 16 give z = −11·2 + 1 = −21. When dx is not past wScene, z
			// keeps its last value.
			transform.position = new Vector3 (transform.position.x, transform.position.y, zCam * dx / wScene + z0);
		}
		transform.position = new Vector3 ((xR + xL) / 2, transform.position.y, transform.position.z);
	}
}
