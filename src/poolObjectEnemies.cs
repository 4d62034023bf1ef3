/*
 * Builds pools of disabled copies of enemy, power, hit and explosion prefabs at startup, then
 * hands out inactive copies on request so objects are reused instead of created each time. A
 * single shared instance in poolEnemies is the entry point for other scripts. Start decides which
 * pools exist, each crear method fills one list, and each Get method scans its list for the first
 * copy that is not active in the hierarchy. Most Get methods add one more copy when none is free
 * and willGrow is true. Callers get a disabled object and activate it themselves.
 */
using System.Collections.Generic;
using UnityEngine;

public class poolObjectEnemies : MonoBehaviour
{
	/// <summary>
	/// Shared access point set in Awake. Other scripts call
	/// poolObjectEnemies.poolEnemies.GetBasicPower() and similar methods through it.
	/// </summary>
	public static poolObjectEnemies poolEnemies;

	public int PooledAmount = 15;

	private List<GameObject> PolList;

	private List<GameObject> ices;

	public bool willGrow = true;

	public int idBasicEnemies;

	public int idActivasion;

	public GameObject enemigos;

	public GameObject enemigoBasic2;

	public GameObject enemigoBasic3;

	public GameObject[] mediumEnemie;

	private List<GameObject> eneMedioList;

	public GameObject enemigoMedio;

	public GameObject specialEnemi;

	public GameObject[] basicEnemiesArray;

	private List<GameObject> SpeEnemieList;

	public GameObject basicPowers;

	private List<GameObject> basicPowerList;

	public GameObject hit;

	private List<GameObject> hitList;

	public GameObject xpltion;

	private List<GameObject> plotionList;

	public GameObject xploEnemy;

	private List<GameObject> enemyPlotionList;

	private void Awake()
	{
		// The first instance to wake claims the static slot and later instances leave it alone.
		// Unity's bool test on a destroyed object is false, so a destroyed holder gets replaced.
		if (!poolEnemies)
		{
			poolEnemies = this;
		}
	}

	private void Start()
	{
		// With idActivasion 1, the enemy, medium, special and power lists are never created, so
		// their Get methods and hideSpecialEnemies must not be called on that instance. Hit and
		// explosion pools are built in either case.
		switch (idActivasion)
		{
		case 0:
			crearEnemies();
			crearEnemiesMedio();
			crearSpecialEnemies();
			if (basicPowers)
			{
				crearBasicPowers();
			}
			break;
		case 1:
			break;
		}
		if (hit)
		{
			crearHits();
		}
		if (xpltion)
		{
			crearXplotions();
		}
		if (xploEnemy)
		{
			crearXplotionsEnemy();
		}
	}

	public void crearEnemies()
	{
		PolList = new List<GameObject>();
		// Each pass adds one copy of every prefab for the chosen mode. With PooledAmount 15, mode
		// 0 gives 30 objects, mode 3 gives 45, and mode 1 gives 15 times basicEnemiesArray.Length.
		// Other values add nothing, so the list starts empty.
		for (int i = 0; i < PooledAmount; i++)
		{
			switch (idBasicEnemies)
			{
			case 0:
			{
				GameObject enemigo = Instantiate(enemigos);
				enemigo.SetActive(false);
				PolList.Add(enemigo);
				GameObject basico2 = Instantiate(enemigoBasic2);
				basico2.SetActive(false);
				PolList.Add(basico2);
				break;
			}
			case 1:
			{
				for (int j = 0; j < basicEnemiesArray.Length; j++)
				{
					GameObject copia = Instantiate(basicEnemiesArray[j]);
					copia.SetActive(false);
					PolList.Add(copia);
				}
				break;
			}
			case 3:
			{
				GameObject enemigo = Instantiate(enemigos);
				enemigo.SetActive(false);
				PolList.Add(enemigo);
				GameObject basico2 = Instantiate(enemigoBasic2);
				basico2.SetActive(false);
				PolList.Add(basico2);
				GameObject basico3 = Instantiate(enemigoBasic3);
				basico3.SetActive(false);
				PolList.Add(basico3);
				break;
			}
			}
		}
	}

	public void crearHits()
	{
		hitList = new List<GameObject>();
		// Fixed size of 8 regardless of PooledAmount. GetHits never adds to this list, so at most
		// 8 hits can be out at once.
		for (int i = 0; i < 8; i++)
		{
			GameObject copia = Instantiate(hit);
			copia.SetActive(false);
			hitList.Add(copia);
		}
	}

	public void crearXplotions()
	{
		plotionList = new List<GameObject>();
		for (int i = 0; i < 4; i++)
		{
			GameObject copia = Instantiate(xpltion);
			copia.SetActive(false);
			plotionList.Add(copia);
		}
	}

	public void crearXplotionsEnemy()
	{
		enemyPlotionList = new List<GameObject>();
		for (int i = 0; i < 4; i++)
		{
			GameObject copia = Instantiate(xploEnemy);
			copia.SetActive(false);
			enemyPlotionList.Add(copia);
		}
	}

	public void crearBasicPowers()
	{
		basicPowerList = new List<GameObject>();
		for (int i = 0; i < 8; i++)
		{
			GameObject copia = Instantiate(basicPowers);
			copia.SetActive(false);
			basicPowerList.Add(copia);
		}
	}

	public void crearSpecialEnemies()
	{
		SpeEnemieList = new List<GameObject>();
		for (int i = 0; i < PooledAmount; i++)
		{
			GameObject copia = Instantiate(specialEnemi);
			copia.SetActive(false);
			SpeEnemieList.Add(copia);
		}
	}

	public void hideSpecialEnemies()
	{
		// Needs crearSpecialEnemies to have run first. It calls morir on every copy in the list,
		// active or not, and each copy must carry a saludMalotes component.
		for (int i = 0; i < SpeEnemieList.Count; i++)
		{
			SpeEnemieList[i].GetComponent<saludMalotes>().morir();
		}
	}

	public void crearEnemiesMedio()
	{
		eneMedioList = new List<GameObject>();
		for (int i = 0; i < PooledAmount; i++)
		{
			// One copy of each medium prefab per pass. With PooledAmount 15 and 2 prefabs this
			// gives 30 objects, in order A, B, A, B and so on.
			for (int j = 0; j < mediumEnemie.Length; j++)
			{
				GameObject copia = Instantiate(mediumEnemie[j]);
				copia.SetActive(false);
				eneMedioList.Add(copia);
			}
		}
	}

	public GameObject GetXplotionsEnemy()
	{
		for (int i = 0; i < enemyPlotionList.Count; i++)
		{
			if (!enemyPlotionList[i].activeInHierarchy)
			{
				return enemyPlotionList[i];
			}
		}
		// The pool grows by one when it is exhausted. The new copy is disabled like the others, so
		// callers place it before activating it.
		if (willGrow)
		{
			GameObject copia = Instantiate(xploEnemy);
			copia.SetActive(false);
			enemyPlotionList.Add(copia);
			return copia;
		}
		return null;
	}

	public GameObject GetXplotions()
	{
		for (int i = 0; i < plotionList.Count; i++)
		{
			if (!plotionList[i].activeInHierarchy)
			{
				return plotionList[i];
			}
		}
		if (willGrow)
		{
			GameObject copia = Instantiate(xpltion);
			copia.SetActive(false);
			plotionList.Add(copia);
			return copia;
		}
		return null;
	}

	public GameObject GetHits()
	{
		// Unlike the other getters, this one does not grow. When all hits are active it returns
		// null, so callers must check for null.
		for (int i = 0; i < hitList.Count; i++)
		{
			if (!hitList[i].activeInHierarchy)
			{
				return hitList[i];
			}
		}
		return null;
	}

	public GameObject GetBasicPower()
	{
		for (int i = 0; i < basicPowerList.Count; i++)
		{
			if (!basicPowerList[i].activeInHierarchy)
			{
				return basicPowerList[i];
			}
		}
		if (willGrow)
		{
			GameObject copia = Instantiate(basicPowers);
			copia.SetActive(false);
			basicPowerList.Add(copia);
			return copia;
		}
		return null;
	}

	public GameObject GetPooledEnemigosSpecials()
	{
		for (int i = 0; i < SpeEnemieList.Count; i++)
		{
			if (!SpeEnemieList[i].activeInHierarchy)
			{
				return SpeEnemieList[i];
			}
		}
		if (willGrow)
		{
			GameObject copia = Instantiate(specialEnemi);
			copia.SetActive(false);
			SpeEnemieList.Add(copia);
			return copia;
		}
		return null;
	}

	public GameObject GetPooledEnemigosMedio()
	{
		for (int i = 0; i < eneMedioList.Count; i++)
		{
			if (!eneMedioList[i].activeInHierarchy)
			{
				return eneMedioList[i];
			}
		}
		if (willGrow)
		{
			// The growth copy always comes from enemigoMedio, not from the mediumEnemie array that
			// filled the list at startup.
			GameObject copia = Instantiate(enemigoMedio);
			copia.SetActive(false);
			eneMedioList.Add(copia);
			return copia;
		}
		return null;
	}

	public GameObject GetPooledEnemigos()
	{
		for (int i = 0; i < PolList.Count; i++)
		{
			if (!PolList[i].activeInHierarchy)
			{
				return PolList[i];
			}
		}
		if (willGrow)
		{
			// Growth always adds a copy of enemigos, whatever idBasicEnemies chose at startup.
			GameObject copia = Instantiate(enemigos);
			copia.SetActive(false);
			PolList.Add(copia);
			return copia;
		}
		return null;
	}
}
