// The bosses: the main boss's states, its specials, its health ladder and KO, and
// the medium boss, each driven on a boss stage built by example/EscenaJefes.cs.
using System;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class JefesTests
{
	static warrior W { get { return warrior.Twarrior; } }

	static stateMachineBoss Jefe()
	{
		Escena.EtapaJefes();
		return Escena.Jefe(new Vector3(5, 0, 0));
	}

	/// <summary>Runs frames until the condition holds, at most s seconds.</summary>
	static bool Hasta(Func<bool> c, float s)
	{
		for (int i = 0; i < s * 60 && !c(); i++) Paso();
		return c();
	}

	static void Paso() { Escena.Correr(); Clips(); }

	/// <summary>What the boss's clips do, as the engine would play them: the fast-fly clip makes its
	/// body a trigger, the finisher's strike turns its hitbox on for two frames.</summary>
	static void Clips()
	{
		stateMachineBoss m = stateMachineBoss.bossMachine;
		if (!m) return;
		bossSpecialAtacks sp = m.GetComponent<bossSpecialAtacks>();
		if (m.animator.triggered.Contains("fastFly")) m.GetComponent<CapsuleCollider>().isTrigger = true;
		if (m.animator.triggered.Contains("strong") && sp.specialCombo)
		{
			sp.cajaColisionadora.GetComponent<BoxCollider>().enabled = true;
			Escena.Correr(2);
			sp.cajaColisionadora.GetComponent<BoxCollider>().enabled = false;
		}
		m.animator.triggered.Clear();
	}

	/// <summary>Like Hasta, while the fighter keeps its distance: it walks away from a boss within d
	/// while there is room, and side-steps in depth out of its reach.</summary>
	static bool Lejos(Component jefe, Func<bool> c, float s, float d = 2)
	{
		bool r = Hasta(() =>
		{
			Vector3 v = jefe.transform.position - W.transform.position;
			bool cerca = Math.Abs(v.x) < d, izq = W.transform.position.x > limites.Limits.minX + 1, der = W.transform.position.x < limites.Limits.maxX - 1;
			Input.SetKey(KeyCode.LeftArrow, cerca && v.x > 0 && izq); Input.SetKey(KeyCode.RightArrow, cerca && v.x < 0 && der);
			bool paso = Math.Abs(v.x) < 1 && Math.Abs(v.z) < 0.5f, arriba = v.z > 0 ? W.transform.position.z < limites.Limits.minZ + 0.3f : W.transform.position.z < limites.Limits.maxZ - 0.3f;
			Input.SetKey(KeyCode.UpArrow, paso && arriba); Input.SetKey(KeyCode.DownArrow, paso && !arriba);
			return c();
		}, s);
		foreach (KeyCode k in new[] { KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.UpArrow, KeyCode.DownArrow }) Input.SetKey(k, false);
		return r;
	}

	static void Pulsar(KeyCode k) { Input.SetKey(k, true); Escena.Correr(); Input.SetKey(k, false); }

	static void Andar(KeyCode k, float s) { Input.SetKey(k, true); Escena.Segundos(s); Input.SetKey(k, false); }

	/// <summary>A punch: the fighter beside the boss, its hitbox on for a frame as the punch clip does.</summary>
	static void Golpe(Component jefe)
	{
		GameObject g = W.GetComponent<combos>().golpeador;
		W.transform.position = jefe.transform.position + new Vector3(-0.6f, 0, 0);
		g.SetActive(true); Escena.Correr(); g.SetActive(false); Escena.Correr();
	}

	/// <summary>Punches the boss under 145 (its flight phase), waits for take-off and walks away.</summary>
	static void Volando(stateMachineBoss m)
	{
		while (m.GetComponent<saludBoss>().salud >= 145) Golpe(m);
		Assert.True(Hasta(() => m.volando, 8));
		Andar(KeyCode.LeftArrow, 1.5f);
	}

	[Fact]
	public void ElJefeCaminaAlLuchadorGolpeaSeAlejaLanzaYVuelveASeguirlo()
	{
		stateMachineBoss m = Jefe();
		m.GetComponent<ataquesBoss>().idAtack = 1;
		m.GetComponent<ataquesBoss>().posibilidades = new[] { 1, 2 };
		m.GetComponent<alejarBoss>().probabilidadesAlejar = new[] { 2 };
		Assert.True(Hasta(() => m.ataques.enabled, 5));
		Assert.InRange(m.transform.position.x - W.transform.position.x, -0.5f, 0.5f);
		bool golpe = false, alejado = false, lanza = false, sigue = false;
		for (int i = 0; i < 3600 && !(golpe && sigue); i++)
		{
			Escena.Correr();
			golpe |= m.animator.triggered.Contains("strong");
			alejado |= m.alejar.enabled && m.transform.position.x - W.transform.position.x > 1f;
			lanza |= m.animator.triggered.Contains("lanza");
			// after the big attack the boss follows again (alejarBoss.finishBigAttack)
			sigue |= lanza && m.actualState == m.enemieFollow && m.enemieFollow.enabled;
			m.animator.triggered.Clear();
		}
		Assert.True(golpe && alejado && lanza && sigue, golpe + " " + alejado + " " + lanza + " " + sigue);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElJefeQueVuelveASeguirJuntoAlLuchadorNoOcupaOtroPuestoCercano()
	{
		stateMachineBoss m = Jefe();
		for (int i = 0; i < 3; i++)
		{
			Assert.True(Hasta(() => m.ataques.enabled, 5)); // beside the fighter, it strikes
			Assert.True(Hasta(() => m.enemieFollow.enabled, 3)); // and follows again, still beside it
		}
		Assert.True(Hasta(() => m.ataques.enabled, 5));
		Assert.Equal(1, estadoJuego.estJuego.nearEnemies);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElJefeMedioQueVuelveAAtacarJuntoAlLuchadorNoOcupaOtroPuestoCercano()
	{
		Escena.EtapaJefes();
		stateMachineMediumBoss m = Escena.JefeMedio(new Vector3(1, 0, 0));
		for (int i = 0; i < 3; i++)
		{
			Assert.True(Hasta(() => m.ataques.enabled, 5));
			Assert.True(Hasta(() => m.enemieFollow.enabled, 3));
		}
		Assert.True(Hasta(() => m.ataques.enabled, 5));
		Assert.Equal(1, estadoJuego.estJuego.nearEnemies);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LasRafagasDelJefeVoladorNoSeAcumulanAlVolverAVolar()
	{
		stateMachineBoss m = Jefe();
		bossFly f = m.GetComponent<bossFly>();
		f.idTurnos = 1;
		Volando(m);
		for (int i = 0; i < 4; i++)
		{
			m.activarEstado(m.ataques); // it comes down to strike, as when it reaches the fighter
			Assert.True(Hasta(() => m.volar.enabled, 3)); // and flies again
		}
		int rafagas = 0;
		for (int i = 0; i < 8 * 60; i++) { Paso(); rafagas += f.idComportamiento == 4 ? 1 : 0; } // a volley starts (poderes)
		Assert.InRange(rafagas, 0, 1); // one chain of volleys, not one more for each flight
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElJefeVuelaConRafagasDentroDeLaArenaYSuCompanheroLoSigue()
	{
		stateMachineBoss m = Jefe();
		m.GetComponent<bossFly>().idTurnos = 1;
		float x = 0;
		while (m.GetComponent<saludBoss>().salud >= 145) { Golpe(m); x = Math.Max(x, m.transform.position.x); }
		Assert.Equal(limites.Limits.maxX, x);
		Assert.True(Hasta(() => m.volando, 8));
		Andar(KeyCode.LeftArrow, 1.5f);
		float alto = 0;
		Assert.True(Lejos(m, () => (alto = Math.Max(alto, m.transform.position.y)) > 0 && UnityEngine.Object.FindObjectOfType<balaredonda>(), 20));
		Assert.True(alto > 0.5f);
		Assert.Equal(1, W.IDTipoMovimiento);
		Vector3 c = GameObject.Find("mochila").transform.position - m.transform.position;
		Assert.True(new Vector2(c.x, c.y).magnitude < 0.3f);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElCompanheroDisparaAunqueSusDosDisparosLleguenALaVez()
	{
		Jefe();
		mochila mo = GameObject.Find("mochila").GetComponent<mochila>();
		Animator a = mo.GetComponent<Animator>();
		Escena.Correr();
		// Its clip's events start both shot loops before the same physics step.
		mo.SendMessage("upDown"); mo.SendMessage("mGirar");
		Escena.Correr();
		Assert.True(a.GetBool("girar") || a.GetBool("upDown"));
		Escena.Segundos(1.1f);
		Assert.False(mo.shotsMiniShots || mo.miniShotsGirar || a.GetBool("girar") || a.GetBool("upDown"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElDueloDeLaEmbestidaLoGanaElMachaqueoDeSuVentana()
	{
		stateMachineBoss m = Jefe();
		bossSpecialAtacks sp = m.GetComponent<bossSpecialAtacks>();
		Volando(m);
		Assert.True(Hasta(() => m.volar.enabled, 5));
		m.GetComponent<bossFly>().activarSpecialAtack(); // its special-attack timer fires
		Assert.True(sp.enabled);
		int antes = 0;
		for (; antes < 240 && !m.animator.GetBool("combination"); antes++)
		{
			CrossPlatformInputManager.SetButtonDown("combo"); CrossPlatformInputManager.SetButtonUp("combo");
			Paso();
		}
		Assert.True(m.animator.GetBool("combination") && antes > 1);
		for (int i = 0; i < 60; i++) Pulsar(KeyCode.S);
		Assert.True(Hasta(() => m.volar.enabled, 8));
		Assert.Equal(60, sp.times); // the presses before the contact do not count
		Assert.True(W.animator.GetBool("dashPunch"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElCombateDeTeletransporteAgarraAlLuchadorYAcabaEnElSuperAtaque()
	{
		stateMachineBoss m = Jefe();
		bossSpecialAtacks sp = m.GetComponent<bossSpecialAtacks>();
		sp.posibilidadesDeAtaques = new[] { 1, 0 };
		sp.idDespuesAsestado = 1;
		Volando(m);
		for (int i = 0; i < 20 && !m.superAtack.enabled; i++)
		{
			Assert.True(Hasta(() => m.volar.enabled, 10));
			m.GetComponent<bossFly>().activarSpecialAtack(); // its special-attack timer fires
			Hasta(() => !sp.enabled, 25);
		}
		Assert.True(m.superAtack.enabled);
		Escena.Correr(2);
		Assert.False(m.volar.enabled);
		Assert.Equal(0, W.IDTipoMovimiento); // the finisher knocked it out of flight; the super attack does not force it back
		Assert.True(Hasta(() => m.volar.enabled, 6));
		Assert.True(healthBar.healthB.saludDisminuir <= 200 - 2 - 3 - 3);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElChoqueDeRayosLoGanaElMachaqueo()
	{
		stateMachineBoss m = Jefe();
		saludBoss s = m.GetComponent<saludBoss>();
		bossFly f = m.GetComponent<bossFly>();
		Escena.Segundos(0.5f);
		Andar(KeyCode.E, 6.5f);
		while (s.salud >= 46) Golpe(m);
		Assert.True(Hasta(() => m.volando, 8));
		Andar(KeyCode.LeftArrow, 2);
		for (int i = 0; i < 2 && !m.superAtack.enabled; i++)
		{
			Assert.True(Lejos(m, () => f.enabled && !f.basiPoder.activeSelf && !UnityEngine.Object.FindObjectOfType<balaredonda>()
				&& !W.kamehaming && !W.salud.golpeado && Math.Abs(m.transform.position.x - W.transform.position.x) > 3.5f, 40, 4));
			Pulsar(m.transform.position.x > W.transform.position.x ? KeyCode.RightArrow : KeyCode.LeftArrow);
			Pulsar(KeyCode.Q); // far off, the boss answers the beam with its super blast
		}
		Assert.True(m.superAtack.enabled);
		Assert.True(Hasta(() => m.luchaPoderes, 3));
		float salud = s.salud;
		for (int i = 0; i < 60; i++) Pulsar(KeyCode.S);
		Assert.True(Hasta(() => m.Avatido.enabled, 9));
		Assert.Equal(salud - 4, s.salud);
		// The hit boss falls, lands and gets up into a fighting state.
		Assert.True(Hasta(() => m.enSuelo, 3));
		Assert.True(Hasta(() => m.volar.enabled || m.enemieFollow.enabled, 4));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LasBolasDelEspecialSubenYCaenExplotandoEnElSuelo()
	{
		warrior w = Escena.EtapaJefes();
		w.idTipoKame = 1;
		w.kamePower = Escena.Orbe();
		w.kamehaClip = new AnimationClip("kameha", 2.5f);
		Escena.Segundos(0.5f);
		Andar(KeyCode.E, 2);
		Pulsar(KeyCode.Q);
		float alto = 0; bool explota = false;
		Func<specialPower[]> bolas = () => UnityEngine.Object.FindObjectsOfType(typeof(specialPower)).Cast<specialPower>().ToArray();
		Assert.True(Hasta(() => bolas().Length > 0, 2));
		Assert.True(Hasta(() =>
		{
			foreach (specialPower b in bolas()) { alto = Math.Max(alto, b.transform.position.y); explota |= b.explotion.activeSelf; }
			return explota;
		}, 8));
		Assert.True(alto > 2f);
		Assert.True(Hasta(() => bolas().Length == 0, 10));
		Assert.Empty(Engine.Errors);
	}

	// Orbs let out in front of the camera's depth drift back to it, hover and take their layer back.
	[Fact]
	public void LasBolasDelanteDeLaCamaraLleganASuProfundidadYFlotan()
	{
		Escena.EtapaJefes();
		GameObject orbe = Escena.Orbe();
		orbe.layer = 8;
		specialPower[] bolas = new specialPower[4];
		for (int i = 0; i < bolas.Length; i++)
		{
			GameObject b = UnityEngine.Object.Instantiate(orbe);
			b.transform.position = new Vector3(i, 0.5f, Camera.main.transform.position.z - 2);
			b.SetActive(true);
			bolas[i] = b.GetComponent<specialPower>();
		}
		Escena.Segundos(5f);
		Assert.All(bolas, b => Assert.True(b.gameObject.layer == 8 && b.GetComponent<Rigidbody>().velocity == Vector3.zero, "orb at " + b.transform.position + ", layer " + b.gameObject.layer));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LosGolpesVacianLaBarraAbrenSusFasesYElKOTraeLaVictoria()
	{
		stateMachineBoss m = Jefe();
		saludBoss s = m.GetComponent<saludBoss>();
		bossFly f = m.GetComponent<bossFly>();
		Transform barra = healthBar.healthB.bossHealth.transform;
		estadoJuego e = estadoJuego.estJuego;
		while (s.salud >= 145) Golpe(m);
		Assert.Equal(s.salud / 200f, barra.localScale.x, 3);
		Assert.Equal(0.3f, m.GetComponent<Avatido>().min);
		Assert.True(Hasta(() => m.volando, 8));
		while (s.salud >= 75) Golpe(m);
		Assert.Equal(2, f.idTurnos);
		Assert.True(s.IsInvoking("activarSuperAtack"));
		for (int i = 0; i < 3000 && !s.muerto; i++) Golpe(m);
		Assert.Equal(0.5f, f.specialAtMin); // its last phase opens under 10
		Assert.Equal(0f, barra.localScale.x);
		Escena.Correr(6);
		Assert.Equal(0.02f, Time.timeScale);
		Assert.True(e.koBacground.activeSelf);
		Assert.False(e.terreno.enabled);
		Assert.True(Hasta(() => e.victoryScreen.activeSelf, 10));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(e.koBacground.GetComponent<Animator>().enabled);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElJefeMedioPersigueAtacaRetrocedeLanzaSuGranKiYSuDerrotaTerminaLaEtapa()
	{
		Escena.EtapaJefes();
		stateMachineMediumBoss m = Escena.JefeMedio(new Vector3(5, 0, 0));
		saludMediumBosses s = m.GetComponent<saludMediumBosses>();
		m.GetComponent<followWarriorM>().alejarProbabilidades = new[] { 0, 1 };
		Assert.True(Hasta(() => m.ataques.enabled || m.alejar.enabled, 5));
		Assert.InRange(m.transform.position.x - W.transform.position.x, -0.5f, 0.5f);
		bool ataca = false, retrocede = false;
		Assert.True(Hasta(() => (ataca |= m.animator.triggered.Contains("basic")) & (retrocede |= m.alejar.enabled), 30));
		while (s.salud > s.activarSperPower) Golpe(m);
		Assert.True(s.PoderStrong.enabled && s.traps[1].activeSelf);
		Assert.True(Hasta(() => s.inmune && !m.enabled, 13));
		Assert.True(Hasta(() => healthBar.healthB.saludDisminuir < 200, 10));
		Assert.True(Hasta(() => m.enabled && !s.inmune, 3));
		Assert.False(s.traps[0].activeSelf);
		Assert.True(Hasta(() => s.traps[0].activeSelf, 101 - Time.time));
		for (int i = 0; i < 3000 && !s.muerto; i++) Golpe(m);
		Escena.Correr(6);
		Assert.Equal(0.02f, Time.timeScale);
		Assert.True(Hasta(() => scennariosToDo.scenario.victoryScreen.activeSelf, 8));
		Assert.Empty(Engine.Errors);
	}
}
