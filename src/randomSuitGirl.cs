/*
 * Dresses a character at start with random sprites and colours for torso, chest, hips, face, hair
 * and limbs, then may hand it a weapon and long hair. Some sprite names pick special tint rules.
 * On disable it sets the two arm pivots to angles rolled once at start.
 */
using UnityEngine;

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
			weapon[i].SetActive(false);
		}
		// Integer ranges exclude the upper bound, so the values fall in -200..-101 and -110..-51.
		// They are rolled once and reused on every disable.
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
		// Only the first hair renderer gets a new sprite, but every hair renderer takes the same
		// colour below.
		hair[0].sprite = cabellos[Random.Range(0, cabellos.Length)];
		Sprite spritePierna = piernas[Random.Range(0, piernas.Length)];
		Sprite spritePantorrilla = pantorrillas[Random.Range(0, pantorrillas.Length)];
		Sprite spriteBrazo = brazos[Random.Range(0, brazos.Length)];
		Sprite spriteBrazoUp = BrazosUp[Random.Range(0, BrazosUp.Length)];
		Color colorPelo = hairColor[Random.Range(0, hairColor.Length)];
		Color colorRopa = clothColor[Random.Range(0, clothColor.Length)];
		for (int i = 0; i < hair.Length; i++)
		{
			hair[i].color = colorPelo;
		}
		for (int j = 0; j < brazoSuperior.Length; j++)
		{
			brazoSuperior[j].sprite = spriteBrazoUp;
		}
		for (int k = 0; k < pierna.Length; k++)
		{
			pierna[k].sprite = spritePierna;
			// Only this leg sprite takes the cloth tint. colorRopa is reused for the matching calf.
			if (spritePierna.name == "punkGirl2_26")
			{
				pierna[k].color = colorRopa;
			}
		}
		// The calves get their own colour roll, separate from colorRopa, unless they are paired
		// with the tinted leg below.
		Color colorPantorrilla = clothColor[Random.Range(0, clothColor.Length)];
		for (int l = 0; l < pantorilla.Length; l++)
		{
			pantorilla[l].sprite = spritePantorrilla;
			// Calf "_29" worn with leg "_26" is swapped for pantorrillas[0] and shares the leg's
			// cloth colour. Calf "_31" keeps its existing colour. Every other calf gets
			// colorPantorrilla.
			if (spritePantorrilla.name == "punkGirl2_29" && spritePierna.name == "punkGirl2_26")
			{
				pantorilla[l].sprite = pantorrillas[0];
				pantorilla[l].color = colorRopa;
			}
			else if (spritePantorrilla.name != "punkGirl2_31")
			{
				pantorilla[l].color = colorPantorrilla;
			}
		}
		for (int m = 0; m < brazo.Length; m++)
		{
			brazo[m].sprite = spriteBrazo;
		}
		// Each of these three branches returns early. In those cases the weapon and hair rolls
		// below are skipped, so the weapons stay hidden as Start left them and longHair keeps its
		// current state.
		if (cadera.sprite.name == "punkGirl2_17" && torzo.sprite.name == "punkGirl2_0")
		{
			Color colorTraje = clothColor[Random.Range(0, clothColor.Length)];
			cadera.color = colorTraje;
			torzo.color = colorTraje;
			return;
		}
		if (cadera.sprite.name == "punkGirl2_17" && torzo.sprite.name != "punkGirl2_0")
		{
			cadera.color = clothColor[Random.Range(0, clothColor.Length)];
			return;
		}
		if (cadera.sprite.name != "punkGirl2_17" && torzo.sprite.name == "punkGirl2_0")
		{
			torzo.color = clothColor[Random.Range(0, clothColor.Length)];
			return;
		}
		// A weighted table, as with posibiliHair. Values 1 and 2 set the attack id and show every
		// weapon with weapons[0] or weapons[1], so weapons needs at least 2 entries. Each weapon
		// object also needs a SpriteRenderer.
		switch (provabilidades[Random.Range(0, provabilidades.Length)])
		{
		case 0:
		{
			for (int n = 0; n < weapon.Length; n++)
			{
				weapon[n].SetActive(false);
			}
			break;
		}
		case 1:
		{
			Debug.Log("cambiar arma - codigo de pelea: 1");
			ataquesScript.idWeapon = 1;
			for (int i = 0; i < weapon.Length; i++)
			{
				weapon[i].SetActive(true);
				weapon[i].GetComponent<SpriteRenderer>().sprite = weapons[0];
			}
			break;
		}
		case 2:
		{
			ataquesScript.idWeapon = 2;
			for (int i = 0; i < weapon.Length; i++)
			{
				weapon[i].SetActive(true);
				weapon[i].GetComponent<SpriteRenderer>().sprite = weapons[1];
			}
			break;
		}
		}
		switch (posibiliHair[Random.Range(0, posibiliHair.Length)])
		{
		case 0:
			longHair.SetActive(true);
			break;
		case 1:
			longHair.SetActive(false);
			break;
		}
	}

	private void OnDisable()
	{
		// Only Z is replaced. X and Y keep whatever the pivots hold at disable time.
		brazoPos.transform.eulerAngles = new Vector3(brazoPos.transform.eulerAngles.x, brazoPos.transform.eulerAngles.y, brazoPosZ);
		brazoPos2.transform.eulerAngles = new Vector3(brazoPos2.transform.eulerAngles.x, brazoPos2.transform.eulerAngles.y, brazoPosZ2);
	}
}
