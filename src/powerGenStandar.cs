/*
 * Fires enemy projectiles each time this object is enabled, with the mode chosen by idTipoGen.
 * Mode 0 instantiates the poder prefab once. Modes 1 and 2 start a repeating shot from poolObject.
 * Mode 3 takes one basic power from poolObjectEnemies. Disabling the object stops any repeat.
 */
using UnityEngine;

public class powerGenStandar : MonoBehaviour
{
	public GameObject poder;

	public Transform generadorPosicion;

	public float tiempoDisparo = 0.6f;

	public int idTipoPoder;

	public int rotacionY;

	public int valorY;

	public int idTipoGen;

	private bool activar;

	private void OnEnable()
	{
		switch (idTipoGen)
		{
		case 0:
			switch (idTipoPoder)
			{
			case 0:
				// transform.rotation.y is the quaternion's y component, not an Euler angle. Facing
				// 0° gives 0 and a 180° Y turn gives ±1, and here that value is compared with the
				// integer valorY.
				if (transform.rotation.y != valorY && rotacionY == 0)
				{
					// The flag is written on the prefab's component before Instantiate, so the new
					// copy starts with it.
					poder.GetComponent<basicEnemiePoder>().inversa = true;
				}
				else
				{
					poder.GetComponent<basicEnemiePoder>().inversa = false;
				}
				break;
			case 1:
				poder.GetComponent<balaredonda>().asignar(gameObject, warrior.Twarrior.gameObject);
				break;
			}
			Instantiate(poder, generadorPosicion.transform.position, Quaternion.identity);
			break;
		case 1:
			activar = true;
			disparar();
			break;
		case 2:
			activar = true;
			disparar2();
			break;
		case 3:
			genBalasBasic();
			break;
		}
	}

	private void genBalasBasic()
	{
		GameObject basicPower = poolObjectEnemies.poolEnemies.GetBasicPower();
		if (basicPower == null)
		{
			return;
		}
		basicPower.transform.position = generadorPosicion.position;
		basicPower.transform.rotation = transform.rotation;
		// With rotacionY 0, a turned generator gives inversa true. With rotacionY 1 the mapping
		// flips. Any other value leaves inversa as the pooled object last had it.
		switch (rotacionY)
		{
		case 0:
			if (transform.rotation.y != 0f)
			{
				basicPower.GetComponent<basicEnemiePoder>().inversa = true;
			}
			else
			{
				basicPower.GetComponent<basicEnemiePoder>().inversa = false;
			}
			break;
		case 1:
			if (transform.rotation.y != 0f)
			{
				basicPower.GetComponent<basicEnemiePoder>().inversa = false;
			}
			else
			{
				basicPower.GetComponent<basicEnemiePoder>().inversa = true;
			}
			break;
		}
		// Placement and direction are set while the object is still disabled, so it appears in
		// place on activation.
		basicPower.SetActive(true);
	}

	private void genBalas()
	{
		GameObject balasE = poolObject.Current.GetBalasE2();
		if (balasE != null)
		{
			balasE.transform.position = generadorPosicion.position;
			balasE.SetActive(true);
		}
	}

	private void genBalas2()
	{
		GameObject balasE = poolObject.Current.GetBalasE3();
		if (balasE != null)
		{
			balasE.transform.position = generadorPosicion.position;
			balasE.SetActive(true);
		}
	}

	public void disparar()
	{
		// Each call fires once and schedules the next one tiempoDisparo seconds later. OnDisable
		// clears activar and cancels the pending Invoke, which ends the loop.
		if (activar)
		{
			genBalas();
			Invoke("disparar", tiempoDisparo);
		}
	}

	public void disparar2()
	{
		if (activar)
		{
			genBalas2();
			Invoke("disparar2", tiempoDisparo);
		}
	}

	private void OnDisable()
	{
		CancelInvoke();
		activar = false;
	}
}
