using UnityEngine;

/// <summary>
/// Holds no state or behaviour; its Start is empty.
/// </summary>
public class maloteAtaques : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

}
