/*
 * Whenever this component is enabled, it zeroes the Rigidbody's velocity and clears the warrior's
 * kamehaming flag. warrior.Twarrior must already be set when Awake runs.
 */
using UnityEngine;

public class detenerVelocidad : MonoBehaviour 
{
	Rigidbody body;
	warrior warScript;

	void Awake()
	{
		body = GetComponent<Rigidbody>();
		warScript = warrior.Twarrior;
	}

	void OnEnable()
	{
		body.velocity = body.velocity * 0f;
		warScript.kamehaming = false;
		return;
	}
}
