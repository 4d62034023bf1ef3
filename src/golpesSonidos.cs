/*
 * On each enable, plays one random clip from sonidos. idSounds holds the allowed indices into
 * sonidos.
 */
using UnityEngine;

public class golpesSonidos : MonoBehaviour 
{
	public AudioClip[] sonidos;
	public int[] idSounds;
	public AudioSource reprod;

	void Awake()
	{

	}

	void OnEnable()
	{
		// The integer form of Random.Range excludes the upper bound, so every idSounds entry can
		// be chosen.
		reprod.clip = sonidos[idSounds[Random.Range(0, idSounds.Length)]];
		reprod.Play();
	}
}
