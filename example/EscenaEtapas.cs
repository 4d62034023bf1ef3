// Builders for a stage's end: the result screen the HUD holds (healthBar.winLoseScreen, with its
// victoryOrLoose and the cargarEscenna its buttons call), the enemy pool it reads and the detector
// checkpoint a revive goes back to.
using UnityEngine;
using UnityEngine.UI;

public static partial class Escena
{
	/// <summary>The stage's result screen, inactive until the stage opens it.</summary>
	public static victoryOrLoose Resultados()
	{
		if (!scennariosToDo.scenario) Director(null);
		GameObject g2 = Nuevo("winLoseScreen", typeof(AudioSource), typeof(cargarEscenna), typeof(victoryOrLoose));
		victoryOrLoose v = g2.GetComponent<victoryOrLoose>();
		Rellenar(v, "btnsImgTxts", "warriors", "losesWarriors");
		v.warriors = v.losesWarriors = new Sprite[5];
		v.imagenes = new[] { Hijo(g2, "sinVidas"), Hijo(g2, "conVidas") };
		v.botones = new[] { Hijo(g2, "siguiente"), Hijo(g2, "reintentar"), Hijo(g2, "titulo", typeof(Text)) };
		v.btnsImgTxts = new[] { BotonResultado(g2, "btnMenu"), BotonResultado(g2, "btnContinueReward") };
		cargarEscenna c = Rellenar(g2.GetComponent<cargarEscenna>(), "idiomaCosas");
		c.idiomaCosas = new GameObject[0];
		c.MainPanel.AddComponent<Animator>();
		c.idiomaPanel.SetActive(false);
		healthBar.healthB.winLoseScreen = g2;
		return v;
	}
	/// <summary>The stage's director: the enemy pool (copies of enemigo, when given), the wave
	/// director with the enemies waiting in the scene, and the "detector" checkpoint.</summary>
	public static scennariosToDo Director(GameObject enemigo, params GameObject[] primeros)
	{
		poolObjectEnemies p = poolObjectEnemies.poolEnemies ? poolObjectEnemies.poolEnemies : PoolEfectos();
		if (enemigo)
		{
			Rellenar(p);
			p.enemigos = p.enemigoBasic2 = enemigo;
			p.idActivasion = 0;
			p.PooledAmount = 2;
		}
		Activar(Nuevo("detector", typeof(BoxCollider), typeof(checkPoint)), g => Rellenar(g.GetComponent<checkPoint>(), "checkPoin"));
		return Activar(Nuevo("scennario", typeof(scennariosToDo)), g =>
		{
			scennariosToDo s = Rellenar(g.GetComponent<scennariosToDo>(), "firstEnemigos", "secondEnemigos");
			s.firstEnemigos = new System.Collections.Generic.List<GameObject>(primeros);
			s.secondEnemigos = new System.Collections.Generic.List<GameObject>();
			s.distancia = new[] { 4f };
		}).GetComponent<scennariosToDo>();
	}

	/// <summary>The survival stage's wave spawner; each list holds one enemy prefab named after it.</summary>
	public static tournament Torneo()
	{
		GameObject g = Nuevo("tournament", typeof(tournament));
		tournament t = g.GetComponent<tournament>();
		Rellenar(t, "enemigos", "enemigosDos", "enemigosTres", "enemigosAdd", "enemigosHard", "enemigosDosHard", "enemigosTresHard");
		foreach (string lista in new[] { "enemigos", "enemigosDos", "enemigosTres", "enemigosAdd", "enemigosHard", "enemigosDosHard", "enemigosTresHard" })
		{
			GameObject p = Enemigo(Vector3.zero, prefab: true);
			p.name = lista;
			typeof(tournament).GetField(lista).SetValue(t, new[] { p });
		}
		t.distancia = new[] { 3f };
		Activar(g);
		return t;
	}

	/// <summary>The ending and gallery scene: its screen and the five illustrations, locked black.</summary>
	public static congratulationsScreen Galeria()
	{
		GameObject g = Nuevo("congratulationsScreen", typeof(AudioSource), typeof(congratulationsScreen));
		congratulationsScreen c = Rellenar(g.GetComponent<congratulationsScreen>());
		foreach (GameObject p in new[] { c.panelAlert, c.panelAlertNewMode, c.BotnOk, c.BotnOk2 }) p.SetActive(false);
		Activar(g);
		string[] nombres = { "kuma", "pito", "vegis", "numeroAzul", "tronkoSlasher" };
		for (int i = 0; i < nombres.Length; i++)
			Activar(Nuevo(nombres[i], typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider), typeof(activateColorW)), il =>
			{
				il.GetComponent<SpriteRenderer>().color = Color.black;
				il.GetComponent<Animator>().enabled = false;
				il.GetComponent<activateColorW>().idPersonaje = System.Array.IndexOf(nombres, il.name);
				il.GetComponent<activateColorW>().positionSprite = System.Array.IndexOf(nombres, il.name) + 1;
			});
		return c;
	}
	static GameObject BotonResultado(GameObject pantalla, string nombre)
	{
		GameObject b = Hijo(pantalla, nombre, typeof(Image), typeof(Button), typeof(desactivarImgsBotones));
		desactivarImgsBotones d = b.GetComponent<desactivarImgsBotones>();
		d.imagenes = new Image[0];
		d.texto = new[] { Hijo(b, "texto", typeof(Text)).GetComponent<Text>() };
		return b;
	}
}
