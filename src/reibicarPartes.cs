/*
 * Every frame, sets the sorting layer of all child sprites from the object's Z position, so moving
 * in depth changes which layer they draw on.
 */
using UnityEngine;

public class reibicarPartes : MonoBehaviour
{
	public SpriteRenderer[] sprites;

	public int i;

	public int posision;

	public int pos2;

	private void Awake()
	{
		sprites = GetComponentsInChildren<SpriteRenderer>();
	}

	private void Update()
	{
		// The cast truncates toward zero: Z 1.9 gives 1 and Z -0.5 gives 0. Values other than 0, 1
		// and 2 leave the layers unchanged.
		posision = (int)transform.position.z;
		pos2 = (int)transform.position.z / 2;
		for (i = 0; i < sprites.Length; i++)
		{
			switch (posision)
			{
			case 0:
				sprites[i].sortingLayerName = "ki";
				break;
			case 1:
				sprites[i].sortingLayerName = "back2";
				break;
			case 2:
				sprites[i].sortingLayerName = "back";
				break;
			}
		}
	}
}
