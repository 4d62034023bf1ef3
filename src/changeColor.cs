/*
 * Whenever this component is disabled, the sprite's colour is restored to its value from Awake.
 */
using UnityEngine;

public class changeColor : MonoBehaviour
{

	SpriteRenderer sprite;
	Color colorS;

void Awake(){
		sprite = GetComponent<SpriteRenderer> ();
		colorS = sprite.color;
}

void OnDisable(){
		sprite.color = colorS;
}
}
