// Builders for the enemies' jobs: the enemies' effects pool, the wave director that counts
// defeats, an enemy's fist, a flying enemy and one that backs off and picks a big move.
using System.Collections.Generic;
using UnityEngine;

public static partial class Escena
{
	/// <summary>The enemies' pool with only its effects (hits and explosions), as a stage holds.</summary>
	public static poolObjectEnemies PoolEfectos()
	{
		GameObject g = Nuevo("poolEnemigos", typeof(AudioSource), typeof(poolObjectEnemies));
		poolObjectEnemies p = g.GetComponent<poolObjectEnemies>();
		p.idActivasion = 1;
		p.hit = Prefab("hit", "Untagged", typeof(SpriteRenderer));
		p.xpltion = Prefab("xpltion", "Untagged", typeof(SpriteRenderer));
		p.xploEnemy = Prefab("xploEnemy", "Untagged", typeof(SpriteRenderer));
		Activar(g);
		return p;
	}

	/// <summary>The stage's wave director (scennariosToDo) with no waves of its own.</summary>
	public static scennariosToDo Escenario()
	{
		GameObject g = Nuevo("scennariosToDo", typeof(scennariosToDo));
		scennariosToDo s = g.GetComponent<scennariosToDo>();
		Rellenar(s);
		s.firstEnemigos = new List<GameObject>(); s.secondEnemigos = new List<GameObject>();
		s.humoHit.SetActive(false);
		Activar(g);
		return s;
	}

	/// <summary>An enemy's fist: a "cenemigo" trigger that its attack clip switches on.</summary>
	public static GameObject Puno(GameObject enemigo)
	{
		GameObject h = new GameObject("punoEnemigo", typeof(BoxCollider), typeof(comboCollider));
		h.tag = "cenemigo";
		BoxCollider b = h.GetComponent<BoxCollider>();
		b.isTrigger = true; b.center = new Vector3(0, 0.5f, 0); b.size = new Vector3(1.2f, 1, 0.6f);
		h.GetComponent<comboCollider>().accionColision = enemigo.GetComponent<enemieCombo>();
		h.transform.SetParent(enemigo.transform, false);
		h.SetActive(false);
		return h;
	}

	/// <summary>What a launched enemy carries: its trail and the trigger box that finds the floor.</summary>
	static void Caida(GameObject g)
	{
		saludMalotes s = g.GetComponent<saludMalotes>();
		s.stela = Hijo(g, "stela", typeof(TrailRenderer)).GetComponent<TrailRenderer>();
		s.stela.enabled = false;
		s.box = Caja(g.AddComponent<BoxCollider>());
		s.box.isTrigger = true; s.box.enabled = false;
	}

	/// <summary>A flying enemy: flies in (enemieFlying, its first state), then attacks.</summary>
	public static GameObject Volador(Vector3 pos)
	{
		return Enemigo(pos, g =>
		{
			enemieFlying f = g.AddComponent<enemieFlying>();
			f.enabled = false;
			f.velocidad = 2;
			g.GetComponent<stateMachine>().inicialState = f;
			Caida(g);
		});
	}

	/// <summary>
	/// An enemy that backs off instead of punching (alejarStandar is its attack state) and then
	/// picks from probabilidades: its big jump (alejarOatacar) and, when 4 is among them, its
	/// kamikaze special (saibaiSpecialTechnique, its grab box at its feet and the explosion it leaves).
	/// </summary>
	public static GameObject Saibai(Vector3 pos, params int[] probabilidades)
	{
		return Enemigo(pos, g =>
		{
			stateMachine m = g.GetComponent<stateMachine>();
			alejarStandar a = g.AddComponent<alejarStandar>();
			alejarOatacar salto = g.AddComponent<alejarOatacar>();
			a.enabled = salto.enabled = false;
			m.ataques = m.alejar = a;
			Rellenar(a, "specialScript", "jumpScript");
			a.probabilidadesAlejar = probabilidades;
			a.jumpScript = salto;
			Rellenar(salto).FY = 4;
			Caida(g);
			if (System.Array.IndexOf(probabilidades, 4) < 0) return;
			saibaiSpecialTechnique k = g.AddComponent<saibaiSpecialTechnique>();
			k.enabled = false;
			a.specialScript = k;
			CapsuleCollider c = g.AddComponent<CapsuleCollider>();
			c.center = new Vector3(0, 0.5f, 0); c.radius = 0.25f; c.height = 1;
			Rellenar(k, "mCnnon", "cannonn", "explotion", "componentesDestellos", "cajaColisionadora");
			k.cajaColisionadora = Hijo(g, "agarre", typeof(BoxCollider)).GetComponent<BoxCollider>();
			k.cajaColisionadora.isTrigger = true; k.cajaColisionadora.center = new Vector3(0, 0.5f, 0);
			k.componentesDestellos = new[] { Hijo(g, "destellos", typeof(EllipsoidParticleEmitter), typeof(MeshRenderer)).GetComponent<EllipsoidParticleEmitter>() };
			k.explotion = new GameObject("explosionSaibai", typeof(BoxCollider));
			k.explotion.tag = "explotion";
			k.explotion.GetComponent<BoxCollider>().isTrigger = true;
			k.explotion.SetActive(false);
			k.scripts = new MonoBehaviour[] { m, g.GetComponent<enemieFollow>() };
		});
	}
}
