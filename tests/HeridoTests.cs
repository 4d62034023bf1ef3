// Transform and get hurt, and the NotificationCenter their scripts post through.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds the injured-fighter stage, lets time run, and ends by asserting that no errors
/// were reported.
/// </summary>
public class HeridoTests
{
	[Fact]
	public void ConLaBarraLlenaElBotonLoTransformaYLaFormaAcabaAlVaciarse()
	{
		warrior w = Escena.EtapaHerido();
		healthBar h = healthBar.healthB;
		transformations t = w.GetComponent<transformations>();
		AudioSource kiNormal = w.kiSound;
		saludMalotes enemigo = Object.FindObjectOfType<saludMalotes>();
		// Starting at 100 gives the later check, health under 50, a known base.
		enemigo.salud = 100;
		Escena.Segundos(0.5f);
		Escena.Pulsar(h.btnTransformation);
		// Pressed while the bar is not full, the button must leave the transformation disabled.
		Assert.False(t.enabled);
		Collider puño = w.GetComponent<combos>().golpeador.GetComponent<Collider>();
		// 50 punches land (each fills the bar by 2), as physics sends them when the fist touches.
		for (int i = 0; i < 50; i++) enemigo.SendMessage("OnTriggerEnter", puño);
		Assert.True(h.btnTransformation.interactable);
		// 50 punches at 2 each make 100, so the bar's x scale reaches 1 and the button becomes
		// usable.
		Assert.Equal(1f, h.transBar.transform.localScale.x);

		// The enemy sits at x 1.2 when the transformation starts. The checks after it expect the
		// enemy knocked down (avatido) and below 50 health.
		enemigo.transform.position = new Vector3(1.2f, 0, 0);
		Escena.Pulsar(h.btnTransformation);
		Assert.True(t.enabled && w.transformation);
		Assert.False(t.mainSprite.enabled);
		Assert.True(t.blueTransformation.activeSelf && t.blueKi.activeSelf && !t.normalki.activeSelf);
		Assert.Same(t.audiowarriorBlue, w.kiSound);
		Escena.Golpe(w.transform.position + new Vector3(0.2f, 0.5f, 0), "cenemigo", 0.5f); // no harm while transforming
		Escena.Segundos(0.3f);
		Assert.False(w.salud.golpeado);
		// 200 means no health was lost during the transformation, while a single hit lowers it to
		// 199 in the next test.
		Assert.Equal(200f, h.saludDisminuir);
		Assert.True(enemigo.GetComponent<Avatido>().avatido);
		Assert.True(enemigo.salud < 50);

		// After 12 s the transformation bar is draining but not empty. After 16 more it reaches 0,
		// and the sprite, ki objects, sound and idTrans all return to normal.
		Escena.Segundos(12, 0.05f);
		Assert.InRange(h.transDisminuir, 1, 99);
		Assert.True(t.enabled);
		Escena.Segundos(16, 0.05f);
		Assert.Equal(0f, h.transDisminuir);
		Assert.False(t.enabled);
		Assert.True(t.mainSprite.enabled && !t.blueTransformation.activeSelf && t.normalki.activeSelf);
		Assert.Same(kiNormal, w.kiSound);
		Assert.False(h.btnTransformation.interactable);
		Assert.Equal(0, estadoJuego.estJuego.idTrans);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LosGolpesLoHierenLoDerribanSeLevantaYAlFinalMuereConLaPantallaDeDerrota()
	{
		warrior w = Escena.EtapaHerido();
		healthBar h = healthBar.healthB;
		saludWarrior s = w.salud;
		Escena.Segundos(0.5f);
		GameObject puño = Escena.Golpe(w.transform.position + new Vector3(0.2f, 0.5f, 0), "cenemigo", 0.5f);
		Escena.Correr();
		Assert.True(s.golpeado);
		Assert.Contains("pain", w.animator.triggered);
		// 199 of 200 gives the health bar a scale of 0.995.
		Assert.Equal(199f, h.saludDisminuir);
		Assert.Equal(0.995f, h.health.transform.localScale.x, 3);
		Object.Destroy(puño);
		// Once the fist is destroyed, golpeado clears within two frames.
		Escena.Correr(2);
		Assert.False(s.golpeado);

		GameObject bomba = Escena.Golpe(w.transform.position + new Vector3(0.2f, 0.5f, 0), "explotion", 0.5f);
		Escena.Correr();
		Object.Destroy(bomba);
		Assert.True(w.animator.GetBool("avatido"));
		// An explosion takes 3 (199 to 196), knocks the fighter down and lifts it above y 0.05
		// within ten frames.
		Assert.Equal(196f, h.saludDisminuir);
		Escena.Correr(10);
		Assert.True(w.transform.position.y > 0.05f);
		Escena.Segundos(2.5f);
		// 2.5 s later it is still down and hurt, and 1.5 s after that it is back up.
		Assert.True(s.golpeado && w.ensuelo);
		Escena.Segundos(1.5f);
		Assert.False(s.golpeado || w.animator.GetBool("avatido"));

		// enough explosions (3 each) to empty the bar
		Collider otra = Escena.Golpe(new Vector3(0, -50, 0), "explotion", 0.5f).GetComponent<Collider>();
		// From 196 at 3 per hit, 65 hits leave 1 and the 66th empties the bar, well inside the cap
		// of 100.
		for (int i = 0; i < 100 && !s.muerto; i++) w.SendMessage("OnTriggerEnter", otra);
		Assert.True(s.muerto && w.animator.GetBool("dead"));
		Assert.Equal(0f, h.health.transform.localScale.x);
		Escena.Segundos(1.9f);
		// The lose screen appears between 1.9 and 2.1 s after death, with idResultado 1 and only
		// the second button shown.
		Assert.False(h.winLoseScreen.activeSelf);
		Escena.Segundos(0.2f);
		victoryOrLoose v = h.winLoseScreen.GetComponent<victoryOrLoose>();
		Assert.True(h.winLoseScreen.activeSelf);
		Assert.Equal(1, v.idResultado);
		Assert.Equal("you lose!", v.textTitulo.text);
		Assert.True(v.botones[1].activeSelf && !v.botones[0].activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void UnGolpeAvisaALaCamaraConSuFuerzaYApagaLaRafagaEnVuelo()
	{
		warrior w = Escena.EtapaHerido();
		Escena.Segundos(0.5f);
		// W launches a blast, which must be moving toward +x 0.3 s later.
		Input.SetKey(KeyCode.W, true); Escena.Correr();
		Input.SetKey(KeyCode.W, false); Escena.Segundos(0.3f);
		poder rafaga = Object.FindObjectOfType<poder>();
		Assert.True(rafaga.GetComponent<Rigidbody>().velocity.x > 0);
		camaraShake camara = Object.FindObjectOfType<camaraShake>();
		Assert.Equal(0f, camara.shake);

		// A "demoledor" hit from just behind the fighter (x -0.3) must set the camera shake to
		// 0.1, stop the blast and turn off its emission. The blast is inactive 2.1 s later.
		GameObject roca = Escena.Golpe(w.transform.position + new Vector3(-0.3f, 0.5f, 0), "demoledor", 0.5f, false);
		roca.AddComponent<Rigidbody>();
		Escena.Correr();
		Assert.Equal(0.1f, camara.shake);
		Assert.Equal(Vector3.zero, rafaga.GetComponent<Rigidbody>().velocity);
		Assert.False(rafaga.emit.emit);
		Escena.Segundos(2.1f);
		Assert.False(rafaga.gameObject.activeSelf);
		Assert.Empty(Engine.Errors);
	}
}
