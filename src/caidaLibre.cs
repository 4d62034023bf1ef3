/*
 * While enabled, this holds the warrior in a controlled fall. Enabling turns gravity off and
 * zeroes velocity. Each unpaused frame passes velocidad to zeroYZ and keeps positionY 3 units
 * below the warrior. Disabling turns gravity back on.
 */
using UnityEngine;

public class caidaLibre : MonoBehaviour
{
	public static caidaLibre cahida;
	Rigidbody warriorZ;
	public float velocidad = -0.5f;
	public Transform positionY;

	void OnEnable ()
	{
		cahida = this;
		warriorZ = warrior.Twarrior.GetComponent<Rigidbody> ();
		warriorZ.useGravity = false;
		warriorZ.velocity = new Vector3 (warriorZ.velocity.x * 0, warriorZ.velocity.y * 0, warriorZ.velocity.z * 0);
	}

	// Update is called once per frame
	void Update ()
	{
		if (Time.timeScale != 0) {
			warrior.Twarrior.zeroYZ (velocidad);
			positionY.position = new Vector3 (positionY.position.x, warriorZ.position.y - 3, positionY.position.z);
		}
	}

	void OnDisable ()
	{
		warriorZ.useGravity = true;
	}
}
