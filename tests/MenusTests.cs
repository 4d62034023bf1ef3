// The menus, selection, loading, tutorial, pause and sharing, each
// started from its buttons as a player presses them.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenusTests
{
	/// <summary>
	/// Passes the name and action to Escena.Boton and presses the button it returns. Every menu
	/// step below therefore runs through a button press, not a direct method call.
	/// </summary>
	static void Pulsar(string boton, UnityAction alPulsar) { Escena.Pulsar(Escena.Boton(boton, alPulsar)); }
	/// <summary>
	/// Reads the Text of the object found by name. GameObject.Find returns null for a missing or
	/// inactive object, so asking for a hidden label throws here instead of returning text.
	/// </summary>
	static string Texto(string objeto) { return GameObject.Find(objeto).GetComponent<Text>().text; }
	static Color ColorDe(GameObject g) { return g.GetComponent<Image>().color; }
	/// <summary>
	/// Each call makes a new, uniquely named folder under the temp path. A test that restarts the
	/// menus with that folder reads back only what it saved itself.
	/// </summary>
	static string Carpeta()
	{
		string d = Path.Combine(Path.GetTempPath(), "menus-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(d);
		return d;
	}

	/// <summary>The menu after the first run's language choice.</summary>
	static cargarEscenna AlMenu(int idioma, string datos = null)
	{
		cargarEscenna menu = Escena.IniciarMenus(datos);
		// A language must be chosen before the main menu works. Index 0 gives the English texts
		// the other tests expect, and index 1 gives Spanish.
		Pulsar("idioma", () => menu.idiomaSelect(idioma));
		Escena.Correr(2);
		// The menu is looked up again after the two frames rather than reusing the reference from
		// IniciarMenus, the same way the first test does after its language choice.
		return Object.FindObjectOfType<cargarEscenna>();
	}

	/// <summary>Story mode from the menu: the tutorial prompt is skipped, then the selection screen.</summary>
	static multipleButton ALaSeleccion(string datos = null, Action antes = null)
	{
		cargarEscenna menu = AlMenu(0, datos);
		// antes runs after the language choice but before story mode is pressed. State set there,
		// such as a boss unlock, is in place when the selection screen is built.
		if (antes != null) antes();
		// The first story-mode press raises the tutorial prompt, as the first test asserts.
		// Skipping it with cargarTuto(1) and pressing story mode again is what reaches the
		// selection screen.
		Pulsar("historia", () => menu.cargarEscena("characterSelectScreen"));
		Pulsar("saltarTutorial", () => menu.cargarTuto(1));
		Pulsar("historia", () => menu.cargarEscena("characterSelectScreen"));
		// The scene change takes game time, so 0.4 s pass before the loaded level is checked.
		Escena.Segundos(0.4f);
		Assert.Equal("characterSelectScreen", Application.loadedLevelName);
		return multipleButton.mlButon;
	}

	[Fact]
	public void ElPrimerArranquePideElIdiomaYElEspanholCambiaLosTextosYQuedaGuardado()
	{
		string datos = Carpeta();
		cargarEscenna menu = Escena.IniciarMenus(datos);
		// On a first run with an empty folder, only the language panel is up, the main panel's
		// Animator is off and the labels are still English.
		Assert.True(menu.idiomaPanel.activeSelf);
		Assert.False(menu.MainPanel.GetComponent<Animator>().enabled);
		Assert.Equal("play", Texto("jugar"));
		Pulsar("espanhol", () => menu.idiomaSelect(1));
		Escena.Correr(2);
		// The menu reference is refreshed after the language change before its panels are checked.
		menu = Object.FindObjectOfType<cargarEscenna>();
		Assert.False(menu.idiomaPanel.activeSelf);
		Assert.Equal("jugar", Texto("jugar"));
		Pulsar("historia", () => menu.cargarEscena("characterSelectScreen"));
		Assert.True(menu.panelAlertTuto.activeSelf);
		Pulsar("saltarTutorial", () => menu.cargarTuto(1));
		Assert.Empty(Engine.Errors);

		// Restarting with the same folder must skip the language panel and keep the Spanish label,
		// which shows the choice was saved.
		menu = Escena.IniciarMenus(datos);
		Assert.False(menu.idiomaPanel.activeSelf);
		Assert.Equal("jugar", Texto("jugar"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LaDificultadSoloSeEligeConElModoDificilYMuestraSuMejorPuntuacion()
	{
		cargarEscenna menu = AlMenu(0);
		Pulsar("saltarTutorial", () => menu.cargarTuto(1));
		// The normal and hard best scores differ, 120 and 80, so the shown "-120-" or "-80-" tells
		// which one maxScore took.
		estadoApp.estApp.puntuacionMaxima = 120; estadoApp.estApp.puntuacionMaximaHard = 80;
		// One action both sets game mode 1 and opens the survival panel. It is reused for the
		// second press so that only hardMode differs between the two.
		UnityAction supervivencia = () => { menu.modoDejuego(1); menu.abrirObjeto(); };
		Pulsar("supervivencia", supervivencia);
		Assert.Equal(1, estadoApp.estApp.idModoDeJuego);
		Assert.True(menu.objeto.activeSelf);
		// With hardMode off, the difficulty chooser stays hidden and the normal best score is
		// shown, framed by dashes.
		Assert.False(menu.selectDificultPanel.activeSelf);
		Assert.Equal("-120-", menu.maxScore.text);
		Pulsar("cerrar", menu.cerrarObjeto);

		// With hardMode on, the same press opens the difficulty chooser instead of the panel.
		// Choosing hard (1) then opens the panel with the hard score and label.
		estadoApp.estApp.hardMode = true;
		Pulsar("supervivencia", supervivencia);
		Assert.False(menu.objeto.activeSelf);
		Assert.True(menu.selectDificultPanel.activeSelf);
		Pulsar("dificil", () => { menu.dificultadDejuego(1); menu.abrirPanelSurvival(); });
		Assert.True(menu.objeto.activeSelf);
		Assert.Equal("-80-", menu.maxScore.text);
		Assert.Equal("hard mode", menu.txrDificultMode.GetComponent<Text>().text);

		// The quit request from cerrarGame is checked through Engine.QuitCalled.
		Pulsar("salir", menu.cerrarGame);
		Assert.True(Engine.QuitCalled);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElegirLuchadorJefeYEtapaCargaEsaEtapaConEseLuchador()
	{
		multipleButton sel = ALaSeleccion();
		// A new sprite lets Assert.Same check that cargarChar shows exactly the sprite it was
		// given.
		Sprite cara = new Sprite { name = "piccoloSelect" };
		Pulsar("pico", () => { sel.characterSelect(1); sel.cargarChar(cara); });
		Assert.Same(cara, sel.spriteChar.sprite);
		// Each cambiarEvento press advances the selection one step: to the enemy choice
		// (enemieSelect), then to the stage choice (stageSelect), and finally to loading the
		// stage.
		Pulsar("siguiente", () => sel.cambiarEvento());
		Assert.True(sel.animator.GetBool("enemieSelect"));
		Pulsar("jefe0", () => sel.seleccionBoss(0));
		Pulsar("siguiente", () => sel.cambiarEvento());
		Assert.True(sel.animator.GetBool("stageSelect"));
		// The stage button is pressed through its own scene Button, found by name, so its wired
		// handler is what sets levelToLoad.
		Escena.Pulsar(GameObject.Find("stage1").GetComponent<Button>());
		Assert.Equal("stage1", estadoApp.estApp.levelToLoad);
		Pulsar("siguiente", () => sel.cambiarEvento());
		Escena.Correr(3);
		Assert.Equal("stage1", Application.loadedLevelName);
		GameObject luchador = GameObject.Find("pico(Clone)");
		Assert.NotNull(luchador);
		// The clone of the chosen fighter must appear in the loaded stage at (-2, 0, 0).
		Assert.Equal(new Vector3(-2, 0, 0), luchador.transform.position);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ComprarUnLuchadorConPuntosLoAbreYLosGastaSinPuntosSigueCerrado()
	{
		string datos = Carpeta();
		multipleButton sel = ALaSeleccion(datos);
		// With 500 points the first 300-point purchase succeeds and leaves 200, which is not
		// enough for the second 300-point one.
		estadoApp.estApp.points = 500;
		Pulsar("n18", () => { sel.characterSelect(3); sel.cargarChar(new Sprite { name = "18_select" }); });
		// Picking the locked character 3 opens the buy panel instead of selecting it, so
		// idCharacter stays 0.
		Assert.Equal(0, estadoApp.estApp.idCharacter);
		Assert.True(sel.panelBuy.activeSelf);
		Assert.Equal("500", sel.puntos.text);
		// The buy button sets the unlock index (0), the price (300) and calls buy(2). The confirm
		// button calls buy(4), after which 500 - 300 = 200 points remain and the portrait turns
		// white.
		Pulsar("comprarN18", () => { sel.identifyCharacterUnlock(0); sel.asigarPrecio(300); sel.buy(2); });
		Pulsar("si", () => sel.buy(4));
		Assert.True(estadoApp.estApp.numero18lazul);
		Assert.Equal(Color.white, sel.n18.color);
		Assert.Equal(200, estadoApp.estApp.points);
		Assert.Equal("200", sel.puntos.text);

		// The same flow for unlock 1 with buy(5): 200 is below 300, so nothing unlocks, the
		// portrait stays black, the points stay at 200 and the alert says the points are
		// insufficient.
		Pulsar("comprarTrunku", () => { sel.identifyCharacterUnlock(1); sel.asigarPrecio(300); sel.buy(5); });
		Pulsar("si", () => sel.buy(4));
		Assert.False(estadoApp.estApp.tronko);
		Assert.Equal(Color.black, sel.trunku.color);
		Assert.Equal(200, estadoApp.estApp.points);
		Assert.Contains("insufficient", sel.alertTexto.text);

		// Once bought, character 3 is selected normally.
		Pulsar("n18", () => sel.characterSelect(3));
		Assert.Equal(3, estadoApp.estApp.idCharacter);
		Assert.Empty(Engine.Errors);
		// Restarting the menus with the same folder must bring back both the unlock and the
		// remaining 200 points.
		Escena.IniciarMenus(datos);
		Assert.True(estadoApp.estApp.numero18lazul);
		Assert.Equal(200, estadoApp.estApp.points);
	}

	[Fact]
	public void LoBloqueadoSeVeNegroYNoSeElige()
	{
		multipleButton sel = ALaSeleccion();
		// On a fresh save, the first four boss buttons are black and their images gray.
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal(Color.black, ColorDe(sel.btnsJefasos[i]));
			Assert.Equal(Color.gray, ColorDe(sel.imgsBosses[i]));
		}
		Pulsar("jefe1", () => sel.seleccionBoss(1));
		// Pressing a locked boss or a locked stage leaves estadoSeleccion at 0. It does not show
		// objeto2 or set levelToLoad.
		Assert.Equal(0, estadoApp.estApp.estadoSeleccion);
		Assert.False(sel.objeto2.activeSelf);
		GameObject etapa2 = GameObject.Find("stage2");
		Assert.Equal(Color.black, ColorDe(etapa2));
		Escena.Pulsar(etapa2.GetComponent<Button>());
		Assert.NotEqual("stage2", estadoApp.estApp.levelToLoad);
		Assert.Equal(0, estadoApp.estApp.estadoSeleccion);
		Pulsar("trunku", () => sel.characterSelect(4));
		Assert.Equal(0, estadoApp.estApp.idCharacter);
		powerCreate cara = Object.FindObjectOfType<powerCreate>();
		// Each of the 30 disable/enable cycles reruns powerCreate's enable logic, and every cycle
		// is checked. A locked fighter's head showing on any one of them fails the test.
		for (int i = 0; i < 30; i++)
		{
			cara.gameObject.SetActive(false); cara.gameObject.SetActive(true);
			Assert.DoesNotContain(cara.imagen.sprite.name, new[] { "18_head", "trunksHead" });
		}
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void UnMundoSinEtapasNoPasaDeLaEleccionDeEtapa()
	{
		// boss3 is unlocked before story mode, so the selection screen is built with that boss
		// available.
		multipleButton sel = ALaSeleccion(antes: () => estadoApp.estApp.boss3 = true);
		Pulsar("siguiente", () => sel.cambiarEvento());
		Pulsar("jefe2", () => sel.seleccionBoss(2));
		// Boss 2 sets world 2.
		Assert.Equal(2, estadoApp.estApp.mundoSeleccionado);
		Pulsar("siguiente", () => sel.cambiarEvento());
		Escena.Pulsar(GameObject.Find("stage1").GetComponent<Button>());
		// In world 2, pressing stage1 moves the selection only to state 1 and keeps objeto2
		// hidden, so loading never starts.
		Assert.Equal(1, estadoApp.estApp.estadoSeleccion);
		Assert.False(sel.objeto2.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LaEtapaDelJefeMuestraElVsYLaDecimaCargaPideValorar()
	{
		cargarEscenna menu = AlMenu(0);
		estadoApp.estApp.idCharacter = 1;
		// Fighter 1 sets the left VS portrait ("luchador1"). timesToShowIns is set to 2 before
		// this load.
		estadoApp.estApp.timesToShowIns = 2;
		// loadScene is set directly, and cargarEscs then loads that scene through the loading
		// screen.
		menu.loadScene = "bossFightingStage";
		Pulsar("jefe", menu.cargarEscs);
		Escena.Correr(2);
		loadingScript l = Object.FindObjectOfType<loadingScript>();
		// A boss stage shows the VS panel with the fighter's and boss's portraits, and hides the
		// plain loading text.
		Assert.True(l.vsGameObject.activeSelf);
		Assert.False(l.loadingText.activeSelf);
		Assert.Equal("luchador1", l.sprite1.sprite.name);
		Assert.Equal("jefe0", l.sprite2.sprite.name);
		Escena.Segundos(3.5f);
		// The loading scene is still up after 3.5 s, and the boss stage has loaded by 4.5 s.
		Assert.Equal("loading", Application.loadedLevelName);
		Escena.Segundos(1f);
		Assert.Equal("bossFightingStage", Application.loadedLevelName);
		Assert.Equal(new Vector3(-2, 0, 0), GameObject.Find("badVegita").transform.position);
		// This load shows one interstitial and leaves vecesToRate at 0.
		Assert.Equal(1, EasyGoogleMobileAds.GetInterstitialManager().Shown);
		Assert.Equal(0, estadoApp.estApp.vecesToRate);
		Assert.Empty(Engine.Errors);

		menu = AlMenu(0);
		// With vecesToRate at 9, this is the tenth load: the loading screen shows the rate window
		// and disables ImageToDisable.
		estadoApp.estApp.vecesToRate = 9;
		estadoApp.estApp.tipoInstertitial = 1;
		Pulsar("jugar", menu.cargarEscs);
		Escena.Correr(3);
		Assert.Equal("loading", Application.loadedLevelName);
		l = Object.FindObjectOfType<loadingScript>();
		Assert.True(l.windoeToRate.activeSelf);
		Assert.False(l.ImageToDisable.activeSelf);
		Pulsar("valorar", () => l.opcionesRate(0));
		Escena.Correr(2);
		Assert.StartsWith("market://details?id=", Engine.OpenedUrls.Single());
		Assert.Equal(1, estadoApp.estApp.idRate);
		Assert.Equal("stage1", Application.loadedLevelName);
		Assert.Equal(1, EasyGoogleMobileAds.GetInterstitialManager().Shown);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElTutorialPasaPorSusPanelesCuentaLasDerrotasYVuelveAlMenu()
	{
		cargarEscenna menu = AlMenu(0);
		Pulsar("historia", () => menu.cargarEscena("characterSelectScreen"));
		// cargarTuto(0) starts the tutorial rather than skipping it. In the tutorial, the pause
		// menu's character-select button is not interactable.
		Pulsar("tutorial", () => menu.cargarTuto(0));
		Escena.Correr(3);
		Assert.Equal("tutorial", Application.loadedLevelName);
		tutorial t = tutorial.tuto;
		warrior w = warrior.Twarrior;
		Assert.False(Object.FindObjectOfType<pauseMenu>().btnCharacterSlct.GetComponent<Button>().interactable);
		// Each of the eight panels is reached by putting the fighter at the tutorial object's x.
		// Its text is compared with textos[paso] and then closed.
		for (int paso = 0; paso < 8; paso++)
		{
			w.transform.position = new Vector3(t.transform.position.x, 0, 0);
			Escena.Correr();
			Assert.Equal(t.textos[paso], t.txt1.text);
			Cerrar(t);
			// After the third panel, each enemy in enemigosE is hit once. The tutorial must then
			// count 3 defeats and show the guide arrow.
			if (paso == 2)
			{
				foreach (GameObject e in t.enemigosE) Golpear(e);
				Assert.Equal(3, t.EnemigosDerrotados);
				Assert.True(healthBar.healthB.goArrow.activeSelf);
			}
		}
		// The ninth text, textos[8], is the last. Closing it sends the game back to mainScene.
		Assert.Equal(t.textos[8], t.txt1.text);
		Cerrar(t);
		Escena.Correr(3);
		Assert.Equal("mainScene", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	static void Cerrar(tutorial t)
	{
		// Every close waits 0.6 s of game time before pressing the tutorial's button.
		Escena.Segundos(0.6f);
		Escena.Pulsar(t.boton.GetComponent<Button>());
	}

	/// <summary>A ki blast reaches the enemy: the trigger touches it for a frame.</summary>
	static void Golpear(GameObject enemigo)
	{
		GameObject bola = Escena.Golpe(enemigo.transform.position + new Vector3(0, 0.5f, 0), "poder", 0.2f);
		// Trigger contacts need a Rigidbody on one side. A kinematic one reports the touch without
		// letting the ball fall.
		bola.AddComponent<Rigidbody>().isKinematic = true;
		Escena.Correr();
		// The ball is destroyed after one frame, so each enemy is touched only once.
		Object.Destroy(bola);
	}

	[Fact]
	public void LaPausaDetieneElTiempoYReanudarLoDevuelve()
	{
		Escena.NuevaEtapa();
		pauseMenu p = Escena.Pausa();
		Escena.Correr();
		Escena.Pulsar(p.GetComponent<Button>());
		// Pausing sets timeScale to 0, shows the pause panel, hides the pause button itself and
		// the controls, and turns on the ad object.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(p.pausePanel.activeSelf);
		Assert.False(p.gameObject.activeSelf);
		Assert.False(p.controls.activeSelf);
		Assert.True(healthBar.healthB.easyGoogleMobileAd.activeSelf);
		float t = Time.time;
		Escena.Segundos(1f);
		// With timeScale at 0, a second of frames must leave Time.time unchanged.
		Assert.Equal(t, Time.time);

		Escena.Pulsar(BotonDe(p, "volumen"));
		// The volume button toggles AudioListener.volume between 0 and 1, and the image is gray
		// while muted.
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(Color.gray, p.imgVolum.color);
		Escena.Pulsar(BotonDe(p, "volumen"));
		Assert.Equal(1f, AudioListener.volume);

		Escena.Pulsar(BotonDe(p, "reanudar"));
		// Resuming restores timeScale 1, hides the panel and shows the controls. Time advances
		// again, by more than 0.9 s over one second.
		Assert.Equal(1f, Time.timeScale);
		Assert.False(p.pausePanel.activeSelf);
		Assert.True(p.controls.activeSelf);
		Escena.Segundos(1f);
		Assert.True(Time.time > t + 0.9f);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// Finds a direct child of pausePanel by name. Transform.Find returns null when there is none,
	/// so a renamed button throws here.
	/// </summary>
	static Button BotonDe(pauseMenu p, string nombre) { return p.pausePanel.transform.Find(nombre).GetComponent<Button>(); }

	[Fact]
	public void CompartirMandaElTextoDelIdiomaAlSelectorDeAndroid()
	{
		// Language 1 is chosen so the shared subject comes out in Spanish.
		AlMenu(1);
		ShareAndRate s = Object.FindObjectOfType<ShareAndRate>();
		Pulsar("compartir", s.OnAndroidTextSharingClick);
		Escena.Correr();
		// Each recorded Android call is a string array: index 1 is the method, and 2 and 3 are its
		// arguments. The first putExtra carries the subject and the second carries the body.
		string[][] extras = AndroidJavaObject.Calls.Where(c => c[1] == "putExtra").ToArray();
		Assert.EndsWith("EXTRA_SUBJECT", extras[0][2]);
		Assert.StartsWith("Usa tu ki", extras[0][3]);
		Assert.EndsWith("EXTRA_TEXT", extras[1][2]);
		Assert.Equal(s.body, extras[1][3]);
		// The intent must use ACTION_SEND and be started through createChooser.
		Assert.Contains(AndroidJavaObject.Calls, c => c[1] == "setAction" && c[2].EndsWith("ACTION_SEND"));
		Assert.Contains(AndroidJavaObject.Calls, c => c[1] == "startActivity" && c[2].EndsWith("createChooser"));
		Assert.Empty(Engine.Errors);
	}
}
