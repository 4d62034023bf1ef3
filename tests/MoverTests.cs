// Walk and jump, flight at the boss, ki charge and blast, kamehameha and the beam clash.
using System.Linq;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class MoverTests
{
	/// <summary>
	/// Holds the key for exactly one frame and then releases it, so the game sees a single press.
	/// </summary>
	static void Tecla(KeyCode k) { Input.SetKey(k, true); Escena.Correr(); Input.SetKey(k, false); }
	/// <summary>
	/// Holds E for s seconds to charge ki. The two frames after release let charging stop before
	/// anything is checked.
	/// </summary>
	static void Cargar(float s) { Input.SetKey(KeyCode.E, true); Escena.Segundos(s); Input.SetKey(KeyCode.E, false); Escena.Correr(2); }
	/// <summary>
	/// The pools keep inactive objects, so only active ones are live shots. They are returned as
	/// their poder components.
	/// </summary>
	static poder[] Activos(System.Collections.Generic.List<GameObject> pool) { return pool.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<poder>()).ToArray(); }

	[Fact]
	public void CaminaEnXYProfundidadDentroDeLimitesYSalta()
	{
		warrior w = Escena.EtapaMover();
		// maxX is lowered to 1, so a full second of walking right must end exactly at x = 1.
		limites.Limits.maxX = 1f;
		Input.SetKey(KeyCode.RightArrow, true); Input.SetKey(KeyCode.UpArrow, true);
		Escena.Segundos(1f);
		Input.SetKey(KeyCode.RightArrow, false); Input.SetKey(KeyCode.UpArrow, false);
		Assert.Equal(1f, w.transform.position.x, 3);
		// The up arrow moves in depth (z), which stays below maxZ.
		Assert.InRange(w.transform.position.z, 0.8f, limites.Limits.maxZ);
		// With idMovement 1 the touch stick's axes drive it.
		w.idMovement = 1;
		CrossPlatformInputManager.SetAxis("Horizontal", -1f);
		Escena.Segundos(1f);
		CrossPlatformInputManager.SetAxis("Horizontal", 0f);
		// Starting from x = 1, a second at full left ends between -2.2 and -1.8, about 3 units per
		// second. The fighter also turns to a yaw of 180 degrees to face left.
		Assert.InRange(w.transform.position.x, -2.2f, -1.8f);
		Assert.Equal(180f, w.transform.eulerAngles.y, 1);
		Escena.Correr(2);
		Tecla(KeyCode.A);
		Escena.Segundos(0.15f);
		// A jumps: after 0.15 s the fighter is above 0.1, and after another second it is back at y
		// = 0 with ensuelo set.
		Assert.True(w.transform.position.y > 0.1f);
		Escena.Segundos(1f);
		Assert.Equal(0f, w.transform.position.y, 3);
		Assert.True(w.ensuelo);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void VuelaHaciaElJefeGastaKiYAterrizaConA()
	{
		warrior w = Escena.EtapaMover(true);
		stateMachineBoss jefe = stateMachineBoss.bossMachine;
		// Here time passes before takeoff. The next test makes the boss take off right away.
		Escena.Segundos(0.8f);
		// The boss takes off: bossFly.OnEnable puts the fighter in flight mode.
		jefe.activarEstado(jefe.volar);
		Escena.Correr(2);
		Assert.Equal(1, w.IDTipoMovimiento);
		// In flight mode (IDTipoMovimiento 1), A takes off: volando is set and gravity is off.
		Tecla(KeyCode.A);
		Escena.Segundos(0.3f);
		Input.SetKey(KeyCode.RightArrow, true);
		Escena.Segundos(0.3f);
		Input.SetKey(KeyCode.RightArrow, false);
		Escena.Correr();
		Assert.True(w.volando);
		Assert.False(w.body.useGravity);
		Vector3 pos = w.transform.position;
		Assert.True(pos.x > 0.5f && pos.y > 0.1f, pos.ToString());
		float ki = w.kiAcumulacion;
		Escena.Segundos(1f);
		// Hovering keeps the height fixed and drains about 20 ki per second (between 19 and 21
		// over one second).
		Assert.Equal(pos.y, w.transform.position.y, 3);
		Assert.InRange(ki - w.kiAcumulacion, 19f, 21f);
		Vector3 medio = (w.transform.position + jefe.transform.position) * 0.5f;
		// The camera's targetY must sit at the midpoint between the fighter and the boss.
		Assert.True(Vector3.Distance(medio, camara.cama.targetY.position) < 1e-3f, camara.cama.targetY.position + " vs " + medio);
		// A second press of A ends flight, and gravity brings y back to 0 within a second.
		Tecla(KeyCode.A);
		Assert.False(w.volando);
		Escena.Segundos(1f);
		Assert.Equal(0f, w.transform.position.y, 3);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElJefeDespegaEnElPrimerSegundoYElLuchadorVuelaHaciaEl()
	{
		warrior w = Escena.EtapaMover(true);
		stateMachineBoss jefe = stateMachineBoss.bossMachine;
		// Still within the fighter's first second, the boss takes off.
		jefe.activarEstado(jefe.volar);
		Input.SetKey(KeyCode.RightArrow, true);
		Escena.Segundos(0.3f);
		Input.SetKey(KeyCode.RightArrow, false);
		Assert.Equal(1, w.IDTipoMovimiento);
		// Even though the boss took off at once, the fighter is in flight mode and has moved right
		// past 0.5 within 0.3 s.
		Assert.True(w.transform.position.x > 0.5f);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CargaKiLlenaLaBarraYElPoderLoGastaYHiere()
	{
		warrior w = Escena.EtapaMover();
		saludMalotes enemigo = Object.FindObjectOfType<saludMalotes>();
		// The enemy waits where it stands, so the blast has room to fly.
		enemigo.GetComponent<stateMachine>().actualState.enabled = enemigo.GetComponent<NavMeshAgent>().enabled = false;
		Input.SetKey(KeyCode.E, true);
		Escena.Segundos(2f);
		Assert.True(w.ki && w.kis[0].emit);
		Input.SetKey(KeyCode.E, false);
		Escena.Correr(2);
		Assert.False(w.ki || w.kis[0].emit);
		float ki = w.kiAcumulacion;
		// Two seconds of charging build about 220 ki (between 215 and 225). The bar shows it as
		// KiSum and as an x scale of ki / maxKi.
		Assert.InRange(ki, 215f, 225f);
		Assert.Equal(ki, healthBar.healthB.KiSum, 3);
		Assert.Equal(ki / w.maxKi, healthBar.healthB.ki.transform.localScale.x, 3);
		Tecla(KeyCode.W);
		Escena.Segundos(0.3f);
		// W fires one blast that costs ki4poder and flies right (positive x velocity).
		Assert.Equal(ki - w.ki4poder, w.kiAcumulacion, 3);
		poder[] tiros = Activos(w.poderes);
		Assert.Single(tiros);
		Assert.True(tiros[0].GetComponent<Rigidbody>().velocity.x > 0);
		Escena.Segundos(2.5f);
		// After 2.5 s the blast has hit, leaving the enemy at 9 health, and gone back to the pool.
		Assert.Equal(9f, enemigo.salud);
		Assert.Empty(Activos(w.poderes));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElPoderPulsadoEntreDosPasosDeFisicaSeLanza()
	{
		warrior w = Escena.EtapaMover();
		float ki = w.kiAcumulacion;
		Input.SetKey(KeyCode.W, true); Escena.Correr();
		// The key is down for only one frame before a 1/120 s step. The shot must still fire,
		// charging ki4poder and triggering the "poder" animation.
		Input.SetKey(KeyCode.W, false);
		// At a frame rate above the physics rate, a frame may run no physics step.
		Engine.Step(1f / 120f, false);
		Escena.Correr();
		Assert.Equal(ki - w.ki4poder, w.kiAcumulacion, 3);
		Assert.Contains("poder", w.animator.triggered);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void KamehaConKiSuficienteLanzaUnRayoQueHiere()
	{
		warrior w = Escena.EtapaMover();
		saludMalotes enemigo = Object.FindObjectOfType<saludMalotes>();
		// Short of kiForKame the key does nothing.
		Tecla(KeyCode.Q);
		Assert.False(w.kameha);
		// The first Q press fails for lack of ki. Charging for 2.5 s then reaches kiForKame, and Q
		// fires, spending exactly kiForKame.
		Cargar(2.5f);
		float ki = w.kiAcumulacion;
		Tecla(KeyCode.Q);
		Assert.True(w.kameha);
		Assert.Equal(ki - w.kiForKame, w.kiAcumulacion, 3);
		Escena.Segundos(1.55f);
		poder[] rayos = Activos(w.kamehas);
		Assert.Single(rayos);
		float x = rayos[0].transform.position.x;
		Escena.Segundos(1f);
		// 1.55 s after the press, one beam is out. In the next second it moves more than 5 units
		// along x.
		Assert.True(rayos[0].transform.position.x > x + 5f);
		Assert.Equal(8f, enemigo.salud);
		// The beam leaves the enemy at 8 health and enables its Avatido component.
		Assert.True(enemigo.GetComponent<Avatido>().enabled);
		// warriorSuperPower fires another beam from the pool when it is switched on.
		w.gameObject.AddComponent<warriorSuperPower>();
		Assert.Equal(2, Activos(w.kamehas).Length);
		Escena.Segundos(4.2f);
		// After 4.2 s, every beam from the pool is inactive again.
		Assert.Empty(Activos(w.kamehas));
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ElChoqueDeRayosLoGanaQuienMachacaElBoton(bool machacar)
	{
		warrior w = Escena.EtapaMover(true);
		stateMachineBoss jefe = stateMachineBoss.bossMachine;
		saludBoss saludJefe = jefe.GetComponent<saludBoss>();
		float vidaJefe = saludJefe.salud;
		Cargar(2.5f);
		// The fighter's beam is fired first. The boss's super blast then meets it, and the test
		// requires both kamehaming and the game state's colision.
		Tecla(KeyCode.Q);
		// The boss answers with its super blast (as saludBoss.atacar switches it on).
		jefe.activarEstado(jefe.superAtack);
		Escena.Segundos(2.5f);
		Assert.True(w.kamehaming && estadoJuego.estJuego.colision);
		// Mashing means 60 presses, each one frame down and five frames up, so about 360 frames of
		// input.
		for (int i = 0; i < 60 && machacar; i++)
		{
			CrossPlatformInputManager.SetButtonDown("kameha"); Escena.Correr();
			CrossPlatformInputManager.SetButtonUp("kameha"); Escena.Correr(5);
		}
		// Mashing wins: the boss loses health and the fighter stays at 200. Without mashing, the
		// boss keeps its health and the fighter is hurt and marked golpeado.
		Escena.Segundos(machacar ? 3.5f : 9.5f);
		if (machacar) { Assert.True(saludJefe.salud < vidaJefe); Assert.Equal(200f, w.salud.salud); }
		else { Assert.Equal(vidaJefe, saludJefe.salud); Assert.True(w.salud.salud < 200f && w.salud.golpeado); }
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LasEstelasDelDashCrecenPasadasLasSeis()
	{
		warrior w = Escena.EtapaMover();
		// The afterimage chain a dash starts (doCombo) outruns the six pre-built trail sprites.
		w.crearShadow();
		Escena.Segundos(0.2f);
		w.CancelInvoke("crearShadow");
		Assert.True(w.sombraList.Count(s => s.activeInHierarchy) > 6);
		Assert.Empty(Engine.Errors);
	}
}
