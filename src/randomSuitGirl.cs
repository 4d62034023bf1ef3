using UnityEngine;

/// <summary>
/// Picks random sprites and colours for a girl character, with an optional weapon and long hair.
/// </summary>
public class randomSuitGirl : MonoBehaviour
{
	public SpriteRenderer torzo;

	public SpriteRenderer pecho;

	public SpriteRenderer cadera;

	public SpriteRenderer cara;

	public SpriteRenderer[] hair;

	public SpriteRenderer[] pierna;

	public SpriteRenderer[] pantorilla;

	public SpriteRenderer[] brazo;

	public SpriteRenderer[] brazoSuperior;

	public Sprite[] torzos;

	public Sprite[] pechos;

	public Sprite[] caderas;

	public Sprite[] caras;

	public Sprite[] piernas;

	public Sprite[] pantorrillas;

	public Sprite[] brazos;

	public Sprite[] weapons;

	public Sprite[] BrazosUp;

	public Sprite[] cabellos;

	public Color[] hairColor;

	public Color[] clothColor;

	public GameObject[] weapon;

	public int[] provabilidades;

	public int[] posibiliHair;

	public Ataques ataquesScript;

	public GameObject brazoPos;

	public GameObject brazoPos2;

	public GameObject longHair;

	private float brazoPosZ;

	private float brazoPosZ2;

	private void Start()
	{
		for (int i = 0; i < weapon.Length; i++)
		{
			weapon[i].SetActive(value: false);
		}
		// The integer Range excludes the maximum, so the arm angles fall between -200 and -101,
		// and between -110 and -51. These are applied when the object is disabled.
		brazoPosZ = Random.Range(-200, -100);
		brazoPosZ2 = Random.Range(-110, -50);
		asignarTraje();
	}

	private void asignarTraje()
	{
		torzo.sprite = torzos[Random.Range(0, torzos.Length)];
		pecho.sprite = pechos[Random.Range(0, pechos.Length)];
		cara.sprite = caras[Random.Range(0, caras.Length)];
		cadera.sprite = caderas[Random.Range(0, caderas.Length)];
		hair[0].sprite = cabellos[Random.Range(0, cabellos.Length)];
		Sprite sprite = piernas[Random.Range(0, piernas.Length)];
		Sprite sprite2 = pantorrillas[Random.Range(0, pantorrillas.Length)];
		Sprite sprite3 = brazos[Random.Range(0, brazos.Length)];
		Sprite sprite4 = BrazosUp[Random.Range(0, BrazosUp.Length)];
		Color color = hairColor[Random.Range(0, hairColor.Length)];
		Color color3 = clothColor[Random.Range(0, clothColor.Length)];
		for (int i = 0; i < hair.Length; i++)
		{
			hair[i].color = color;
		}
		for (int j = 0; j < brazoSuperior.Length; j++)
		{
			brazoSuperior[j].sprite = sprite4;
		}
		for (int k = 0; k < pierna.Length; k++)
		{
			pierna[k].sprite = sprite;
			// Only this leg sprite takes the cloth tint. color3 is reused for the matching calf.
			if (sprite.name == "punkGirl2_26")
			{
				pierna[k].color = color3;
			}
		}
		Color color4 = clothColor[Random.Range(0, clothColor.Length)];
		for (int l = 0; l < pantorilla.Length; l++)
		{
			pantorilla[l].sprite = sprite2;
			// When the leg is punkGirl2_26, the punkGirl2_29 calf is swapped for the first calf
			// sprite in the same tint. The punkGirl2_31 calf keeps its colour as drawn.
			if (sprite2.name == "punkGirl2_29" && sprite.name == "punkGirl2_26")
			{
				pantorilla[l].sprite = pantorrillas[0];
				pantorilla[l].color = color3;
			}
			else if (sprite2.name != "punkGirl2_31")
			{
				pantorilla[l].color = color4;
			}
		}
		for (int m = 0; m < brazo.Length; m++)
		{
			brazo[m].sprite = sprite3;
		}
		// Whenever the hip or torso sprite is one of these tintable sprites, the method returns
		// early and skips both the weapon and the long hair rolls.
		if (cadera.sprite.name == "punkGirl2_17" && torzo.sprite.name == "punkGirl2_0")
		{
			Color color5 = clothColor[Random.Range(0, clothColor.Length)];
			cadera.color = color5;
			torzo.color = color5;
			return;
		}
		if (cadera.sprite.name == "punkGirl2_17" && torzo.sprite.name != "punkGirl2_0")
		{
			Color color6 = clothColor[Random.Range(0, clothColor.Length)];
			cadera.color = color6;
			return;
		}
		if (cadera.sprite.name != "punkGirl2_17" && torzo.sprite.name == "punkGirl2_0")
		{
			Color color7 = clothColor[Random.Range(0, clothColor.Length)];
			torzo.color = color7;
			return;
		}
		// The roll values are 0 for no weapon, 1 for weapons[0] and 2 for weapons[1]. Values 1 and
		// 2 also set Ataques.idWeapon so the attacks match the weapon.
		switch (provabilidades[Random.Range(0, provabilidades.Length)])
		{
		case 0:
		{
			for (int n = 0; n < weapon.Length; n++)
			{
				weapon[n].SetActive(value: false);
			}
			break;
		}
		case 1:
		{
			Debug.Log("cambiar arma - codigo de pelea: 1");
			ataquesScript.idWeapon = 1;
			for (int num = 0; num < weapon.Length; num++)
			{
				weapon[num].SetActive(value: true);
				weapon[num].GetComponent<SpriteRenderer>().sprite = weapons[0];
			}
			break;
		}
		case 2:
		{
			ataquesScript.idWeapon = 2;
			for (int num2 = 0; num2 < weapon.Length; num2++)
			{
				weapon[num2].SetActive(value: true);
				weapon[num2].GetComponent<SpriteRenderer>().sprite = weapons[1];
			}
			break;
		}
		}
		switch (posibiliHair[Random.Range(0, posibiliHair.Length)])
		{
		case 0:
			longHair.SetActive(value: true);
			break;
		case 1:
			longHair.SetActive(value: false);
			break;
		}
	}

	private void OnDisable()
	{
		brazoPos.transform.eulerAngles = new Vector3(brazoPos.transform.eulerAngles.x, brazoPos.transform.eulerAngles.y, brazoPosZ);
		brazoPos2.transform.eulerAngles = new Vector3(brazoPos2.transform.eulerAngles.x, brazoPos2.transform.eulerAngles.y, brazoPosZ2);
	}
}
