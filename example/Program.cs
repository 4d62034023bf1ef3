// The start: plays the engine's part. It opens the main menu, presses its buttons as a player
// would (language, skip the tutorial, story), lets the loading screen load the stage, then walks
// the fighter toward the enemy and punches, printing what happens.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static int Main(string[] args)
	{
		Recorrido(Console.Out);
		return Engine.Errors.Count == 0 ? 0 : 1;
	}

	/// <summary>The menu-to-stage path with scripted input; returns the fighter.</summary>
	public static warrior Recorrido(System.IO.TextWriter o)
	{
		cargarEscenna menu = Escena.Iniciar();
		o.WriteLine("level loaded: " + Application.loadedLevelName + " (language panel shown: " + menu.idiomaPanel.activeSelf + ")");
		Escena.Pulsar(Escena.Boton("english", () => menu.idiomaSelect(0)));
		Escena.Correr();
		menu = UnityEngine.Object.FindObjectOfType<cargarEscenna>();
		o.WriteLine("level loaded: " + Application.loadedLevelName + " (language " + estadoApp.estApp.idioma + ")");
		Escena.Pulsar(Escena.Boton("story", () => menu.cargarEscena("mainScene")));
		o.WriteLine("tutorial prompt shown: " + menu.panelAlertTuto.activeSelf);
		Escena.Pulsar(Escena.Boton("skipTutorial", () => menu.cargarTuto(1)));
		// The story stage's scene also holds the enemies' effects pool and its wave director.
		Engine.SceneLoaded = n => { Escena.Abrir(n); if (n == "stage1") { Escena.PoolEfectos(); Escena.Escenario(); } };
		Escena.Pulsar(Escena.Boton("play", menu.cargarEscs));
		Escena.Correr(3);
		o.WriteLine("level loaded: " + Application.loadedLevelName);
		warrior w = warrior.Twarrior;
		saludMalotes enemigo = UnityEngine.Object.FindObjectOfType<saludMalotes>();
		Escena.Segundos(0.5f);
		Informe(o, "stage start", w, enemigo);
		// Walk right until the enemy, who comes to meet the fighter, is within reach.
		Input.SetKey(KeyCode.RightArrow, true);
		for (int i = 0; i < 180 && enemigo.transform.position.x - w.transform.position.x > 0.9f; i++) Escena.Correr();
		Input.SetKey(KeyCode.RightArrow, false);
		Escena.Correr(2);
		Informe(o, "after walking right", w, enemigo);
		// Punch: S steps the chain; the host plays the state the animator controller moves to,
		// whose clip swings the hitbox, as the engine would.
		string[] estados = { "combo", "combo2", "combo3", "strong Punch" };
		for (int i = 0; i < 12 && !enemigo.muerto; i++)
		{
			if (i % 4 == 0) { w.animator.Play("idle"); Escena.Segundos(0.3f); }
			Input.SetKey(KeyCode.S, true); Escena.Correr(); Input.SetKey(KeyCode.S, false);
			Escena.Golpear(w, estados[i % 4]);
		}
		Informe(o, "after punching", w, enemigo);
		o.WriteLine("script errors: " + Engine.Errors.Count);
		return w;
	}

	static void Informe(System.IO.TextWriter o, string when, warrior w, saludMalotes e)
	{
		o.WriteLine(string.Format("{0}: fighter at {1}, ki {2:F0}, health {3:F0}; enemy health {4}; defeats {5}",
			when, w.transform.position, w.kiAcumulacion, healthBar.healthB.saludDisminuir,
			e.muerto ? "0 (defeated)" : e.salud.ToString("F1"), scennariosToDo.scenario ? scennariosToDo.scenario.enemigosDerrotados : 0));
	}
}
