// The boss stages, as their scenes would hold them: the arena with the HUD, game state, camera,
// the fighter (with its beam) and the pools, then the main boss with its states, its beam, its
// volley and its companion, or the medium boss with its states, its big ki attack and the stage's
// scenario.
using UnityEngine;

public static partial class Escena
{
	/// <summary>A fresh boss arena with the fighter at x 0; the boss is added by Jefe or JefeMedio.</summary>
	public static warrior EtapaJefes()
	{
		// Every boss arena starts by resetting the engine, then builds the shared pieces in a
		// fixed order; the camera and fighter are added after Hud and Juego, and the pools come
		// last.
		Engine.Reset();
		Persistentes();
		Suelo();
		// The limits span x from -8 to 8, which is 16 units wide and centred on the fighter's
		// start at x 0.
		Activar(Nuevo("limites", typeof(limites)), g => { limites l = g.GetComponent<limites>(); l.minX = -8; l.maxX = 8; });
		Hud();
		estadoJuego e = Juego();
		// The added Animator is switched off at once, so the KO background gets one without
		// playing anything.
		e.koBacground.AddComponent<Animator>().enabled = false;
		e.terreno = new GameObject("terreno").AddComponent<Terrain>();
		Camara();
		warrior w = Luchador(Vector3.zero);
		// This is the three-argument Rayo with boss false, so this beam is tagged kame and its
		// namepoderEnemigo is badBigPower.
		w.kamePower = Rayo("kameha", "kame", false);
		w.podPosition = Hijo(w.gameObject, "podPosition").transform;
		// The shot point sits half a unit ahead of the fighter and half a unit up, in its local
		// space.
		w.podPosition.localPosition = new Vector3(0.5f, 0.5f, 0);
		// The round bullet is tagged cenemigo2, the same tag as the main boss's hit box. It has no
		// gravity, a 0.1 trigger sphere and velocidad 60, and it becomes the prefab of
		// poolObject.poderes.
		GameObject bala = Prefab("bala", "cenemigo2", typeof(Rigidbody), typeof(SphereCollider), typeof(balaredonda));
		bala.GetComponent<Rigidbody>().useGravity = false;
		bala.GetComponent<SphereCollider>().isTrigger = true;
		bala.GetComponent<SphereCollider>().radius = 0.1f;
		bala.GetComponent<balaredonda>().velocidad = 60;
		Activar(Nuevo("pools", typeof(AudioSource), typeof(poolObject), typeof(poolObjectEnemies)), g =>
		{
			g.GetComponent<poolObject>().poderes = bala;
			poolObjectEnemies p = g.GetComponent<poolObjectEnemies>();
			// PooledAmount is set to 0 for the enemies' pool, which here only gets its hit and
			// explosion prefabs.
			p.PooledAmount = 0;
			p.hit = Prefab("hit", "Untagged", typeof(SpriteRenderer));
			p.xpltion = Prefab("explosion", "Untagged", typeof(SpriteRenderer));
		});
		return w;
	}

	/// <summary>A beam for the pools: the fighter's (tag kame) or the boss's (badBigPower).</summary>
	public static GameObject Rayo(string name, string tag, bool boss)
	{
		// This overload takes a bool instead of the int nume of the mover's Rayo. It sets no nume
		// and no velocidad, only velWithTarget.
		GameObject g = Prefab(name, tag, typeof(Rigidbody), typeof(BoxCollider), typeof(EllipsoidParticleEmitter), typeof(poder));
		g.GetComponent<Rigidbody>().useGravity = false;
		g.GetComponent<BoxCollider>().isTrigger = true;
		g.GetComponent<BoxCollider>().size = new Vector3(1, 0.8f, 0.8f);
		poder p = g.GetComponent<poder>();
		// p.pod points the poder at itself.
		p.kame = true; p.boss = boss; p.pod = p; p.velWithTarget = 60;
		// Each beam names the other side's beam tag. The boss beam (true) gets "kame", the
		// fighter's tag, and the fighter's beam gets "badBigPower", the boss beam's tag.
		p.namepoderEnemigo = boss ? "kame" : "badBigPower";
		p.choqueExplotion = Prefab("choque", "Untagged", typeof(SpriteRenderer));
		// The trail child carries both a TrailRenderer and its own emitter.
		p.cola = Hijo(g, "cola", typeof(TrailRenderer), typeof(EllipsoidParticleEmitter));
		return g;
	}

	/// <summary>The fighter's energy orb for its special (idTipoKame 1): rises, hovers, falls.</summary>
	public static GameObject Orbe()
	{
		GameObject g = Prefab("orbe", "kame", typeof(Rigidbody), typeof(SphereCollider), typeof(SpriteRenderer), typeof(EllipsoidParticleEmitter), typeof(specialPower));
		g.GetComponent<Rigidbody>().useGravity = false;
		g.GetComponent<SphereCollider>().isTrigger = true;
		g.GetComponent<SphereCollider>().radius = 0.2f;
		specialPower p = g.GetComponent<specialPower>();
		p.velocidad = 2; p.rangoX = 2;
		p.explotion = Hijo(g, "explosion", typeof(SpriteRenderer));
		// The explosion child starts inactive, so only the orb shows until the explosion is
		// switched on.
		p.explotion.SetActive(false);
		return g;
	}

	/// <summary>The main boss, its states disabled until its machine starts one, and its companion.</summary>
	public static stateMachineBoss Jefe(Vector3 pos)
	{
		// All states, health and knock-down live on this one object, so the fields below can link
		// them to each other with GetComponent.
		GameObject g = Nuevo("realBody", typeof(Rigidbody), typeof(CapsuleCollider), typeof(Animator), typeof(AudioSource), typeof(SpriteRenderer),
			typeof(TrailRenderer), typeof(NavMeshAgent), typeof(stateMachineBoss), typeof(bossFollow), typeof(ataquesBoss), typeof(enemieCombo),
			typeof(alejarBoss), typeof(bossFly), typeof(bossSpecialAtacks), typeof(bossSuperAtack), typeof(saludBoss), typeof(Avatido));
		// The boss gets tag enemigo and layer 9. JefeMedio sets the same tag but no layer.
		g.tag = "enemigo"; g.layer = 9;
		g.transform.position = pos;
		CapsuleCollider c = g.GetComponent<CapsuleCollider>();
		c.center = new Vector3(0, 0.5f, 0); c.radius = 0.25f; c.height = 1;
		g.GetComponent<Rigidbody>().freezeRotation = true;
		g.GetComponent<Rigidbody>().drag = 2;
		stateMachineBoss m = g.GetComponent<stateMachineBoss>();
		// The chained assignment makes bossFollow both the follow state and the initial state.
		m.enemieFollow = m.inicialState = g.GetComponent<bossFollow>();
		m.ataques = g.GetComponent<ataquesBoss>();
		m.comboSpecial = g.GetComponent<enemieCombo>();
		m.alejar = g.GetComponent<alejarBoss>();
		m.volar = g.GetComponent<bossFly>();
		m.specialAtack = g.GetComponent<bossSpecialAtacks>();
		m.superAtack = g.GetComponent<bossSuperAtack>();
		m.Avatido = g.GetComponent<Avatido>();
		// The ground mask has only the CapaSuelo bit set; if CapaSuelo were 8, the mask would be
		// 256.
		m.mascaraSuelo = 1 << CapaSuelo;
		m.comprobadorRadio = 0.2f;
		m.kamePower = Rayo("rayoJefe", "badBigPower", true);
		// inicialState is the same bossFollow as enemieFollow, so this one list turns off every
		// state, including the initial one.
		foreach (MonoBehaviour s in new[] { m.enemieFollow, m.ataques, m.comboSpecial, m.alejar, m.volar, m.specialAtack, m.superAtack, m.Avatido }) s.enabled = false;

		ataquesBoss a = g.GetComponent<ataquesBoss>();
		a.strongAnimation = new AnimationClip("strong", 0.6f);
		a.basic2Animatios = new AnimationClip("basic2", 0.5f);
		a.basic3Animation = new AnimationClip("basic3", 0.5f);
		a.Min = 0.3f; a.Max = 0.6f;
		// posibilidades has one element, so any pick from it always gives 1. The single-entry
		// arrays set later work the same way.
		a.posibilidades = new[] { 1 };
		enemieCombo combo = g.GetComponent<enemieCombo>();
		combo.idMachine = 2; combo.golpe1Clip = new AnimationClip("basic", 0.5f);
		alejarBoss al = g.GetComponent<alejarBoss>();
		al.probabilidadesAlejar = new[] { 0 };
		al.bigAttacks = new[] { new AnimationClip("lanza", 1f) };
		al.basicPowerScript = new GameObject("poderBasico").AddComponent<MonoBehaviour>();

		bossFly f = g.GetComponent<bossFly>();
		// The volley is a child whose ataqueMultiplesPoderes drives that same child's emitter. It
		// stays inactive until bossFly switches it on.
		GameObject rafaga = Hijo(g, "rafaga", typeof(EllipsoidParticleEmitter), typeof(SpriteRenderer), typeof(ataqueMultiplesPoderes));
		rafaga.GetComponent<ataqueMultiplesPoderes>().emitt = rafaga.GetComponent<EllipsoidParticleEmitter>();
		rafaga.SetActive(false);
		f.basiPoder = rafaga;
		f.limiteAltura = 1.2f;
		// bossFly, bossSpecialAtacks and bossSuperAtack hold references to one another on this
		// same object. Changing one component type here means fixing these cross links too.
		f.specialAtackScript = m.specialAtack;

		bossSpecialAtacks sp = g.GetComponent<bossSpecialAtacks>();
		Rellenar(sp, "PooList", "scriptSpecialAttack", "bossFlyScript", "cajaColisionadora", "hitEffect", "teleport");
		// PooList starts as an empty list.
		sp.PooList = new System.Collections.Generic.List<GameObject>();
		sp.hitEffect = Prefab("golpeEfecto", "Untagged", typeof(SpriteRenderer));
		sp.teleport = Prefab("teleport", "Untagged", typeof(SpriteRenderer));
		sp.scriptSpecialAttack = new GameObject("rocas").AddComponent<MonoBehaviour>();
		sp.scriptSpecialAttack.enabled = false;
		sp.bossFlyScript = f;
		sp.posibilidadesDeAtaques = new[] { 0 };
		sp.timeToDisable = 4;
		// The hit box is a disabled trigger child tagged cenemigo2, offset 0.3 in x ahead of the
		// boss's centre.
		GameObject caja = Hijo(g, "caja", typeof(BoxCollider));
		caja.tag = "cenemigo2";
		caja.GetComponent<BoxCollider>().isTrigger = true;
		caja.GetComponent<BoxCollider>().center = new Vector3(0.3f, 0.5f, 0);
		caja.GetComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.4f);
		caja.GetComponent<BoxCollider>().enabled = false;
		sp.cajaColisionadora = caja;

		bossSuperAtack su = g.GetComponent<bossSuperAtack>();
		su.animationSP = new AnimationClip("superAtack", 1f);
		su.bossFly = f;

		saludBoss s2 = g.GetComponent<saludBoss>();
		Rellenar(s2, "PoderStrong", "objetosDesactivar", "desactivarScriptsToDeath");
		s2.objetosDesactivar = new GameObject[0];
		s2.salud = 200;
		s2.normalPain = new AnimationClip("pain", 0.3f);
		s2.strongPain = new AnimationClip("strongPain", 0.6f);
		// One dust prefab serves as hit, super-power explosion and stun effect alike.
		s2.hit = s2.superPoderExplotion = s2.polvoStun = Prefab("polvo", "Untagged", typeof(SpriteRenderer));
		// Activation comes only after every field and child above is set.
		Activar(g);

		Activar(Nuevo("mochila", typeof(Animator), typeof(mochila)), h =>
		{
			mochila mo = h.GetComponent<mochila>();
			mo.trans = h;
			mo.upDownc = new AnimationClip("upDown", 1f); mo.girar = new AnimationClip("girar", 1f);
			mo.velocidadSeguimiento = 1;
			// The companion is placed from the boss's position: a boss at (8, 0, 0) puts it at
			// (7.4, 0.8, 0.3).
			h.transform.position = pos + new Vector3(-0.6f, 0.8f, 0.3f);
		});
		return m;
	}

	/// <summary>The medium boss as the stage's trigger wakes it, with its big ki attack, its traps
	/// and the stage's scenario that shows the victory.</summary>
	public static stateMachineMediumBoss JefeMedio(Vector3 pos)
	{
		// The victory screen starts inactive and is handed to the scenario as its victoryScreen.
		GameObject victoria = new GameObject("victoria");
		victoria.SetActive(false);
		Activar(Nuevo("escenario", typeof(AudioSource), typeof(scennariosToDo)), h =>
		{
			scennariosToDo s = h.GetComponent<scennariosToDo>();
			s.firstEnemigos = new System.Collections.Generic.List<GameObject>();
			s.victoryScreen = victoria;
		});
		GameObject g = Nuevo("jefeMedio", typeof(Rigidbody), typeof(BoxCollider), typeof(Animator), typeof(AudioSource), typeof(SpriteRenderer),
			typeof(NavMeshAgent), typeof(stateMachineMediumBoss), typeof(followWarriorM), typeof(enemieCombo), typeof(alejar), typeof(saludMediumBosses),
			typeof(Avatido), typeof(bigPower));
		g.tag = "enemigo";
		g.transform.position = pos;
		Caja(g.GetComponent<BoxCollider>());
		g.GetComponent<Rigidbody>().freezeRotation = true;
		g.GetComponent<Rigidbody>().drag = 2;
		stateMachineMediumBoss m = g.GetComponent<stateMachineMediumBoss>();
		// As in Jefe, follow and initial state are the same component, and the list below disables
		// all four.
		m.enemieFollow = m.inicialState = g.GetComponent<followWarriorM>();
		m.ataques = g.GetComponent<enemieCombo>();
		m.alejar = g.GetComponent<alejar>();
		m.Avatido = g.GetComponent<Avatido>();
		m.mascaraSuelo = 1 << CapaSuelo;
		m.comprobadorRadio = 0.2f;
		foreach (MonoBehaviour s in new[] { m.enemieFollow, m.ataques, m.alejar, m.Avatido }) s.enabled = false;
		g.GetComponent<followWarriorM>().alejarProbabilidades = new[] { 0 };
		enemieCombo combo = g.GetComponent<enemieCombo>();
		combo.idMachine = 1; combo.golpe1Clip = new AnimationClip("basic", 0.5f);
		g.GetComponent<alejar>().probabilidadesAlejar = new[] { 0 };

		saludMediumBosses s2 = g.GetComponent<saludMediumBosses>();
		Rellenar(s2, "PoderStrong");
		s2.salud = 60; s2.activarSperPower = 25;
		s2.normalPain = new AnimationClip("pain", 0.3f);
		s2.strongPain = new AnimationClip("strongPain", 0.6f);
		// The existing first trap is turned off and kept, and a new second trap is added after it.
		// Both start inactive, so traps ends with two entries.
		s2.traps[0].SetActive(false);
		s2.traps = new[] { s2.traps[0], new GameObject("trampa2") };
		s2.traps[1].SetActive(false);

		bigPower b = g.GetComponent<bigPower>();
		// bigPower and saludMediumBosses point at each other: b.salud here, and s2.PoderStrong
		// further down.
		b.salud = s2;
		b.ki = new[] { Hijo(g, "ki", typeof(EllipsoidParticleEmitter), typeof(SpriteRenderer)).GetComponent<EllipsoidParticleEmitter>(),
			Hijo(g, "ki2", typeof(EllipsoidParticleEmitter), typeof(SpriteRenderer)).GetComponent<EllipsoidParticleEmitter>() };
		b.kiing = g.GetComponent<AudioSource>();
		// bigPower receives the machine itself and its follow and attack states.
		b.scripts = new MonoBehaviour[] { m, m.enemieFollow, m.ataques };
		// The big ki prefab, tagged bigPower, has a wide 6x2x2 trigger with one wave emitter as a
		// child.
		GameObject gran = Prefab("granPoder", "bigPower", typeof(BoxCollider), typeof(specialExplotion));
		gran.GetComponent<BoxCollider>().isTrigger = true;
		gran.GetComponent<BoxCollider>().size = new Vector3(6, 2, 2);
		specialExplotion ex = gran.GetComponent<specialExplotion>();
		ex.specialObject = new[] { Hijo(gran, "onda", typeof(EllipsoidParticleEmitter)) };
		ex.nombreLayer = "";
		ex.tiempo = 1f;
		b.bigPoder = gran;
		// bigPower starts disabled, like the states.
		b.enabled = false;
		s2.PoderStrong = b;
		Activar(g);
		return m;
	}
}
