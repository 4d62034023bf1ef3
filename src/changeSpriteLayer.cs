/*
 * Switches the sprite's sorting order to newlayerOrder while enabled, and back to
 * originalLayerOrder when disabled.
 */
using UnityEngine;

public class changeSpriteLayer : MonoBehaviour
{
	SpriteRenderer sprite;
	public int newlayerOrder;
	public int originalLayerOrder = 2;
	void Awake(){
		sprite= GetComponent<SpriteRenderer>();
	}
	void OnEnable ()
	{
		sprite.sortingOrder=newlayerOrder;
	}
	void OnDisable(){
		sprite.sortingOrder=originalLayerOrder;
	}
}
