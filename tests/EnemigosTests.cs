// The enemies' jobs: chase and attack (J10), take hits (J11), retreat and choose (J12), and the
// knocked-down state Avatido (issue 4).
using System;
using UnityEngine;
using Xunit;

public class EnemigosTests
{
	static stateMachine Maquina(GameObject e) { return e.GetComponent<stateMachine>(); }

	/// <summary>Runs up to s seconds, until cond holds.</summary>
	static bool Hasta(Func<bool> cond, float s)
	{
		for (float t = 0; t < s; t += 1f / 60f) { if (cond()) return true; Escena.Correr(); }
		return cond();
	}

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
		Escena.Correr(2);
		Assert.True(e.GetComponent<enemieCombo>().golpe1);
		Assert.True(w.GetComponent<saludWarrior>().salud < 200);
		puno.SetActive(false);
		// It attacks again and again but keeps a single attacker's place.
		Escena.Segundos(5f);
		Assert.Equal(1, estadoJuego.estJuego.nearEnemies);
		Assert.Empty(Engine.Errors);
	}
}
