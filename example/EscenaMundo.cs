// The world's props, triggers, cameras and effects as a story stage's scene would hold them:
// traps (actionTraps, danhoCosas, colisionContinua, hideShowThings), level triggers (checkPoint,
// items), the smoke pool, the camera's shake and the boss stage's two-fighter camera (camm).
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Escena
{
	/// <summary>A story stage with its enemy gone, so only the world acts on the fighter.</summary>
	public static warrior EtapaMundo()
	{
		warrior w = NuevaEtapa();
		UnityEngine.Object.FindObjectOfType<stateMachine>().gameObject.SetActive(false);
		Segundos(0.5f);
		return w;
	}

	/// <summary>A 2x1x2 solid prop at pos with a kinematic body and the given scripts.</summary>
	public static GameObject Bloque(string name, Vector3 pos, bool cinematico, params Type[] comps)
	{
		GameObject g = Nuevo(name, comps);
		g.AddComponent<Rigidbody>().isKinematic = cinematico;
		g.AddComponent<BoxCollider>().size = new Vector3(2, 1, 2);
		g.transform.position = pos;
		return g;
	}

	/// <summary>A block that shakes when the fighter stands on it, then falls and comes back.</summary>
	public static actionTraps BloqueQueCae(Vector3 pos)
	{
		return Activar(Bloque("bloqueCae", pos, true, typeof(AudioSource), typeof(actionTraps))).GetComponent<actionTraps>();
	}

	/// <summary>A bouncer (idColision 1) dropped from pos: each landing puffs smoke and jumps again.</summary>
	public static actionTraps Rebotador(Vector3 pos)
	{
		GameObject g = Bloque("rebotador", pos, false, typeof(AudioSource), typeof(actionTraps));
		g.GetComponent<actionTraps>().idColision = 1;
		return Activar(g).GetComponent<actionTraps>();
	}

	/// <summary>The level's smoke pool (poolObject with humo) and its smoke puff prefab.</summary>
	public static poolObject PoolHumo()
	{
		GameObject humo = Prefab("humo", "Untagged", typeof(EllipsoidParticleEmitter), typeof(BoxCollider), typeof(smoke));
		humo.GetComponent<BoxCollider>().isTrigger = true;
		GameObject g = Nuevo("poolObject", typeof(poolObject));
		poolObject p = g.GetComponent<poolObject>();
		p.humo = true; p.smoke = humo;
		Activar(g);
		return p;
	}

	/// <summary>Breakable scenery (danhoCosas idTipo 1) with two loose pieces that fly apart.</summary>
	public static danhoCosas Rompible(Vector3 pos, float salud)
	{
		GameObject g = Nuevo("caja", typeof(BoxCollider), typeof(AudioSource), typeof(danhoCosas));
		g.transform.position = pos;
		danhoCosas d = g.GetComponent<danhoCosas>();
		d.salud = salud; d.idTipo = 1;
		d.cuerpos = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			d.cuerpos[i] = Hijo(g, "pieza" + i, typeof(Rigidbody), typeof(BoxCollider));
			d.cuerpos[i].GetComponent<Rigidbody>().isKinematic = true;
			d.cuerpos[i].GetComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 0.4f);
			d.cuerpos[i].transform.localPosition = new Vector3(0, 0.3f * i, 0);
		}
		return Activar(g).GetComponent<danhoCosas>();
	}

	/// <summary>A damage zone (colisionContinua idAction 0): a trigger with its particles off.</summary>
	public static colisionContinua ZonaDanho(Vector3 pos)
	{
		GameObject g = Nuevo("zonaDanho", typeof(BoxCollider), typeof(colisionContinua));
		g.transform.position = pos;
		g.GetComponent<BoxCollider>().isTrigger = true;
		g.GetComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		Hijo(g, "particulas", typeof(EllipsoidParticleEmitter)).GetComponent<EllipsoidParticleEmitter>().emit = false;
		g.GetComponent<colisionContinua>().sonido = new AudioClip { name = "fuego" };
		return Activar(g).GetComponent<colisionContinua>();
	}

	/// <summary>A prop with hidden objects (hideShowThings): each object is an inactive child.</summary>
	public static hideShowThings Revelador(Vector3 pos, int idAction, int objetos, float valor)
	{
		GameObject g = Bloque("revelador", pos, true, typeof(hideShowThings));
		hideShowThings h = g.GetComponent<hideShowThings>();
		h.idAction = idAction; h.valor = valor; h.valor2 = objetos;
		h.objetos = new GameObject[objetos];
		for (int i = 0; i < objetos; i++) h.objetos[i] = Hijo(g, "oculto" + i);
		foreach (GameObject o in h.objetos) o.SetActive(false);
		return Activar(g).GetComponent<hideShowThings>();
	}

	/// <summary>A trigger box with a checkPoint: idEjecutor 0 checkpoint, 1 fall reset, 2 level end.</summary>
	public static checkPoint Disparador(string name, Vector3 pos, Vector3 size, int idEjecutor)
	{
		GameObject g = Nuevo(name, typeof(BoxCollider), typeof(checkPoint));
		g.transform.position = pos;
		g.GetComponent<BoxCollider>().isTrigger = true;
		g.GetComponent<BoxCollider>().size = size;
		g.GetComponent<checkPoint>().idEjecutor = idEjecutor;
		return g.GetComponent<checkPoint>();
	}

	/// <summary>The level's triggers: the fall reset "detector" under the whole stage (start point
	/// given), a checkpoint at x (next spot far ahead) and the level end at xMeta.</summary>
	public static checkPoint Checkpoints(Vector3 inicio, float x, float xMeta)
	{
		checkPoint caida = Disparador("detector", new Vector3(0, -8, 0), new Vector3(200, 2, 20), 1);
		caida.posiX = inicio.x; caida.posoY = inicio.y;
		Activar(caida.gameObject);
		checkPoint c = Disparador("checkPoint", new Vector3(x, 0.5f, 0), new Vector3(0.5f, 2, 4), 0);
		c.checkPoin = caida;
		c.posX = new[] { x, x + 100 }; c.posY = new[] { 0.5f, 0.5f };
		Activar(c.gameObject);
		checkPoint meta = Disparador("meta", new Vector3(xMeta, 0.5f, 0), new Vector3(0.5f, 2, 4), 2);
		meta.victoryScreen = estadoJuego.estJuego.victoryScreen;
		Activar(meta.gameObject);
		return caida;
	}

	/// <summary>The time bonus (items idToDo 0): a sprite with its sparkles.</summary>
	public static items ItemTiempo(Vector3 pos)
	{
		GameObject g = Nuevo("itemTiempo", typeof(SpriteRenderer), typeof(BoxCollider), typeof(items));
		g.transform.position = pos;
		g.GetComponent<BoxCollider>().isTrigger = true;
		g.GetComponent<items>().materiasToLayer = new Renderer[0];
		Hijo(g, "brillo", typeof(EllipsoidParticleEmitter));
		return Activar(g).GetComponent<items>();
	}

	/// <summary>The main camera's shake (camaraShake), as the stage's camera holds it.</summary>
	public static camaraShake Temblor()
	{
		return Camera.main.gameObject.AddComponent<camaraShake>();
	}

	/// <summary>The boss stage's camera (camm) framing the fighter and a boss standing still.</summary>
	public static camm CamaraPelea(Vector3 posJefe)
	{
		GameObject jefe = Nuevo("jefe", typeof(stateMachineBoss));
		jefe.transform.position = posJefe;
		jefe.GetComponent<stateMachineBoss>().enabled = false;
		Activar(jefe);
		GameObject g = Nuevo("camaraPelea", typeof(camm));
		g.transform.position = new Vector3(0, 1.3f, -10);
		return Activar(g).GetComponent<camm>();
	}
}
