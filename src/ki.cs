/*
 * Sets sorting layers at start: its own renderer goes to layerName, the optional hijo to ki, and
 * render2 to warrior.
 */
using UnityEngine;

public class ki : MonoBehaviour {
	public Renderer hijo;
	public Renderer render2;

	public string layerName = "warrior";
	// Use this for initialization
	void Start () {
		GetComponent<Renderer> ().sortingLayerName = layerName;
		if (hijo) {
			hijo.sortingLayerName = "ki";
		}

		if (render2) {
			render2.sortingLayerName = "warrior";
		}
			
	}

}
