// Enemy shots and their pools, random looks and the standalone chaser.
using System.Linq;
using UnityEngine;
using Xunit;

public class DisparosTests
{
	static int Vivos(string nombre)
	{
		return Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == nombre);
	}

	[Fact]
	public void LaTorretaDisparaBalasDelPoolQueDanhanAlLuchador()
	{
		warrior w = Escena.EtapaDisparos();
		poolObject.Current.willGrow = false;
		Escena.Torreta(new Vector3(4, 0, 0), new Vector3(-4, 0.6f, 0));
		Escena.Segundos(13);
		Assert.Empty(Engine.Errors);
		// Two 6 s volleys, a bullet each 0.5 s, each taking 1 on the fighter: more hits than the
		// 20 pooled bullets (the pool may not grow), so they came back to the pool and flew again.
		Assert.InRange(w.salud.salud, 170f, 179f);
		Assert.Equal(healthBar.healthB.saludDisminuir, w.salud.salud);
	}

	[Fact]
	public void LaMetrallaExplotaEnElSueloSinDanharYEnElLuchadorDanha()
	{
		warrior w = Escena.EtapaDisparos();
		Escena.Metralla(new Vector3(0, 1.5f, 0));
		Escena.Metralla(new Vector3(3, 1, 0));
		Escena.Segundos(1);
		Assert.Empty(Engine.Errors);
		Assert.Equal(2, Vivos("explosion(Clone)"));
		Assert.Equal(0, Vivos("metralla(Clone)"));
		Assert.Equal(200f - 0.3f, w.salud.salud, 3);
	}

	[Fact]
	public void ElPoolDeEnemigosEspecialesCreceCuandoSeAgota()
	{
		Escena.EtapaDisparos();
		scennariosToDo d = Escena.DirectorDisparos();
		// Four rounds of four specials: one more than the 15 the pool was filled with.
		for (int i = 0; i < 4; i++) d.generarSpecialEnemies();
		Assert.Empty(Engine.Errors);
		Assert.Equal(16, Vivos("especial(Clone)"));
	}

	[Fact]
	public void ElSoldadoYLaChicaPunkSacanPartesColoresYArma()
	{
		Engine.Reset();
		Random.InitState(3);
		randomCustom s = Escena.Soldado(Vector3.zero);
		randomSuitGirl c = Escena.ChicaPunk(Vector3.right);
		Escena.Correr();
		Assert.Empty(Engine.Errors);
		Assert.Contains(s.cabeza.sprite, s.cabezas);
		Assert.Contains(s.pecho.sprite, s.pechos);
		Assert.Equal(s.num, System.Array.IndexOf(s.hombreras2, s.hombrera2.sprite));
		Assert.Contains(s.cabeza.color, s.colores);
		Assert.All(s.partesToChange, p => Assert.Equal(s.cabeza.color, p.color));
		Assert.Equal(1f, s.gafas.color.a);
		Assert.Contains(c.cara.sprite, c.caras);
		Assert.Contains(c.hair[0].color, c.hairColor);
		int arma = c.GetComponent<Ataques>().idWeapon;
		Assert.InRange(arma, 1, 2);
		Assert.True(c.weapon[0].activeSelf);
		Assert.Equal(c.weapons[arma - 1], c.weapon[0].GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void ElPerseguidorVaHaciaElLuchadorCaeConUnGolpeFuerteYSigue()
	{
		warrior w = Escena.EtapaDisparos();
		enemigo e = Escena.Perseguidor(new Vector3(5, 0, 0), w.transform);
		Escena.Segundos(0.5f);
		Assert.True(e.transform.position.x < 4f && e.velocidadX < 0);
		Escena.Golpe(e.transform.position + Vector3.up * 0.5f, "comboStrong");
		Escena.Correr();
		NavMeshAgent agente = e.GetComponent<NavMeshAgent>();
		Assert.False(agente.enabled);
		Escena.Segundos(1.5f);
		Assert.Empty(Engine.Errors);
		Assert.True(agente.enabled);
		float x = e.transform.position.x;
		Escena.Segundos(0.3f);
		Assert.True(e.transform.position.x < x);
	}
}
