// Builders for getting hurt and transforming: what a story stage's scene also holds for them, the
// enemies' effects pool (hits, explosions), the result screen, the transformation button wired to
// the HUD, the fighter's area flash (specialKi), its ki blast (poder) and the camera shake.
using UnityEngine;
using UnityEngine.UI;

public static partial class Escena
{
	/// <summary>A fresh story stage, as NuevaEtapa, with the objects built by Herido.</summary>
	public static warrior EtapaHerido()
	{
		return NuevaEtapa("stage1", Herido);
	}

	/// <summary>Adds to the loaded stage what its scene holds for these jobs (Start has not run yet).</summary>
	public static void Herido()
	{
		healthBar h = healthBar.healthB;
		PoolEfectos();
		Resultados();
		h.btnTransformation.onClick.AddListener(h.activarVaceadoTrans);
		warrior w = warrior.Twarrior;
		w.superKi = Destello();
		w.power = Rafaga();
		w.basicPodPosition.SetParent(w.transform, false);
		w.basicPodPosition.localPosition = new Vector3(0.5f, 0.6f, 0);
		transformations t = w.GetComponent<transformations>();
		t.audiowarriorBlue = Hijo(w.gameObject, "kiAzul", typeof(AudioSource)).GetComponent<AudioSource>();
		GameObject.FindWithTag("MainCamera").AddComponent<camaraShake>();
	}

	/// <summary>The fighter's area flash: a trigger that hurts the enemies around it while it shows.</summary>
	public static GameObject Destello()
	{
		GameObject g = Prefab("superKi", "picoExplo", typeof(BoxCollider), typeof(specialKi));
		BoxCollider box = g.GetComponent<BoxCollider>();
		box.isTrigger = true; box.enabled = false;
		box.center = new Vector3(0, 0.5f, 0); box.size = new Vector3(4, 2, 2);
		specialKi s = g.GetComponent<specialKi>();
		s.hijos = new[] { Hijo(g, "luz", typeof(SpriteRenderer)) };
		s.ellips = new[] { Hijo(g, "ki1", typeof(EllipsoidParticleEmitter)).GetComponent<EllipsoidParticleEmitter>(), Hijo(g, "ki2", typeof(EllipsoidParticleEmitter)).GetComponent<EllipsoidParticleEmitter>() };
		return g;
	}

	/// <summary>The fighter's ki blast: a pooled mini power that flies straight.</summary>
	public static GameObject Rafaga()
	{
		GameObject g = Prefab("poderBasico", "poder", typeof(Rigidbody), typeof(BoxCollider), typeof(EllipsoidParticleEmitter), typeof(poder));
		g.GetComponent<Rigidbody>().useGravity = false;
		g.GetComponent<BoxCollider>().isTrigger = true;
		g.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
		poder p = g.GetComponent<poder>();
		p.nume = 2; p.miniPoder = true;
		return g;
	}
}
