// The enemies' jobs: chase and attack, take hits, retreat and choose, and the knocked-down state
// Avatido.
using System;
using UnityEngine;
using Xunit;

public class EnemigosTests
{
	/// <summary>
	/// Each enemy's current job is the stateMachine's actualState, which the tests compare with the
	/// component they expect to be running.
	/// </summary>
	static stateMachine Maquina(GameObject e) { return e.GetComponent<stateMachine>(); }

	/// <summary>Runs up to s seconds, until cond holds.</summary>
	static bool Hasta(Func<bool> cond, float s)
	{
		// The condition is checked before every step, so a condition that already holds returns at
		// once without running the scene; with s = 1 the loop takes about 60 steps of 1/60 and
		// then checks a last time.
		for (float t = 0; t < s; t += 1f / 60f) { if (cond()) return true; Escena.Correr(); }
		return cond();
	}

	/// <summary>A small hitbox with the given tag or name (a fighter's blow, a kill zone).</summary>
	static GameObject Golpe(string tag, string name = "golpe")
	{
		// The hitbox is handed back switched off, so it touches nothing until Pegar places it and
		// turns it on.
		GameObject g = Escena.Golpe(Vector3.zero, tag, 0.2f);
		g.name = name;
		g.SetActive(false);
		return g;
	}

	static void Pegar(GameObject golpe, GameObject e)
	{
		// The blow lands half a unit above the enemy's feet. It stays on for one Correr and is
		// then switched off for another, so the next call starts from a switched-off hitbox again.
		golpe.transform.position = e.transform.position + new Vector3(0, 0.5f, 0);
		golpe.SetActive(true);
		Escena.Correr();
		golpe.SetActive(false);
		Escena.Correr();
	}

	/// <summary>
	/// The enemy starts 6 to the right and 0.4 off in depth; following must bring it to within one
	/// unit in x and inside the enemy's own depth limit TopeZ before it counts as near and switches
	/// to its combo.
	/// </summary>
	[Fact]
	public void ElEnemigoPersigueSeAlineaYGolpeaAlLuchador()
	{
		warrior w = Escena.NuevaEtapa();
		Escena.PoolEfectos();
		GameObject e = GameObject.FindWithTag("enemigo");
		e.transform.position = new Vector3(6, 0, 0.4f);
		GameObject puno = Escena.Puno(e);
		enemieFollow f = e.GetComponent<enemieFollow>();
		Assert.True(Hasta(() => f.near, 6f));
		Assert.InRange(e.transform.position.x, 0f, 1f);
		Assert.InRange(e.transform.position.z, -f.TopeZ, f.TopeZ);
		Assert.Same(e.GetComponent<enemieCombo>(), Maquina(e).actualState);
		Assert.Contains("basic", e.GetComponent<Animator>().triggered);
		Assert.Equal(1, estadoJuego.estJuego.nearEnemies);
		// The attack clip swings the fist.
		puno.SetActive(true);
		// Two runs with the fist on are enough for the first blow to be marked and for the fighter
		// to drop below his starting 200 health.
		Escena.Correr(2);
		Assert.True(e.GetComponent<enemieCombo>().golpe1);
		Assert.True(w.GetComponent<saludWarrior>().salud < 200);
		puno.SetActive(false);
		// It attacks again and again but keeps a single attacker's place.
		Escena.Segundos(5f);
		Assert.Equal(1, estadoJuego.estJuego.nearEnemies);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// Only one attacker is allowed. Two enemies flank the fighter at ±1.5, and a third far at -9
	/// is the one that gets told to wait.
	/// </summary>
	[Fact]
	public void SoloAtacanJuntosLosQueCabenYLosDemasEsperan()
	{
		warrior w = Escena.NuevaEtapa();
		Escena.PoolEfectos();
		estadoJuego.estJuego.cantidadEnemigosAtack = 1;
		GameObject a = GameObject.FindWithTag("enemigo");
		a.transform.position = new Vector3(1.5f, 0, 0);
		enemieFollow fa = a.GetComponent<enemieFollow>(), fb = Escena.Enemigo(new Vector3(-1.5f, 0, 0)).GetComponent<enemieFollow>();
		NavMeshAgent lejos = Escena.Enemigo(new Vector3(-9, 0, 0)).GetComponent<NavMeshAgent>();
		// The one that lines up second finds the place taken and makes the others wait.
		Assert.True(Hasta(() => lejos.enabled && lejos.speed == 0, 8f));
		Assert.True(fa.near ^ fb.near);
		Assert.Equal(1, estadoJuego.estJuego.nearEnemies);
		// The wait is not permanent: within 2.5 s the far enemy moves again.
		Assert.True(Hasta(() => lejos.speed > 0, 2.5f));
		// When the fighter walks off, the attacker gives its place back.
		w.transform.position = new Vector3(12, 0, 0);
		Assert.True(Hasta(() => estadoJuego.estJuego.nearEnemies == 0, 4f));
		Assert.False(fa.near || fb.near);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElVoladorLlegaVolandoYLuegoAtaca()
	{
		Escena.NuevaEtapa();
		Escena.PoolEfectos();
		Vector3 cam = Camera.main.transform.position;
		// The flier starts 4 to the right of the camera. It must reach its combo still without
		// gravity, within half a unit above the camera's height and inside a band from 2.3 left to
		// 2.2 right of the camera.
		GameObject v = Escena.Volador(new Vector3(cam.x + 4, 0, 0));
		Assert.True(Hasta(() => Maquina(v).actualState is enemieCombo, 6f));
		Assert.False(v.GetComponent<Rigidbody>().useGravity);
		Assert.InRange(v.transform.position.y, cam.y, cam.y + 0.5f);
		Assert.InRange(v.transform.position.x, cam.x - 2.3f, cam.x + 2.2f);
		Assert.Contains("basic", v.GetComponent<Animator>().triggered);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LosGolpesLoHierenYAlMorirCuentaUnaDerrotaYSeDesvanece()
	{
		Escena.NuevaEtapa();
		Escena.PoolEfectos();
		scennariosToDo s = Escena.Escenario();
		GameObject e = GameObject.FindWithTag("enemigo");
		saludMalotes salud = e.GetComponent<saludMalotes>();
		// The enemy starts at 10 health. The first blow must lower it, and after nine more the
		// enemy must be dead, with all ten blows counted on the combo panel.
		GameObject golpe = Golpe("combo");
		Pegar(golpe, e);
		Assert.True(salud.salud < 10);
		Assert.Contains("pain", e.GetComponent<Animator>().triggered);
		for (int i = 0; i < 9; i++) Pegar(golpe, e);
		Assert.True(salud.muerto);
		Assert.Equal(1, s.enemigosDerrotados);
		Assert.Equal("combo:10", healthBar.healthB.comboPanel.text);
		// The dead enemy loses its enemy tag, so FindWithTag("enemigo") and anything that looks
		// enemies up by tag no longer sees it.
		Assert.Equal("Untagged", e.tag);
		// It blinks for a while, then goes back to the pool with its health restored.
		Assert.True(Hasta(() => e.GetComponent<SpriteRenderer>().color == Color.clear, 3.5f));
		Assert.True(Hasta(() => !e.activeSelf, 9f));
		Assert.Equal(10f, salud.salud);
		Assert.False(salud.muerto);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElDeColisionesTipo1TambienSeDesvaneceAlMorirEnSuSegundaVida()
	{
		Escena.NuevaEtapa();
		Escena.PoolEfectos();
		Escena.Escenario();
		// An enemy with idTipoColisiones 1 goes through the same death twice. It is reused by
		// placing it back and switching it on, and each death adds one defeat to the shared
		// scenario count.
		GameObject e = Escena.Enemigo(new Vector3(-3, 0, 0), g => g.GetComponent<saludMalotes>().idTipoColisiones = 1);
		GameObject golpe = Golpe("combo");
		for (int vida = 1; vida <= 2; vida++)
		{
			for (int i = 0; i < 10; i++) Pegar(golpe, e);
			Assert.True(e.GetComponent<saludMalotes>().muerto);
			// Up to 12 s are allowed for the blinking to end and the enemy to switch itself off.
			Assert.True(Hasta(() => !e.activeSelf, 12f), "still blinking in life " + vida);
			e.transform.position = new Vector3(-3, 0, 0);
			e.SetActive(true);
		}
		Assert.Equal(2, scennariosToDo.scenario.enemigosDerrotados);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TransformadoLaMuerteLoHaceGirarYConExplosionDesapareceDeInmediato()
	{
		Escena.NuevaEtapa();
		Escena.PoolEfectos();
		Escena.Escenario();
		// With idTrans set to 1, the test expects death by the kill zone to spin an enemy that has
		// no xplosion object, and to remove at once, with an explosion clone at its position, one
		// that has one.
		estadoJuego.estJuego.idTrans = 1;
		GameObject gira = GameObject.FindWithTag("enemigo");
		GameObject explota = Escena.Enemigo(new Vector3(-3, 0, 0), g => g.GetComponent<saludMalotes>().xplosion = new GameObject("xplosion"));
		// The kill zone is known by its name, eliminador; its tag stays Untagged.
		GameObject eliminador = Golpe("Untagged", "eliminador");
		Pegar(eliminador, explota);
		Assert.False(explota.activeSelf);
		GameObject x = GameObject.Find("xploEnemy(Clone)");
		Assert.Equal(explota.transform.position, x.transform.position);
		Pegar(eliminador, gira);
		Escena.Segundos(0.2f);
		Assert.NotEqual(0f, gira.transform.eulerAngles.z);
		Assert.Equal(2, scennariosToDo.scenario.enemigosDerrotados);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void UnGolpeFuerteLoDerribaHastaQueAterrizaYPasaSuTiempoYUnMuertoNoSeLevanta()
	{
		Escena.NuevaEtapa();
		Escena.PoolEfectos();
		Escena.Escenario();
		GameObject e = GameObject.FindWithTag("enemigo");
		stateMachine m = Maquina(e);
		Avatido av = e.GetComponent<Avatido>();
		// Five frames first let the enemy settle before the strong blow.
		Escena.Correr(5);
		Pegar(Golpe("comboStrong"), e);
		Assert.Same(av, m.actualState);
		Assert.True(av.avatido && e.GetComponent<Animator>().GetBool("avatido"));
		Assert.True(Hasta(() => !m.enSuelo, 0.5f));
		Assert.True(Hasta(() => m.enSuelo, 2f));
		// Landing starts the wait: after 0.9 of min seconds the enemy must still be down, and
		// after at most max − 0.9·min + 0.1 more it must be up. That is max + 0.1 seconds after
		// landing in all.
		Escena.Segundos(av.min * 0.9f);
		Assert.True(av.avatido);
		Assert.True(Hasta(() => !av.avatido, av.max - av.min * 0.9f + 0.1f));
		Assert.False(e.GetComponent<Animator>().GetBool("avatido"));
		Assert.IsType<enemieFollow>(m.actualState);
		// Down again, plain blows don't land; and a dead one lies where it fell.
		Pegar(Golpe("comboStrong"), e);
		Pegar(Golpe("combo"), e);
		// The expected 6 comes from the two strong blows only, since the plain blow hits while the
		// enemy is down.
		Assert.Equal(6f, e.GetComponent<saludMalotes>().salud);
		e.transform.position = warrior.Twarrior.transform.position + new Vector3(3, 0, 0);
		Pegar(Golpe("Untagged", "eliminador"), e);
		Escena.Segundos(av.max + 1f);
		// A dead enemy stays in Avatido on the ground even a second past max.
		Assert.True(av.avatido && av.muerto && m.enSuelo);
		Assert.Same(av, m.actualState);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void UnGolpeDesdeElAireEstrellaAlVoladorContraElSueloYSeLevantaAPie()
	{
		warrior w = Escena.NuevaEtapa();
		Escena.PoolEfectos();
		scennariosToDo s = Escena.Escenario();
		GameObject v = Escena.Volador(new Vector3(1, 0, 0));
		saludMalotes salud = v.GetComponent<saludMalotes>();
		Escena.Correr(5);
		// Putting the fighter on the flier and running two frames leaves the fighter off the
		// ground, so the blow that follows comes from the air.
		w.transform.position = v.transform.position;
		Escena.Correr(2);
		Assert.False(w.ensuelo);
		Pegar(Golpe("combo"), v);
		Assert.Contains("lanzado", v.GetComponent<Animator>().triggered);
		// The airborne blow turns gravity and the trail on. Landing, seen as the switch to
		// Avatido, turns on the scenario's smoke effect and turns the trail and box off.
		Assert.True(v.GetComponent<Rigidbody>().useGravity && salud.stela.enabled);
		Assert.True(Hasta(() => Maquina(v).actualState is Avatido, 2f));
		Assert.True(s.humoHit.activeSelf);
		Assert.True(salud.salud < 10);
		Assert.False(salud.stela.enabled || salud.box.enabled);
		Assert.True(Hasta(() => Maquina(v).actualState is enemieFollow, 3f));
		Assert.Empty(Engine.Errors);
	}

	/// <summary>A stage with the fighter under the camera and a retreating enemy beside him.</summary>
	static GameObject Retador(params int[] probabilidades)
	{
		warrior w = Escena.NuevaEtapa();
		Escena.PoolEfectos();
		Escena.Escenario();
		// The fighter is placed under the camera, so the retreating enemy one unit to his right
		// starts on screen. In these tests the one value passed picks the technique: 5 the big
		// jump, 4 the kamikaze and 3 the power.
		float cx = Camera.main.transform.position.x;
		w.transform.position = new Vector3(cx, 0, 0);
		return Escena.Saibai(new Vector3(cx + 1, 0, 0), probabilidades);
	}

	[Fact]
	public void SeAlejaDelLuchadorYLuegoDaSuGranSalto()
	{
		GameObject e = Retador(5);
		stateMachine m = Maquina(e);
		saludMalotes salud = e.GetComponent<saludMalotes>();
		// A positive x velocity means walking away from the fighter, who stands to its left, and
		// backWalk is set to 1 while it does.
		Assert.True(Hasta(() => m.actualState is alejarStandar && e.GetComponent<Rigidbody>().velocity.x > 0, 1f));
		Assert.Equal(1f, m.animator.GetFloat("backWalk"));
		Assert.True(Hasta(() => e.GetComponent<alejarOatacar>().enabled, 9f));
		Assert.Contains("lanza", m.animator.triggered);
		// idStrongTaunt is 1 during the jump and must be back to 0 once the enemy lands and
		// follows again.
		Assert.Equal(1, salud.idStrongTaunt);
		Assert.True(Hasta(() => !m.enSuelo, 0.5f));
		Assert.True(Hasta(() => m.actualState is enemieFollow, 5f));
		Assert.True(m.enSuelo);
		Assert.Equal(0, salud.idStrongTaunt);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElKamikazeSeAgarraAlLuchadorYExplota()
	{
		GameObject e = Retador(4);
		saibaiSpecialTechnique k = e.GetComponent<saibaiSpecialTechnique>();
		saludWarrior sw = warrior.Twarrior.salud;
		Assert.True(Hasta(() => k.enabled, 9f));
		Assert.Contains("special", e.GetComponent<Animator>().triggered);
		// The kamikaze hangs on by becoming a child of the fighter. It counts as dead and defeated
		// from then on, switches off within tiempoExplotion + 0.1 s, and two frames after the
		// explosion the fighter is hurt and the enemy is unparented.
		Assert.True(Hasta(() => e.transform.parent == sw.transform, 3f));
		Assert.True(e.GetComponent<saludMalotes>().muerto);
		Assert.Equal(1, scennariosToDo.scenario.enemigosDerrotados);
		Assert.True(Hasta(() => !e.activeSelf, k.tiempoExplotion + 0.1f));
		Assert.True(k.explotion.activeSelf);
		Escena.Correr(2);
		Assert.True(sw.salud < 200);
		Assert.Null(e.transform.parent);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SoloSeAlejaYLanzaSuPoderDentroDeLaPantalla()
	{
		GameObject e = Retador(3);
		Animator an = e.GetComponent<Animator>();
		Assert.True(Hasta(() => an.triggered.Contains("poder"), 9f));
		Assert.True(Hasta(() => Maquina(e).actualState is enemieFollow, 3.1f));
		// Off screen it neither backs away nor fires, and goes back to following (the camera held still).
		camara.cama.enabled = false;
		float cx = Camera.main.transform.position.x;
		warrior.Twarrior.transform.position = new Vector3(cx + 6, 0, 0);
		e.transform.position = new Vector3(cx + 6.5f, 0, 0);
		an.triggered.Clear();
		Assert.True(Hasta(() => Maquina(e).actualState is alejarStandar, 2f));
		float lejos = 0;
		// lejos keeps the largest x seen while the enemy is in its retreat state, so the check
		// below proves it never backed past its start at cx + 6.5.
		Assert.True(Hasta(() => { lejos = Mathf.Max(lejos, e.transform.position.x); return Maquina(e).actualState is enemieFollow; }, 7f));
		Assert.DoesNotContain("poder", an.triggered);
		Assert.True(lejos <= cx + 6.5f);
		Assert.Empty(Engine.Errors);
	}
}
