// Builders for the enemy shots and their pools, the random looks and the standalone chaser: the
// objects a stage scene would hold for them, with the fields the scene would give them.
using System.Collections.Generic;
using UnityEngine;

public static partial class Escena
{
	/// <summary>A fresh stage with the fighter alone (its enemy put away) and the shot pools.</summary>
	public static warrior EtapaDisparos()
	{
		return NuevaEtapa("stage1", () => { GameObject.Find("enemigo").SetActive(false); PoolsDisparos(); });
	}

	/// <summary>The stage's pools: enemy bullets (poolObject), hits, straight blasts and special
	/// enemies (poolObjectEnemies).</summary>
	public static void PoolsDisparos()
	{
		GameObject bala = Prefab("bala", "cenemigo", typeof(Rigidbody), typeof(SphereCollider), typeof(TrailRenderer), typeof(EllipsoidParticleEmitter), typeof(balaredonda));
		bala.GetComponent<Rigidbody>().useGravity = false;
		bala.GetComponent<SphereCollider>().isTrigger = true;
		bala.GetComponent<SphereCollider>().radius = 0.15f;
		Rellenar(bala.GetComponent<balaredonda>(), "mCnnon", "cannonn").velocidad = 60;
		bala.GetComponent<balaredonda>().velocidadY = 0;
		Activar(Nuevo("poolObject", typeof(poolObject)), g => { g.GetComponent<poolObject>().crearBalasEnemigas = true; g.GetComponent<poolObject>().balasEnemigas = bala; });
		poolObjectEnemies p = PoolEfectos();
		p.idActivasion = 0;
		p.idBasicEnemies = 2;
		p.mediumEnemie = new GameObject[0];
		p.specialEnemi = Prefab("especial", "enemigo");
	}

	/// <summary>A turret whose trigger is its range; it fires along the line from its cannon to fin.</summary>
	public static staticEnemie Torreta(Vector3 pos, Vector3 fin)
	{
		GameObject g = Nuevo("torreta", typeof(BoxCollider), typeof(staticEnemie));
		g.tag = "enemigo";
		g.transform.position = pos;
		BoxCollider rango = g.GetComponent<BoxCollider>();
		rango.isTrigger = true; rango.size = new Vector3(10, 3, 3);
		staticEnemie t = g.GetComponent<staticEnemie>();
		t.canon = Hijo(g, "canon").transform;
		t.canon.localPosition = new Vector3(-0.5f, 0.6f, 0);
		t.inicio = t.canon.gameObject;
		t.fin = new GameObject("fin");
		t.fin.transform.position = fin;
		t.can = Hijo(g, "can").transform;
		Activar(g);
		return t;
	}

	/// <summary>A spawner that fires one instantiated machine-gun shot when enabled.</summary>
	public static powerGenStandar Metralla(Vector3 pos)
	{
		GameObject tiro = Prefab("metralla", "Untagged", typeof(Rigidbody), typeof(SphereCollider), typeof(SpriteRenderer), typeof(MachingunPowers));
		tiro.GetComponent<Rigidbody>().useGravity = false;
		tiro.GetComponent<SphereCollider>().isTrigger = true;
		tiro.GetComponent<SphereCollider>().radius = 0.1f;
		MachingunPowers m = tiro.GetComponent<MachingunPowers>();
		m.posX = m.posY = m.posZ = 0;
		m.explotion = Prefab("explosion", "Untagged", typeof(SpriteRenderer));
		GameObject g = Nuevo("generador", typeof(powerGenStandar));
		g.transform.position = pos;
		powerGenStandar p = g.GetComponent<powerGenStandar>();
		p.poder = tiro; p.idTipoPoder = 2; p.generadorPosicion = g.transform;
		Activar(g);
		return p;
	}

	/// <summary>The wave director of a stage, with its spawn offsets.</summary>
	public static scennariosToDo DirectorDisparos()
	{
		GameObject g = Nuevo("scennariosToDo", typeof(AudioSource), typeof(scennariosToDo));
		scennariosToDo s = Rellenar(g.GetComponent<scennariosToDo>());
		s.firstEnemigos = new List<GameObject>(); s.secondEnemigos = new List<GameObject>();
		s.distancia = new float[] { 4 };
		Activar(g);
		return s;
	}

	static Sprite[] Sprites(string nombre, params int[] n)
	{
		Sprite[] r = new Sprite[n.Length];
		for (int i = 0; i < n.Length; i++) r[i] = new Sprite { name = nombre + "_" + n[i] };
		return r;
	}

	/// <summary>A soldier with its parts and the sprite and colour sets it picks from.</summary>
	public static randomCustom Soldado(Vector3 pos)
	{
		GameObject g = Nuevo("soldado", typeof(randomCustom));
		g.transform.position = pos;
		randomCustom r = g.GetComponent<randomCustom>();
		Rellenar(r, "gafasObj", "partesToChange", "sprites");
		r.gafasObj = r.gafas.gameObject;
		r.partesToChange = new[] { r.brazo, r.brazo2, r.pierna, r.pierna2 };
		r.cabezas = Sprites("freezerSoldiersS", 7, 9, 10);
		r.pechos = Sprites("pecho", 0, 1); r.brazos = Sprites("brazo", 0, 1); r.piernas = Sprites("pierna", 0, 1);
		r.cuerpos = Sprites("cuerpo", 0, 1); r.hombreras = Sprites("hombrera", 0, 1); r.hombreras2 = Sprites("hombreraB", 0, 1);
		r.repuestos = Sprites("repuesto", 0, 1, 2, 3);
		r.posibilidades = new[] { 1 }; r.posibilitiesBrazosPiernas = new[] { 0 };
		r.colores = new[] { Color.red, new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0), Color.cyan, new Color(1, 0, 1), Color.gray, Color.white };
		r.colorChange = true;
		Activar(g);
		return r;
	}

	/// <summary>The punk girl with her parts, her weapons and her Ataques.</summary>
	public static randomSuitGirl ChicaPunk(Vector3 pos)
	{
		GameObject g = Nuevo("chicaPunk", typeof(Ataques), typeof(randomSuitGirl));
		g.transform.position = pos;
		randomSuitGirl r = g.GetComponent<randomSuitGirl>();
		Rellenar(r, "weapon");
		r.weapon = new[] { Hijo(g, "arma", typeof(SpriteRenderer)) };
		r.torzos = Sprites("punkGirl2", 1, 2); r.caderas = Sprites("punkGirl2", 18, 19);
		r.piernas = Sprites("punkGirl2", 26, 27); r.pantorrillas = Sprites("punkGirl2", 29, 31);
		r.weapons = Sprites("arma", 0, 1);
		r.hairColor = new[] { Color.red, Color.black }; r.clothColor = new[] { new Color(0, 0, 1), new Color(0, 1, 0) };
		r.provabilidades = new[] { 1, 2 }; r.posibiliHair = new[] { 0, 1 };
		Activar(g);
		return r;
	}

	/// <summary>The standalone chaser on its NavMeshAgent, set on the fighter.</summary>
	public static enemigo Perseguidor(Vector3 pos, Transform luchador)
	{
		GameObject g = Nuevo("perseguidor", typeof(Rigidbody), typeof(BoxCollider), typeof(Animator), typeof(AudioSource), typeof(NavMeshAgent), typeof(enemigo));
		g.tag = "enemigo";
		g.transform.position = pos;
		Caja(g.GetComponent<BoxCollider>());
		g.GetComponent<Rigidbody>().freezeRotation = true;
		enemigo e = Rellenar(g.GetComponent<enemigo>(), "n_warrior");
		e.n_warrior = luchador;
		e.painClip.length = 0.4f; e.parar.length = 0.5f;
		Activar(g);
		return e;
	}

	/// <summary>A hitbox of side lado with the given tag, as the blows carry (a fighter's fist, an
	/// enemy's, an explosion; a boulder is solid).</summary>
	public static GameObject Golpe(Vector3 pos, string tag, float lado = 1f, bool trigger = true)
	{
		GameObject g = new GameObject("golpe", typeof(BoxCollider));
		g.tag = tag;
		g.GetComponent<BoxCollider>().isTrigger = trigger;
		g.GetComponent<BoxCollider>().size = Vector3.one * lado;
		g.transform.position = pos;
		return g;
	}
}
