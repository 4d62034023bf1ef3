/*
 * Holds the play-area bounds in the static Limits, set in Awake to the most recent instance.
 */
using UnityEngine;

public class limites : MonoBehaviour {



public static limites Limits;

public float minX = -2f;
public float maxX = 2f;
public float maxY=2.5f;
public float minZ = -0.6f;
public float maxZ = 3.6f;

	

	void Awake () {
		Limits=this;
	}


}
