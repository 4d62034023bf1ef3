using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EtapasTests
{
	[Fact]
	public void CadaArchivoGuardadoSeLeeAlArrancarOtroEstadoApp()
	{
		Escena.Iniciar();
		estadoApp a = estadoApp.estApp;
		// Each Guardar method is called after its own group of fields, and the test expects each
		// group to come back. idiomaSelect and idiomaSelected are set but not among the values
		// checked.
		a.points = 350; a.puntuacionMaxima = 900; a.puntuacionMaximaHard = 40; a.Guardar();
		a.estadoSalud = 75; a.vecesToRate = 4; a.idRate = 1; a.GuardarVida();
		a.tronko = true; a.tutorial = true; a.idiomaSelect = true; a.idiomaSelected = true; a.idioma = 1; a.GuardarCharacters();
		a.ls3 = true; a.ln5 = true; a.boss2 = true; a.GuardarStages();
		a.kuma = true; a.hardMode = true; a.GuardarIlustraciones();
		a.btnsSize = 1.5f; a.stickPositionX = 120; a.GuardarControlSet();
		string carpeta = Application.persistentDataPath;

		// Starting again on the same folder must create a new estadoApp, which reads every saved
		// file; FileControlSet being true shows the control-set file was found.
		Escena.Iniciar(carpeta);
		estadoApp b = estadoApp.estApp;
		Assert.NotSame(a, b);
		Assert.Equal(new object[] { 350, 900, 40, 75f, 4, 1, true, true, 1, true, true, true, true, true, 1.5f, 120f, true },
			new object[] { b.points, b.puntuacionMaxima, b.puntuacionMaximaHard, b.estadoSalud, b.vecesToRate, b.idRate, b.tronko, b.tutorial, b.idioma,
				b.ls3, b.ln5, b.boss2, b.kuma, b.hardMode, b.btnsSize, b.stickPositionX, b.FileControlSet });
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AlConectarseElBotonDeLaTablaSeHabilitaYSeEnviaElMejorPuntaje()
	{
		Escena.Iniciar();
		estadoApp.estApp.puntuacionMaxima = 120;
		GameObject g = Escena.Nuevo("leaderboard", typeof(Image), typeof(Button), typeof(habilitarBoton));
		Escena.Hijo(g, "texto", typeof(Text));
		Button boton = Escena.Activar(g).GetComponent<Button>();
		boton.onClick.AddListener(estadoApp.estApp.ShowLeaderboard);
		// Two frames in, sign-in has not finished and the button is still disabled; one more
		// second lets habilitarBoton enable it.
		Escena.Correr(2);
		Assert.False(boton.interactable);

		Escena.Segundos(1f);
		Assert.True(boton.interactable);
		estadoApp.estApp.enviarScore();
		Escena.Pulsar(boton);
		Assert.Equal(120, PlayGamesPlatform.Instance.Scores["LEADERBOARD_ID_NORMAL"]);
		Assert.Equal(new[] { "LEADERBOARD_ID_NORMAL" }, PlayGamesPlatform.Instance.Shown);
	}
}

public class OleadasTests
{
	[Fact]
	public void ElDetectorAbreLaOleadaYAlDerrotarlaLlegaLaSiguienteDelPool()
	{
		warrior w = Escena.NuevaEtapa();
		// The stage's own enemy is destroyed, so the count of living enemies below sees only the
		// director's.
		Object.Destroy(Object.FindObjectOfType<saludMalotes>().gameObject);
		GameObject a = Escena.Enemigo(new Vector3(8, 0, 0)), b = Escena.Enemigo(new Vector3(9, 0, 0));
		scennariosToDo s = Escena.Director(Escena.Enemigo(Vector3.zero, prefab: true), a, b);
		a.SetActive(false); b.SetActive(false);
		// The detector is a tall, deep trigger at x = 2. Walking right for 1.5 s carries the
		// fighter into it, which must wake the two pooled enemies, advance the camera target to 1
		// and move the detector to posX[0], which is 20.
		GameObject d = Escena.Activar(Escena.Nuevo("detectorCam", typeof(BoxCollider), typeof(detectorCam)), g =>
		{
			g.GetComponent<BoxCollider>().isTrigger = true;
			g.GetComponent<BoxCollider>().size = new Vector3(0.5f, 4, 10);
			g.transform.position = new Vector3(2, 1, 0);
			detectorCam c = g.GetComponent<detectorCam>();
			c.posX = new[] { 20f, 30f, 40f, 50f }; c.posY = new float[4];
		});
		Escena.Segundos(0.5f);
		int tiempo = healthBar.healthB.playTime;
		Input.SetKey(KeyCode.RightArrow, true);
		Escena.Segundos(1.5f);
		Input.SetKey(KeyCode.RightArrow, false);
		Assert.True(a.activeSelf && b.activeSelf);
		Assert.False(a.GetComponent<saludMalotes>().muerto);
		Assert.Equal(1, camara.cama.idPositionTarget);
		Assert.Equal(20f, d.transform.position.x);

		Collider golpe = w.GetComponent<combos>().golpeador.GetComponent<Collider>();
		// Two trigger entries from the fighter's hitter are expected to add 20 combo points.
		a.SendMessage("OnTriggerEnter", golpe);
		a.SendMessage("OnTriggerEnter", golpe);
		Escena.Segundos(2f);
		Assert.Equal(20, healthBar.healthB.puntosCombo);
		a.GetComponent<saludMalotes>().restarSalud(100);
		b.GetComponent<saludMalotes>().restarSalud(100);
		Assert.Equal(2, s.enemigosDerrotados);
		Escena.Segundos(3.5f);
		Assert.Equal(2, s.idActivacion);
		// After both deaths and 3.5 s, the second activation must have brought four living
		// enemies.
		Assert.Equal(4, Object.FindObjectsOfType(typeof(saludMalotes)).Cast<saludMalotes>().Count(e => !e.muerto));
		// playTime counts down, and the clock text pads the minutes with a leading zero.
		Assert.True(healthBar.healthB.playTime <= tiempo - 6);
		Assert.Equal("time: 0" + healthBar.healthB.minutes + ":" + healthBar.healthB.seconds, healthBar.healthB.cronometro.text);
	}
}

public class TorneoTests
{
	[Fact]
	public void ElTorneoSacaOleadasSegunLaDificultadYCuentaLasDerrotas()
	{
		// The same setup runs once in normal (0) and once in hard (1) difficulty. The tournament
		// must draw its wave from the enemigos pool or from the enemigosHard pool, and one kill
		// must show on its counter.
		foreach (int dificultad in new[] { 0, 1 })
		{
			Escena.NuevaEtapa();
			Object.Destroy(Object.FindObjectOfType<saludMalotes>().gameObject);
			estadoApp.estApp.dificultHardMode = dificultad;
			scennariosToDo s = Escena.Director(null);
			s.idToDo = 10;
			tournament t = Escena.Torneo();
			Escena.Segundos(7.6f);
			string lista = dificultad == 0 ? "enemigos(Clone)" : "enemigosHard(Clone)";
			saludMalotes[] oleada = Object.FindObjectsOfType(typeof(saludMalotes)).Cast<saludMalotes>().ToArray();
			Assert.NotEmpty(oleada);
			Assert.All(oleada, e => Assert.Equal(lista, e.name));
			// Hard mode never grows its pool: one prefab, one enemy at a time.
			if (dificultad == 1) Assert.Single(oleada);
			oleada[0].restarSalud(100);
			Assert.Equal("enemies: 1", t.contadorEnemigos.text);
		}
		Assert.Empty(Engine.Errors);
	}
}

public class ResultadosTests
{
	/// <summary>
	/// idResultado is set before the panel is switched on, so it is in place when the panel
	/// activates.
	/// </summary>
	static victoryOrLoose Abrir(int idResultado)
	{
		Escena.NuevaEtapa();
		victoryOrLoose v = Escena.Resultados();
		v.idResultado = idResultado;
		v.gameObject.SetActive(true);
		return v;
	}

	[Fact]
	public void LaVictoriaCuentaTiempoYCombosDesbloqueaLaEtapaYLaGuarda()
	{
		victoryOrLoose v = Abrir(0);
		v.idDesbloqueo = 1;
		// Switching the panel off and on again makes it activate a second time, now with
		// idDesbloqueo set to 1.
		v.gameObject.SetActive(false); v.gameObject.SetActive(true);
		healthBar.healthB.puntosCombo = 40;
		cargarEscenna botones = v.GetComponent<cargarEscenna>();
		Assert.True(botones.noListo);
		int tiempo = healthBar.healthB.playTime;
		Escena.Segundos(12f);
		// Points are playTime times 10 plus combo points; a playTime of 100 with 40 combo gives
		// 1040. While the count runs, noListo holds the buttons back.
		Assert.Equal(tiempo * 10 + 40, estadoApp.estApp.points);
		Assert.True(estadoApp.estApp.ls2);
		Assert.False(botones.noListo);
		Assert.True(v.btnsImgTxts[0].GetComponent<Button>().interactable);
		Escena.Iniciar(Application.persistentDataPath);
		Assert.True(estadoApp.estApp.ls2);
		Assert.Equal(tiempo * 10 + 40, estadoApp.estApp.points);
	}

	[Fact]
	public void LaSupervivenciaGuardaElRecordLoEnviaYTrasRevivirVuelveACompartirLosBotones()
	{
		Escena.NuevaEtapa();
		victoryOrLoose v = Escena.Resultados();
		Escena.Torneo();
		estadoApp.estApp.vidas = 1;
		estadoApp.estApp.puntuacionMaxima = 100;
		Escena.Segundos(1f);
		scennariosToDo.scenario.enemigosDerrotados = 25;
		healthBar.healthB.puntosCombo = 40;
		healthBar.healthB.vaciarSalud(1000);
		Escena.Segundos(9f);
		Assert.Equal(2, v.idResultado);
		// The expected record of 290 matches 25 defeats at 10 each plus the 40 combo points. It
		// replaces the old 100 and is reported to the normal board.
		Assert.Equal(290, estadoApp.estApp.puntuacionMaxima);
		Assert.True(v.record.activeSelf);
		Assert.Equal(290, GooglePlayGames.PlayGamesPlatform.Instance.Scores["LEADERBOARD_ID_NORMAL"]);
		Assert.False(v.GetComponent<cargarEscenna>().noListo);

		// The video revives the fighter and uses up the one life. After the second death the panel
		// must come back with its buttons usable again.
		v.video();
		Escena.Segundos(2f);
		Assert.False(warrior.Twarrior.salud.muerto);
		Assert.Equal(0, estadoApp.estApp.vidas);
		healthBar.healthB.vaciarSalud(1000);
		Escena.Segundos(9f);
		Assert.True(v.gameObject.activeSelf);
		Assert.False(v.GetComponent<cargarEscenna>().noListo);
		Assert.True(v.btnsImgTxts[0].GetComponent<Button>().interactable);
	}

	[Fact]
	public void UnVideoVistoDaUnaVida()
	{
		Escena.NuevaEtapa();
		Escena.Resultados();
		Escena.Correr();
		healthBar.healthB.botonVidas.onClick.AddListener(healthBar.healthB.mostrarVideos);
		Assert.True(healthBar.healthB.botonVidas.interactable);
		Escena.Pulsar(healthBar.healthB.botonVidas);
		Assert.Equal(1, estadoApp.estApp.vidas);
	}

	[Fact]
	public void SinVidasALaMitadDeLaEtapaElVideoReviveAlLuchador()
	{
		Escena.NuevaEtapa(mas: () => estadoApp.estApp.vidas = 1);
		victoryOrLoose v = Escena.Resultados();
		Escena.Correr();
		Button continuar = v.btnsImgTxts[1].GetComponent<Button>();
		continuar.onClick.AddListener(v.video);
		// The fighter dies twice, first holding one life and then none. Each time, continue must
		// revive him with full health and leave 0 lives.
		for (int vidas = 1; vidas >= 0; vidas--)
		{
			Assert.Equal(vidas, estadoApp.estApp.vidas);
			healthBar.healthB.vaciarSalud(1000);
			Escena.Segundos(8f);
			Assert.Equal(1, v.idResultado);
			Assert.True(continuar.interactable);
			Escena.Pulsar(continuar);
			Escena.Segundos(2f);
			Assert.False(v.gameObject.activeSelf);
			Assert.False(warrior.Twarrior.salud.muerto);
			Assert.Equal(healthBar.healthB.salud, healthBar.healthB.saludDisminuir);
			Assert.Equal(0, estadoApp.estApp.vidas);
		}
		// Only one of the two revivals showed the rewarded video, so the other spent the stored
		// life.
		Assert.Equal(1, GoogleMobileAds.Api.RewardBasedVideoAd.Instance.Shows);
	}
}

public class GaleriaTests
{
	[Fact]
	public void ElFinalAbreLaIlustracionDelLuchadorYLaQuintaAbreElModoDificil()
	{
		Escena.Iniciar();
		estadoApp a = estadoApp.estApp;
		// Four illustrations are already unlocked. Finishing with character 2 must unlock vegis
		// and animate it, while hard mode waits for a second visit.
		a.kuma = a.pito = a.numeroAzul = a.tronkoSlasher = true;
		a.idCharacter = 2; a.finalStage = true;
		Application.LoadLevel("congratulationsScreen");
		Escena.Segundos(4f);
		GameObject vegis = GameObject.Find("vegis");
		Assert.True(a.vegis);
		Assert.True(vegis.GetComponent<Animator>().enabled);
		Assert.False(a.hardMode);

		Application.LoadLevel("congratulationsScreen");
		Escena.Segundos(4f);
		Assert.False(congratulationsScreen.congra.finalScreen);
		Assert.Equal(Color.white, GameObject.Find("vegis").GetComponent<SpriteRenderer>().color);
		Assert.True(a.hardMode);
		Assert.True(congratulationsScreen.congra.panelAlertNewMode.activeSelf);
		congratulationsScreen.congra.cerrarPanel();
		// Clicking pito brings it to sorting order 7 and leaves vegis at 3. Reloading the saved
		// state must keep both the hard mode and the vegis unlock.
		GameObject.Find("pito").SendMessage("OnMouseDown");
		Assert.Equal(7, GameObject.Find("pito").GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Equal(3, GameObject.Find("vegis").GetComponent<SpriteRenderer>().sortingOrder);
		Escena.Iniciar(Application.persistentDataPath);
		Assert.True(estadoApp.estApp.hardMode && estadoApp.estApp.vegis);
	}
}
