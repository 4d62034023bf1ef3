/*
 * Gives each character a random look when it starts: body-part sprites, matching shoulder pads and
 * mirrored limbs, optional tinted goggles, and sometimes recoloured replacement parts. Choices
 * with odds are drawn from integer tables, where value 1 means "yes". On disable it puts the body
 * parts back to their recorded angles so a reused copy starts from the same pose.
 */
using UnityEngine;

public class randomCustom : MonoBehaviour
{
	public int num;

	public GameObject gafasObj;

	public SpriteRenderer brazo;

	public SpriteRenderer brazo2;

	public SpriteRenderer pierna;

	public SpriteRenderer pierna2;

	public SpriteRenderer pecho;

	public SpriteRenderer cabeza;

	public SpriteRenderer cuerpo;

	public SpriteRenderer hombrera;

	public SpriteRenderer hombrera2;

	public SpriteRenderer gafas;

	public Sprite[] pechos;

	public Sprite[] cabezas;

	public Sprite[] brazos;

	public Sprite[] piernas;

	public Sprite[] cuerpos;

	public Sprite[] hombreras;

	public Sprite[] hombreras2;

	public Sprite[] repuestos;

	public SpriteRenderer[] partesToChange;

	public SpriteRenderer[] sprites;

	public Transform body;

	public Transform head;

	public Transform padre;

	public Transform cadera;

	public Transform arm;

	public Transform arm2;

	public int[] posibilidades;

	public int[] posibilitiesBrazosPiernas;

	public Color[] colores;

	public bool colorChange;

	private Color colorSelected;

	private float bodyZ;

	private float headZ;

	private float caderaZ;

	private float armZ;

	private float bodyY;

	private int posi;

	private void Start()
	{
		// The starting Z angles are stored once so OnDisable can restore the pose after animation
		// has moved these parts.
		bodyZ = body.eulerAngles.z;
		headZ = head.eulerAngles.z;
		caderaZ = cadera.eulerAngles.z;
		cabeza.sprite = cabezas[Random.Range(0, cabezas.Length)];
		pecho.sprite = pechos[Random.Range(0, pechos.Length)];
		pierna.sprite = piernas[Random.Range(0, piernas.Length)];
		brazo.sprite = brazos[Random.Range(0, brazos.Length)];
		cuerpo.sprite = cuerpos[Random.Range(0, cuerpos.Length)];
		// One shared index keeps both shoulder pads a matching pair. The second arm and leg copy
		// the first, so the limbs match too.
		num = Random.Range(0, hombreras.Length);
		hombrera.sprite = hombreras[num];
		hombrera2.sprite = hombreras2[num];
		brazo2.sprite = brazo.sprite;
		pierna2.sprite = pierna.sprite;
		// The odds come from the table contents. For example, {0, 0, 1} gives a 1 in 3 chance of
		// 1. Integer Random.Range excludes its upper bound, so every entry can be picked.
		posi = posibilidades[Random.Range(0, posibilidades.Length)];
		if (posi == 1 && cabeza.sprite.name != "freezerSoldiersS_1")
		{
			// Float Random.Range includes both ends. Each channel is random in 0..1 and alpha
			// stays 1.
			gafas.color = new Vector4(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f), 1f);
		}
		else
		{
			gafasObj.SetActive(false);
		}
		if (!colorChange)
		{
			return;
		}
		// Only these head sprites get a random tint and a matching second roll. Every other head
		// falls through to the fixed-colour roll that uses colores[7].
		if (cabeza.sprite.name == "freezerSoldiersS_7" || cabeza.sprite.name == "freezerSoldiersS_9" || cabeza.sprite.name == "freezerSoldiersS_10")
		{
			colorSelected = colores[Random.Range(0, colores.Length)];
			cabeza.color = colorSelected;
			posi = posibilidades[Random.Range(0, posibilidades.Length)];
			if (posi != 1)
			{
				return;
			}
			// Case 0 replaces every entry in partesToChange. Case 1 replaces only indices 3 and
			// up. Case 2 replaces only indices 0 to 2. Other values change nothing. repuestos must
			// be at least as long as partesToChange because they are paired by index.
			switch (posibilitiesBrazosPiernas[Random.Range(0, posibilitiesBrazosPiernas.Length)])
			{
			case 0:
				for (int j = 0; j < partesToChange.Length; j++)
				{
					partesToChange[j].sprite = repuestos[j];
					partesToChange[j].color = colorSelected;
				}
				break;
			case 1:
				for (int k = 0; k < partesToChange.Length; k++)
				{
					if (k > 2)
					{
						partesToChange[k].sprite = repuestos[k];
						partesToChange[k].color = colorSelected;
					}
				}
				break;
			case 2:
				for (int l = 0; l < partesToChange.Length; l++)
				{
					if (l < 3)
					{
						partesToChange[l].sprite = repuestos[l];
						partesToChange[l].color = colorSelected;
					}
				}
				break;
			}
			return;
		}
		posi = posibilidades[Random.Range(0, posibilidades.Length)];
		if (posi == 1)
		{
			for (int i = 0; i < partesToChange.Length; i++)
			{
				partesToChange[i].sprite = repuestos[i];
				// Needs colores to hold at least 8 entries.
				partesToChange[i].color = colores[7];
			}
		}
	}

	/// <summary>
	/// Same draws as Start, except the tinted-head branch always replaces every part instead of
	/// rolling among the three subsets.
	/// </summary>
	private void aspecto()
	{
		cabeza.sprite = cabezas[Random.Range(0, cabezas.Length)];
		pecho.sprite = pechos[Random.Range(0, pechos.Length)];
		pierna.sprite = piernas[Random.Range(0, piernas.Length)];
		brazo.sprite = brazos[Random.Range(0, brazos.Length)];
		cuerpo.sprite = cuerpos[Random.Range(0, cuerpos.Length)];
		num = Random.Range(0, hombreras.Length);
		hombrera.sprite = hombreras[num];
		hombrera2.sprite = hombreras2[num];
		brazo2.sprite = brazo.sprite;
		pierna2.sprite = pierna.sprite;
		posi = posibilidades[Random.Range(0, posibilidades.Length)];
		if (posi == 1 && cabeza.sprite.name != "freezerSoldiersS_1")
		{
			gafas.color = new Vector4(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f), 1f);
		}
		else
		{
			gafasObj.SetActive(false);
		}
		if (!colorChange)
		{
			return;
		}
		if (cabeza.sprite.name == "freezerSoldiersS_7" || cabeza.sprite.name == "freezerSoldiersS_9" || cabeza.sprite.name == "freezerSoldiersS_10")
		{
			colorSelected = colores[Random.Range(0, colores.Length)];
			cabeza.color = colorSelected;
			posi = posibilidades[Random.Range(0, posibilidades.Length)];
			if (posi != 1)
			{
				return;
			}
			for (int i = 0; i < partesToChange.Length; i++)
			{
				partesToChange[i].sprite = repuestos[i];
				partesToChange[i].color = colorSelected;
			}
			return;
		}
		posi = posibilidades[Random.Range(0, posibilidades.Length)];
		if (posi != 1)
		{
			return;
		}
		for (int j = 0; j < partesToChange.Length; j++)
		{
			partesToChange[j].sprite = repuestos[j];
			partesToChange[j].color = colores[7];
		}
	}

	private void OnDisable()
	{
		// The body snaps back to padre's position and the stored Z angles. The arms get a fresh
		// integer angle from 280 to 299, because their start angles were never stored.
		body.position = padre.position;
		body.eulerAngles = new Vector3(body.transform.eulerAngles.x, body.transform.eulerAngles.y, bodyZ);
		head.eulerAngles = new Vector3(head.transform.eulerAngles.x, head.transform.eulerAngles.y, headZ);
		cadera.eulerAngles = new Vector3(cadera.transform.eulerAngles.x, cadera.transform.eulerAngles.y, caderaZ);
		arm.eulerAngles = new Vector3(arm.transform.eulerAngles.x, arm.transform.eulerAngles.y, Random.Range(280, 300));
		arm2.eulerAngles = new Vector3(arm2.transform.eulerAngles.x, arm2.transform.eulerAngles.y, Random.Range(280, 300));
	}
}
