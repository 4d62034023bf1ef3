// The mover's builders: the fighter's ki blast and beam prefabs as real ones hold them (poder,
// rigidbody without gravity, trigger box, emitter; the beam with its trail), the shot points in
// front of the fighter, and a minimal boss for flight and the beam clash.
using UnityEngine;

public static partial class Escena
{
	/// <summary>A story stage whose fighter fires real powers, with the enemies' hit and explosion
	/// pools; with jefe, a minimal boss at x = 8. Runs until combos has turned the fighter on.</summary>
	public static warrior EtapaMover(bool jefe = false)
	{
		NuevaEtapa("stage1", () =>
		{
			PoolEfectos();
			Poderes(warrior.Twarrior);
			if (jefe) JefeQuieto(new Vector3(8, 0, 0));
		});
		Segundos(0.45f);
		return warrior.Twarrior;
	}

	/// <summary>The shot points as children of the fighter, its pools' prefabs with their parts, the
	/// lengths of its power clips and the stage's jump strength.</summary>
	public static void Poderes(warrior w)
	{
		w.fuerzaSalto = 4;
		w.poderClip = new AnimationClip("poder", 0.5f);
		w.kamehaClip = new AnimationClip(w.superPower, 2f);
		w.basicPodPosition = Hijo(w.gameObject, "basicPodPosition").transform;
		w.podPosition = Hijo(w.gameObject, "podPosition").transform;
		w.basicPodPosition.localPosition = w.podPosition.localPosition = new Vector3(0.4f, 0.5f, 0);
		w.power = Rayo("poderBasico", "poder", 2, false);
		w.kamePower = Rayo("kameha", "kame", 0, false);
	}

	/// <summary>A power prefab: nume 0 a beam (kame, with its trail), 2 a ki blast (miniPoder).</summary>
	public static GameObject Rayo(string name, string tag, int nume, bool boss)
	{
		GameObject g = Prefab(name, tag, typeof(Rigidbody), typeof(BoxCollider), typeof(EllipsoidParticleEmitter), typeof(poder));
		g.GetComponent<Rigidbody>().useGravity = false;
		BoxCollider box = g.GetComponent<BoxCollider>();
		box.isTrigger = true; box.size = new Vector3(0.4f, 0.3f, 0.3f);
		poder p = g.GetComponent<poder>();
		p.nume = nume; p.kame = nume == 0; p.miniPoder = nume == 2; p.boss = boss; p.pod = p;
		p.velocidad = nume == 0 ? 8 : 3; p.velWithTarget = 60; p.namepoderEnemigo = boss ? "kame" : "badBigPower";
		p.sonido = p.choqueSound = p.choquePoderesSound = p.poderWinSound = p.shoqueSuelo = new AudioClip();
		if (nume != 0) return g;
		p.cola = new GameObject("cola", typeof(TrailRenderer), typeof(EllipsoidParticleEmitter));
		p.cola.transform.SetParent(g.transform, false);
		p.choqueExplotion = Prefab("choqueExplotion", "Untagged", typeof(SpriteRenderer));
		return g;
	}

	/// <summary>A minimal boss: its state machine standing still (jefeQuieto), the flight state
	/// (bossFly) and the super blast (bossSuperAtack, firing its pooled beam), health and knock-down.</summary>
	public static stateMachineBoss JefeQuieto(Vector3 pos)
	{
		Activar(Nuevo("poolObject", typeof(poolObject)), g => g.GetComponent<poolObject>().poderes = Prefab("poderJefe", "Untagged"));
		GameObject j = Nuevo("jefe", typeof(Rigidbody), typeof(BoxCollider), typeof(Animator), typeof(AudioSource), typeof(SpriteRenderer),
			typeof(stateMachineBoss), typeof(saludBoss), typeof(Avatido), typeof(bossFly), typeof(bossSuperAtack), typeof(jefeQuieto));
		j.tag = "boss";
		j.transform.position = pos;
		Caja(j.GetComponent<BoxCollider>());
		j.GetComponent<Rigidbody>().freezeRotation = true;
		stateMachineBoss m = j.GetComponent<stateMachineBoss>();
		m.inicialState = m.enemieFollow = m.ataques = m.alejar = m.specialAtack = m.comboSpecial = j.GetComponent<jefeQuieto>();
		m.volar = j.GetComponent<bossFly>();
		m.superAtack = j.GetComponent<bossSuperAtack>();
		m.Avatido = j.GetComponent<Avatido>();
		m.mascaraSuelo = 1 << CapaSuelo;
		m.comprobadorRadio = 0.2f;
		m.kamePower = Rayo("kamehaJefe", "badBigPower", 0, true);
		saludBoss salud = Rellenar(j.GetComponent<saludBoss>(), "PoderStrong", "objetosDesactivar", "desactivarScriptsToDeath");
		salud.objetosDesactivar = new GameObject[0]; salud.desactivarScriptsToDeath = new MonoBehaviour[0];
		Rellenar(j.GetComponent<bossFly>(), "posibilidades", "posibilitiesAtack");
		j.GetComponent<bossFly>().specialAtackScript = m.specialAtack;
		Rellenar(j.GetComponent<bossSuperAtack>()).bossFly = m.volar;
		j.GetComponent<bossSuperAtack>().animationSP = new AnimationClip("superAtack", 1.5f);
		foreach (MonoBehaviour s in new[] { m.volar, m.superAtack, m.Avatido, m.inicialState }) s.enabled = false;
		Activar(j);
		return m;
	}
}

/// <summary>Stands in for the boss's ground states (follow, melee, back off), which these scenes
/// leave still.</summary>
public class jefeQuieto : MonoBehaviour { }
