// The world: traps and props, level triggers, cameras and effects, on a story stage
// whose enemy is gone.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MundoTests
{
	static void Caminar(float segundos)
	{
		// Full right on the horizontal axis for the given seconds, then back to 0.
		Input.SetAxis("Horizontal", 1f);
		Escena.Segundos(segundos);
		Input.SetAxis("Horizontal", 0f);
	}

	// A punch: S, then the clip's hitbox frames, which the animation (the host's part) turns on.
	static void Golpe(warrior w)
	{
		GameObject golpeador = w.GetComponent<combos>().golpeador;
		Input.SetKey(KeyCode.S, true); Escena.Correr();
		Input.SetKey(KeyCode.S, false);
		// The hitbox is turned on by hand for two frames after S, then turned off. The 0.3 s pause
		// lets the next punch start fresh.
		golpeador.SetActive(true); Escena.Correr(2);
		golpeador.SetActive(false); Escena.Segundos(0.3f);
	}

	// ---- traps and props ----

	// Also with the block placed under a parent that is not at the origin.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ElBloqueTiemblaCaeYVuelveTrasPisarlo(bool conPadre)
	{
		warrior w = Escena.EtapaMundo();
		actionTraps b = Escena.BloqueQueCae(new Vector3(-5, 2, 0));
		Transform padre = Escena.Activar(Escena.Nuevo("padre")).transform;
		padre.position = new Vector3(-3, 1, 0);
		// With conPadre, the block is reparented while keeping its world position (SetParent with
		// true). It must still come back to (-5, 2, 0) in world space.
		if (conPadre) b.transform.SetParent(padre, true);
		// The fighter is put 0.6 above the block, standing on it.
		w.transform.position = new Vector3(-5, 2.6f, 0);
		Escena.Segundos(1.5f);
		// 1.5 s after being stepped on, the block shakes (idAction 1). 1.5 s later it has fallen
		// below y = 1 with its collider off.
		Assert.Equal(1, b.idAction);
		Escena.Segundos(1.5f);
		Assert.True(b.transform.position.y < 1f, "the block fell: " + b.transform.position);
		Assert.False(b.GetComponent<BoxCollider>().enabled);
		Escena.Segundos(4.5f);
		// 4.5 s after falling, the block is back: active, collider on, kinematic, and at its start
		// position.
		Assert.True(b.gameObject.activeSelf && b.GetComponent<BoxCollider>().enabled && b.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(new Vector3(-5, 2, 0), b.transform.position);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LaCajaPierdeSaludConLosGolpesYSeRompe()
	{
		warrior w = Escena.EtapaMundo();
		danhoCosas caja = Escena.Rompible(new Vector3(1.2f, 0.5f, 0), 3);
		Golpe(w);
		// The box starts with 3 health, so one punch leaves 2.
		Assert.Equal(2f, caja.salud);
		Golpe(w); Golpe(w);
		// After three punches the box is broken: each piece is unparented and no longer kinematic,
		// and the hit smoke shows.
		Assert.All(caja.cuerpos, p => Assert.True(p.transform.parent == null && !p.GetComponent<Rigidbody>().isKinematic));
		Assert.True(estadoJuego.estJuego.humoHit.activeSelf);
		Golpe(w);
		// A fourth punch keeps health at 0; it does not go below.
		Assert.Equal(0f, caja.salud);
		Escena.Segundos(8f);
		// Within 8 s, the box and every piece are deactivated.
		Assert.False(caja.gameObject.activeSelf);
		Assert.All(caja.cuerpos, p => Assert.False(p.activeSelf));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LaCajaBajoUnPadreSeQuedaEnSuSitio()
	{
		Escena.EtapaMundo();
		Transform padre = Escena.Activar(Escena.Nuevo("padre")).transform;
		padre.position = new Vector3(3, 1, 0);
		danhoCosas caja = Escena.Rompible(new Vector3(-6, 0.5f, 0), 3);
		caja.transform.SetParent(padre, true);
		Escena.Segundos(1f);
		// Reparented under a parent away from the origin, the box must hold its world position for
		// a second.
		Assert.Equal(new Vector3(-6, 0.5f, 0), caja.transform.position);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LaZonaDanhaAlLuchadorMientrasSigueDentro()
	{
		warrior w = Escena.EtapaMundo();
		colisionContinua z = Escena.ZonaDanho(new Vector3(0, 1, 0));
		EllipsoidParticleEmitter fuego = z.GetComponentInChildren<EllipsoidParticleEmitter>();
		Escena.Segundos(2f);
		// Two seconds inside the zone take 2 health (200 to 198), with fire emitting and the sound
		// looping.
		Assert.Equal(198f, w.salud.salud);
		Assert.True(fuego.emit && estadoJuego.estJuego.sonido.loop);
		Caminar(1.5f);
		// Walking out stops both the fire and the loop, and the next two seconds cause no further
		// damage.
		Assert.False(fuego.emit || estadoJuego.estJuego.sonido.loop);
		Escena.Segundos(2f);
		Assert.Equal(198f, w.salud.salud);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElReveladoMuestraPorTiempoYElDeIdAction5SoloAlTocarlo()
	{
		warrior w = Escena.EtapaMundo();
		hideShowThings tiempo = Escena.Revelador(new Vector3(-8, 3, 0), 2, 2, 0.5f);
		hideShowThings tocar = Escena.Revelador(new Vector3(2, 0.5f, 0), 5, 1, 0);
		Escena.Segundos(0.7f);
		// The timed revealer shows its two objects in turn: at 0.7 s only the first is active, and
		// by 1.2 s both are.
		Assert.Equal(new[] { true, false }, tiempo.objetos.Select(o => o.activeSelf));
		Escena.Segundos(0.5f);
		Assert.True(tiempo.objetos[1].activeSelf);
		Assert.False(tocar.objetos[0].activeSelf, "not shown before the fighter touches it");
		Caminar(1.5f);
		// The touch revealer stays hidden until the fighter walks into it.
		Assert.True(tocar.objetos[0].activeSelf);
		Assert.Empty(Engine.Errors);
	}

	// ---- level triggers ----

	[Fact]
	public void ElCheckpointGuardaElPuntoLaCaidaDevuelveAlliYLaMetaDaLaVictoria()
	{
		warrior w = Escena.EtapaMundo();
		checkPoint caida = Escena.Checkpoints(new Vector3(0, 0.5f, 0), 2, 7);
		Caminar(1.5f);
		// Walking past the checkpoint records x = 2 and y = 0.5, and shows the "checkpoint"
		// message.
		Assert.Equal(2f, caida.posiX);
		Assert.Equal(0.5f, caida.posoY);
		Assert.Equal("checkpoint", healthBar.healthB.checkPoint.GetComponent<Text>().text);
		// Dropping the fighter to y = -3 counts as a fall. Within a second it is back at x = 2, on
		// or above the ground, with 5 health lost (200 to 195).
		w.transform.position = new Vector3(4, -3, 0);
		Escena.Segundos(1f);
		Assert.Equal(2f, w.transform.position.x, 1);
		Assert.True(w.transform.position.y >= 0f);
		Assert.Equal(195f, w.salud.salud);
		Assert.False(estadoJuego.estJuego.victoryScreen.activeSelf);
		// Walking on to the goal shows the victory screen.
		Caminar(2.5f);
		Assert.True(estadoJuego.estJuego.victoryScreen.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ElItemDeTiempoSuma120SegundosAlCronometro()
	{
		warrior w = Escena.EtapaMundo();
		int antes = healthBar.healthB.playTime;
		items item = Escena.ItemTiempo(w.transform.position + new Vector3(0, 0.5f, 0));
		Escena.Correr(2);
		// Picking up the item adds 120 to playTime and shows "time up". About 1.1 s later the item
		// is inactive.
		Assert.Equal(antes + 120, healthBar.healthB.playTime);
		Assert.Equal("time up", healthBar.healthB.checkPoint.GetComponent<Text>().text);
		Escena.Segundos(1.1f);
		Assert.False(item.gameObject.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	// ---- cameras ----

	[Fact]
	public void LaCamaraSigueAlLuchadorYTiemblaConShakeEnemie()
	{
		// A fixed seed makes the random shake repeatable.
		Random.InitState(7);
		warrior w = Escena.EtapaMundo();
		Transform cam = Camera.main.transform;
		Escena.Temblor();
		Caminar(1.5f);
		Assert.True(w.transform.position.x > 3f);
		Escena.Segundos(1.5f);
		// After the walk, the camera's x catches up with the fighter's to one decimal.
		Assert.Equal(w.transform.position.x, cam.position.x, 1);
		Vector3 quieta = cam.position;
		NotificationCenter.DefaultCenter().PostNotification(camara.cama, "ShakeEnemie", 1f);
		float lejos = 0;
		// Within 20 frames of ShakeEnemie, the camera must move more than 0.2 from rest. Two
		// seconds later it is back within 0.05.
		for (int i = 0; i < 20; i++) { Escena.Correr(); lejos = Mathf.Max(lejos, Vector3.Distance(cam.position, quieta)); }
		Assert.True(lejos > 0.2f, "shaken " + lejos);
		Escena.Segundos(2f);
		Assert.True(Vector3.Distance(cam.position, quieta) < 0.05f, "settled at " + cam.position);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LaCamaraDePeleaSoloSeAlejaCuandoLosLuchadoresSeSeparan()
	{
		warrior w = Escena.EtapaMundo();
		camm c = Escena.CamaraPelea(new Vector3(4, 0, 0));
		Escena.Correr(2);
		float z = c.transform.position.z;
		w.transform.position += new Vector3(10, 0, 0);
		stateMachineBoss.bossMachine.transform.position += new Vector3(10, 0, 0);
		Escena.Correr();
		// Moving both fighters 10 right keeps their gap. The camera's x moves to 12, but its z
		// must not change.
		Assert.Equal(z, c.transform.position.z);
		Assert.Equal(12f, c.transform.position.x, 1);
		stateMachineBoss.bossMachine.transform.position += new Vector3(8, 0, 0);
		Escena.Correr();
		// Widening the gap by 8 more must pull the camera back by more than 5 in z.
		Assert.True(c.transform.position.z < z - 5f, "zoomed out to " + c.transform.position.z);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LaCamaraDeDosLuchadoresSeQuedaDelanteYSigueSuPuntoMedio()
	{
		warrior w = Escena.EtapaMundo();
		GameObject rival = Escena.Activar(Escena.Nuevo("rival"));
		rival.transform.position = w.transform.position + new Vector3(4, 0, 0);
		camaraFight c = Escena.Nuevo("camaraFight", typeof(camaraFight)).GetComponent<camaraFight>();
		c.player1 = w.transform; c.player2 = rival.transform; c.centerPoint = Escena.Activar(Escena.Nuevo("centro"));
		c.transform.position = w.transform.position + new Vector3(2, 1.5f, -8);
		// The fighters and the center object are assigned before activation, so the camera's first
		// frame already has them.
		Escena.Activar(c.gameObject);
		float x = w.transform.position.x;
		for (int i = 0; i < 2; i++)
		{
			if (i == 1) Caminar(0.5f);
			Escena.Correr();
			Vector3 delante = c.transform.position - (w.transform.position + rival.transform.position) * 0.5f;
			// The start position already fits: the rival at +4 puts the midpoint at +2, so the
			// offset is (0, 1.5, -8). The offset must still hold after the fighter walks.
			Assert.True(Vector3.Distance(delante, new Vector3(0, 1.5f, -8)) < 0.01f, "camera off the midpoint by " + delante);
		}
		Assert.True(w.transform.position.x > x + 0.5f, "walked to " + w.transform.position.x);
		Assert.Empty(Engine.Errors);
	}

	// ---- effects ----

	[Fact]
	public void ElRebotadorSueltaUnHumoDelPoolQueSeMuestraYSeEsconde()
	{
		Escena.EtapaMundo();
		Escena.PoolHumo();
		// The smoke pool gets a second to set up before the bouncer appears.
		Escena.Segundos(1f);
		actionTraps r = Escena.Rebotador(new Vector3(-8, 3, 0));
		smoke humo = null;
		// Up to 90 frames are allowed for the bouncer to land and release a smoke. It must come
		// out at x ≈ -8 while the bouncer moves upward.
		for (int i = 0; i < 90 && humo == null; i++) { Escena.Correr(); humo = Object.FindObjectOfType<smoke>(); }
		Assert.NotNull(humo);
		Assert.True(humo.GetComponent<EllipsoidParticleEmitter>().emit && humo.GetComponent<BoxCollider>().enabled);
		Assert.Equal(-8f, humo.transform.position.x, 1);
		Assert.True(r.GetComponent<Rigidbody>().velocity.y > 0, "it bounced");
		Escena.Segundos(0.3f);
		// After 0.3 s the smoke has stopped emitting and its collider is off, but it is still
		// active. By 0.9 s it has been deactivated.
		Assert.False(humo.GetComponent<EllipsoidParticleEmitter>().emit || humo.GetComponent<BoxCollider>().enabled);
		Assert.True(humo.gameObject.activeSelf);
		Escena.Segundos(0.6f);
		Assert.False(humo.gameObject.activeSelf);
		Assert.Empty(Engine.Errors);
	}
}
