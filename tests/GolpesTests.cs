// Punches, kicks, the dash and the touch controls.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

/// <summary>
/// Every test ends by asserting that Engine.Errors is empty, so any error reported during its
/// frames fails it.
/// </summary>
public class GolpesTests
{
	/// <summary>
	/// A full tap holds the key for one Escena.Correr step and releases it for another, so the
	/// press and the release fall in separate frames.
	/// </summary>
	static void Tecla(KeyCode k)
	{
		Input.SetKey(k, true); Escena.Correr();
		Input.SetKey(k, false); Escena.Correr();
	}

	[Fact]
	public void LaCadenaDeGolpesAvanzaConSYElGolpeadorHiereAlEnemigo()
	{
		warrior w = Escena.EtapaGolpes();
		saludMalotes enemigo = Object.FindObjectOfType<saludMalotes>();
		enemigo.transform.position = new Vector3(0.9f, 0, 0);
		string[] estados = { "combo", "combo2", "combo3", "strong Punch" };
		string[] parametros = { "combo", "combo2", "combo3", "spunch" };
		// Each press steps the chain by the clip playing; the host then plays the state the
		// controller would move to, whose clip swings the hitbox into the enemy.
		w.animator.Play("idle");
		for (int i = 0; i < 4; i++)
		{
			// The second step uses the cross-platform "combo" button instead of S, so both inputs
			// are checked to advance the same chain.
			if (i == 1) { CrossPlatformInputManager.SetButtonDown("combo"); Escena.Correr(); CrossPlatformInputManager.SetButtonUp("combo"); }
			else { Input.SetKey(KeyCode.S, true); Escena.Correr(); Input.SetKey(KeyCode.S, false); }
			// Joining the true parameters must give exactly the expected name, for example only
			// "combo" after the first press, so a flag left set from an earlier step also fails.
			Assert.Equal(parametros[i], string.Join(",", parametros.Where(w.animator.GetBool)));
			Escena.Golpear(w, estados[i]);
		}
		Assert.Equal(6f, enemigo.salud);
		Assert.True(w.animator.GetBool("asestado"));
		// D steps the kick chain the same way, from idle through the kick clips.
		string[] patadas = { "idle", "kick", "kick2", "kick3" };
		string[] kicks = { "kick", "kick2", "kick3", "skick" };
		for (int i = 0; i < 4; i++)
		{
			w.animator.Play(patadas[i]);
			Input.SetKey(KeyCode.D, true); Escena.Correr(); Input.SetKey(KeyCode.D, false);
			// Adding the punch parameters to the list also checks that none of them is still set,
			// so each D press leaves only its own kick flag true.
			Assert.Equal(kicks[i], string.Join(",", kicks.Concat(parametros).Where(w.animator.GetBool)));
		}
		// In the air S or "combo" asks for the air hit.
		w.animator.Play("idle");
		// After A and five frames the fighter must be off the ground (ensuelo false), so the S
		// that follows counts as a press in the air.
		Tecla(KeyCode.A);
		Escena.Correr(5);
		Assert.False(w.ensuelo);
		Tecla(KeyCode.S);
		Assert.True(w.animator.GetBool("airHit"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElDobleToqueLanzaElDashConSombrasYPolvoYSDaElGolpeDeDash()
	{
		warrior w = Escena.EtapaGolpes();
		doCombo d = w.GetComponent<doCombo>();
		// The first tap is a full press and release, but the second press is released with no
		// frame after it, so the dash must start on the press itself.
		Tecla(KeyCode.RightArrow);
		Input.SetKey(KeyCode.RightArrow, true); Escena.Correr();
		Input.SetKey(KeyCode.RightArrow, false);
		// nume reads 1 while the dash runs and falls back to 0 when it ends or is cut short.
		Assert.Equal(1, d.nume);
		Assert.Contains("dash", w.animator.triggered);
		Escena.Correr(10);
		// After ten frames the dash speed exceeds trueVelocityX and has carried the fighter past x
		// 0.5.
		Assert.True(w.body.velocity.x > w.trueVelocityX);
		Assert.True(w.transform.position.x > 0.5f);
		Assert.Contains(w.sombraList, s => s.activeSelf);
		Assert.Contains(w.polvos, p => p.activeSelf);
		Tecla(KeyCode.S);
		Assert.True(w.animator.GetBool("dashPunch"));
		// One play of the dash clip ends it, keeping a fifth of the speed.
		Escena.Segundos(0.5f);
		Assert.Equal(0, d.nume);
		Assert.True(w.body.velocity.x < 1f);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElDobleToqueLanzaElDashEnCualquierFotogramaDeSuVentana()
	{
		warrior w = Escena.EtapaGolpes();
		doCombo d = w.GetComponent<doCombo>();
		// The first tap falls on each frame of the combo's 0.2 s window in turn.
		for (int i = 0; i < 14; i++)
		{
			// Escena.Correr(i) delays the first tap by i frames, i from 0 to 13, and the 0.6 s
			// wait lets each dash end before the next round.
			Escena.Correr(i);
			Tecla(KeyCode.RightArrow);
			Input.SetKey(KeyCode.RightArrow, true); Escena.Correr();
			Input.SetKey(KeyCode.RightArrow, false);
			Assert.Equal(1, d.nume);
			Escena.Segundos(0.6f);
		}
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LosDashesSeguidosDejanUnaSolaEstelaDeSombras()
	{
		warrior w = Escena.EtapaGolpes();
		int[] nuevas = new int[3];
		for (int i = 0; i < 3; i++)
		{
			int antes = w.sombraList.Count;
			// R starts a dash with a single tap, with no double tap needed.
			Tecla(KeyCode.R);
			Escena.Segundos(0.6f);
			// Each entry is the number of shadows one dash added to sombraList after running 0.6
			// s.
			nuevas[i] = w.sombraList.Count - antes;
		}
		// Each dash comes before the last one's trail is switched off; the trail keeps one pace.
		Assert.InRange(nuevas[2], 1, nuevas[1]);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void UnGolpeRecibidoCortaElDash()
	{
		warrior w = Escena.EtapaGolpes();
		doCombo d = w.GetComponent<doCombo>();
		Tecla(KeyCode.R);
		Assert.Equal(1, d.nume);
		// The hit lands 0.2 to the right of the fighter and 0.5 up. Within three frames it must
		// zero both nume and the horizontal speed.
		Escena.Golpe(w.transform.position + new Vector3(0.2f, 0.5f, 0), "cenemigo");
		Escena.Correr(3);
		Assert.True(w.salud.golpeado);
		Assert.Equal(0, d.nume);
		Assert.Equal(0f, w.body.velocity.x);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElStickSigueAlDedoYVuelveAlSoltarlo()
	{
		Engine.Reset();
		stickJoystick stick = Escena.Palanca(new Vector2(100, 80));
		GameObject g = stick.gameObject;
		// Execute returns true only when g handles pointer-down, and the stick jumps to the
		// finger.
		Assert.True(ExecuteEvents.Execute(g, new PointerEventData { position = new Vector2(120, 90) }, ExecuteEvents.pointerDownHandler));
		Assert.Equal(new Vector3(120, 90, 0), g.transform.position);
		ExecuteEvents.Execute(g, new PointerEventData { position = new Vector2(140, 70) }, ExecuteEvents.dragHandler);
		Assert.Equal(new Vector3(140, 70, 0), g.transform.position);
		ExecuteEvents.Execute(g, new PointerEventData { position = new Vector2(140, 70) }, ExecuteEvents.pointerUpHandler);
		// On release the stick goes back to its anchored rest spot at (100, 80).
		Assert.Equal(new Vector2(100, 80), g.GetComponent<RectTransform>().anchoredPosition);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElEditorGuardaLosControlesYUnaEtapaLosAplica()
	{
		// A new folder on each run keeps a dataControlSet.dat from an earlier run from satisfying
		// the File.Exists check.
		string carpeta = Path.Combine(Path.GetTempPath(), "golpes-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(carpeta);
		Engine.Reset();
		Engine.SetPersistentDataPath(carpeta);
		Escena.Persistentes();
		setButton editor = Escena.EditorControles();
		Escena.Segundos(0.6f);
		Escena.Pulsar(Escena.Boton("editar", () => editor.ActivarSetButon(0)));
		editor.slideSize.value = 1.5f;
		// slideVertical ends up as the buttons' x (560), and slideHorizontal2 as the stick base's
		// y (130), which the saved stage reads back below.
		editor.slideVertical.value = 560;
		editor.slideHorizontal2.value = 130;
		Assert.Equal(new Vector3(560, 100, 0), editor.rightButtons.transform.position);
		Escena.Pulsar(Escena.Boton("listo", () => editor.ActivarSetButon(1)));
		Assert.True(File.Exists(Path.Combine(carpeta, "dataControlSet.dat")));

		// A stage built from the same folder must show FileControlSet true and defaultControls
		// false, meaning it used the saved file.
		Escena.EtapaGuardada(carpeta);
		Assert.True(estadoApp.estApp.FileControlSet);
		Assert.False(estadoApp.estApp.defaultControls);
		healthBar h = healthBar.healthB;
		Assert.Equal(new Vector3(100, 130, 0), h.baseStick.transform.position);
		Assert.Equal(new Vector3(560, 100, 0), h.BtnsTransform.position);
		Assert.Equal(1.5f, h.BtnsTransform.localScale.x);
		// Only the buttons take the 1.5 size. The stick base stays at scale 1.
		Assert.Equal(1f, h.baseStick.transform.localScale.x);
		Assert.Empty(Engine.Errors);
	}
}
