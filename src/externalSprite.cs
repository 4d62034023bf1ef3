/*
 * Loads an image from the url field with WWW one frame after Start, then wraps the texture in a
 * sprite and assigns it to the SpriteRenderer. OnGUI also draws the texture as a label.
 */
using UnityEngine;
using System.Collections;

public class externalSprite : MonoBehaviour 
{
	Texture2D img;
	string url = "file:///C:/Users/player/Pictures/e245b08ddf3859eadd0e96b517a80fe2.jpg";

	void Start()
	{
		StartCoroutine(Loading());
	}

	IEnumerator Loading()
	{
		yield return 0;

        WWW imgLink = new WWW(url);
        yield return imgLink;
		img = imgLink.texture;
		imgLink.Dispose();

		// The Rect spans the whole texture, and Vector2.one/2 gives the centre pivot (0.5, 0.5).
		Sprite sprite = Sprite.Create(img, new Rect (0, 0, img.width, img.height), Vector2.one/2);
		this.GetComponent<SpriteRenderer>().sprite = sprite;
	}

	void OnGUI()
	{
		GUILayout.Label(img);
	}
}
