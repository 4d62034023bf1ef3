/*
 * Shows one character on an illustrations screen. Its child sprites turn white once that
 * character's unlock flag is set. On the final screen, the chosen character is unlocked, saved,
 * and animated after a delay. A tap raises a character's sprites to sorting order 7 and broadcasts
 * "positionSpriteLayer", so the others drop back to their own positionSprite order.
 */
using UnityEngine;

public class activateColorW : MonoBehaviour
{
	Animator[] anim;
	SpriteRenderer[] sprite;
	public int idPersonaje;
	public int positionSprite;
	public float timeActive = 3;
	public float timeDesactive = .5f;
	public GameObject hijo;

	void Awake ()
	{
		this.anim = GetComponentsInChildren<Animator> ();
		this.sprite = GetComponentsInChildren<SpriteRenderer> ();
		if (hijo) {
			hijo.GetComponent<Renderer> ().sortingLayerName = "warrior";
		}
	}

	void activarSprites ()
	{
		for (int i = 0; i < sprite.Length; i++) {
			sprite [i].color = Color.white;
		}
	}

	void activarDebloqueados ()
	{
		// Ids 0–4 map to the five unlock flags; any other id leaves the sprites untouched.
		switch (idPersonaje) {
		case (0):
			if (estadoApp.estApp.kuma) {
				activarSprites ();
				Debug.Log ("activar kuma");
			}
			break;
		case (1):
			if (estadoApp.estApp.pito) {
				activarSprites ();
				Debug.Log ("activar piyo");
			}
			break;
		case (2):
			if (estadoApp.estApp.vegis) {
				activarSprites ();
				Debug.Log ("activar veygi");
			}
			break;
		case (3):
			if (estadoApp.estApp.numeroAzul) {
				activarSprites ();
				Debug.Log ("activar num");
			}
			break;
		case (4):
			if (estadoApp.estApp.tronkoSlasher) {
				activarSprites ();
				Debug.Log ("activar tronk");
			}
			break;
		}
	}

	void Start ()
	{
		// This runs before the unlock below, so a character unlocked in this same Start keeps its
		// sprite colour and only gets its animators enabled.
		activarDebloqueados ();
		if (idPersonaje == estadoApp.estApp.idCharacter) {
			if (congratulationsScreen.congra.finalScreen) {
				switch (estadoApp.estApp.idCharacter) {
				case (0):
					if (!estadoApp.estApp.kuma) {
						estadoApp.estApp.kuma = true;
						// activar enables the child animators timeActive seconds later, while the
						// flag is saved right away through GuardarIlustraciones.
						Invoke ("activar", timeActive);
						estadoApp.estApp.GuardarIlustraciones ();
					}
					break;
				case (1):
					if (!estadoApp.estApp.pito) {
						estadoApp.estApp.pito = true;
						Invoke ("activar", timeActive);
						estadoApp.estApp.GuardarIlustraciones ();
					}
					break;
				case (2):
					if (!estadoApp.estApp.vegis) {
						estadoApp.estApp.vegis = true;
						Invoke ("activar", timeActive);
						estadoApp.estApp.GuardarIlustraciones ();
					}
					break;
				case (3):
					if (!estadoApp.estApp.numeroAzul) {
						estadoApp.estApp.numeroAzul = true;
						Invoke ("activar", timeActive);
						estadoApp.estApp.GuardarIlustraciones ();
					}
					break;
				case (4):
					if (!estadoApp.estApp.tronkoSlasher) {
						estadoApp.estApp.tronkoSlasher = true;
						Invoke ("activar", timeActive);
						estadoApp.estApp.GuardarIlustraciones ();
					}
					break;
				}
			}
		}
		NotificationCenter.DefaultCenter ().AddObserver (this, "positionSpriteLayer");
	}

	void positionSpriteLayer (Notification noti)
	{
		int numeroRecibido = (int)noti.data;
		if (this.name != "kuma") {
			// A tapped character posts its own positionSprite, so characters with that same number
			// keep their order. The value 9, posted by the object named "kuma", resets every other
			// character.
			if (numeroRecibido != positionSprite || numeroRecibido == 9 ) {
				for (int i = 0; i < sprite.Length; i++) {
					sprite [i].sortingOrder = positionSprite;
				}
			}
		}
	}

	void activar ()
	{
		for (int i = 0; i < anim.Length; i++) {
			anim [i].enabled = true;
		}
	}

	void OnMouseDown ()
	{
		if (this.name != "kuma") {
			if (congratulationsScreen.congra.tocar) {
				if (!congratulationsScreen.congra.finalScreen) {
					// Order 7 lifts this character above the others, which fall back to their
					// positionSprite values on the broadcast.
					NotificationCenter.DefaultCenter ().PostNotification (this, "positionSpriteLayer", positionSprite);
					for (int i = 0; i < sprite.Length; i++) {
						sprite [i].sortingOrder = 7;
					}
				}
			}
		} else {
			NotificationCenter.DefaultCenter ().PostNotification (this, "positionSpriteLayer", 9);
		}
	}
}
