// The engine's part of the start: scenes are data in Unity and are not written, so these builders
// make, in code, the objects a scene would hold (the persistent estadoApp and videoReward, the main
// menu, the loading screen and a story stage with the fighter, its HUD and an enemy), with the
// fields the scene would give them. The tests reuse them.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Escena
{
	public const int CapaSuelo = 8;

	/// <summary>A fresh world whose level loads are built by abrir (Abrir when not given), then the
	/// opening menu.</summary>
	public static cargarEscenna Iniciar(string dataPath = null, Action<string> abrir = null)
	{
		Engine.Reset();
		if (dataPath != null) Engine.SetPersistentDataPath(dataPath);
		Engine.SceneLoaded = abrir ?? Abrir;
		Persistentes();
		Application.LoadLevel("mainScene");
		Correr(2);
		return UnityEngine.Object.FindObjectOfType<cargarEscenna>();
	}

	/// <summary>A fresh world with a story stage loaded and started, mas adding what else its scene
	/// holds before anything wakes up; returns the fighter.</summary>
	public static warrior NuevaEtapa(string nivel = "stage1", Action mas = null)
	{
		Engine.Reset();
		Engine.SceneLoaded = n => { Abrir(n); if (mas != null) mas(); };
		Persistentes();
		estadoApp.estApp.idiomaSelect = estadoApp.estApp.tutorial = true;
		Application.LoadLevel(nivel);
		Correr(3);
		return warrior.Twarrior;
	}

	/// <summary>Builds the level that was loaded, as its scene would.</summary>
	public static void Abrir(string nivel)
	{
		Persistentes();
		if (nivel == "mainScene") Menu();
		else if (nivel == "loading") Loading();
		else if (nivel == "congratulationsScreen") Galeria();
		else Etapa();
	}

	/// <summary>The objects the opening scene keeps alive: estadoApp and videoReward.</summary>
	public static void Persistentes()
	{
		if (!estadoApp.estApp) Activar(Nuevo("estadoApp", typeof(estadoApp)), g => { g.GetComponent<estadoApp>().timesToStop = 3; g.GetComponent<estadoApp>().ls1 = true; });
		if (!videoReward.rewarVideo) Activar(Nuevo("videoReward", typeof(videoReward)), g => Rellenar(g.GetComponent<videoReward>(), "scriptHideImgBotonContinuar"));
	}

	/// <summary>The main menu: its cargarEscenna with the panels it opens.</summary>
	public static cargarEscenna Menu()
	{
		GameObject g = Nuevo("menu", typeof(AudioSource), typeof(cargarEscenna));
		cargarEscenna menu = g.GetComponent<cargarEscenna>();
		Rellenar(menu, "idiomaCosas");
		menu.idiomaCosas = new GameObject[0];
		menu.MainPanel.AddComponent<Animator>();
		foreach (GameObject p in new[] { menu.idiomaPanel, menu.panelAlertTuto, menu.objeto, menu.selectDificultPanel, menu.txrDificultMode, menu.botonCongratulations }) p.SetActive(false);
		menu.txrDificultMode.AddComponent<Text>();
		menu.loadScene = "stage1";
		Activar(g);
		return menu;
	}

	public static loadingScript Loading()
	{
		GameObject g = Nuevo("loading", typeof(AudioSource), typeof(loadingScript));
		loadingScript l = g.GetComponent<loadingScript>();
		Rellenar(l);
		l.vsGameObject.AddComponent<Animator>();
		l.sprites = new Sprite[5]; l.spritesBosses = new Sprite[5];
		foreach (GameObject p in new[] { l.vsGameObject, l.windoeToRate }) p.SetActive(false);
		Activar(g);
		return l;
	}

	/// <summary>A story stage: floor, limits, HUD, game state, camera, the fighter and one enemy.</summary>
	public static warrior Etapa()
	{
		Suelo();
		Activar(Nuevo("limites", typeof(limites)), g => { limites l = g.GetComponent<limites>(); l.minX = -20; l.maxX = 60; });
		Hud();
		Juego();
		Camara();
		warrior w = Luchador(new Vector3(0, 0, 0));
		Enemigo(new Vector3(6, 0, 0));
		return w;
	}

	/// <summary>The floor: a solid box on the ground layer whose top is at y 0.</summary>
	public static void Suelo()
	{
		GameObject suelo = new GameObject("suelo");
		suelo.tag = "suelo"; suelo.layer = CapaSuelo;
		suelo.transform.position = new Vector3(0, -0.5f, 0);
		suelo.AddComponent<BoxCollider>().size = new Vector3(200, 1, 20);
	}

	public static healthBar Hud()
	{
		GameObject g = Nuevo("HUD", typeof(healthBar));
		healthBar h = g.GetComponent<healthBar>();
		Rellenar(h);
		h.salud = 200; h.vidas = 3; h.playTime = 300; h.trans = 100;
		h.comboPanel.gameObject.AddComponent<Animator>();
		h.checkPoint.AddComponent<Text>();
		h.kameButon.AddComponent<Animator>(); h.kameButon.AddComponent<Image>();
		h.atackBtn.AddComponent<Animator>(); h.atackBtn.AddComponent<Image>();
		h.winLoseScreen.SetActive(false);
		Activar(g);
		return h;
	}

	public static estadoJuego Juego()
	{
		GameObject g = Nuevo("estadoJuego", typeof(AudioSource), typeof(estadoJuego));
		estadoJuego e = g.GetComponent<estadoJuego>();
		Rellenar(e, "terreno", "renderers");
		e.renderers = new Renderer[0];
		e.humoHit.AddComponent<SpriteRenderer>();
		foreach (GameObject p in new[] { e.humoHit, e.victoryScreen, e.koBacground, e.hit, e.hits }) p.SetActive(false);
		Activar(g);
		return e;
	}

	public static camara Camara()
	{
		GameObject g = Nuevo("Main Camera", typeof(Camera), typeof(camara));
		g.tag = "MainCamera";
		g.transform.position = new Vector3(0, 2, -10);
		camara c = g.GetComponent<camara>();
		Rellenar(c);
		c.trans = g;
		c.offset = new Vector3(0, 0.1f, 0);
		c.velocidadSeguimiento = 5;
		Activar(g);
		return c;
	}

	/// <summary>The fighter with its parts, its pools' prefabs and its hitbox.</summary>
	public static warrior Luchador(Vector3 pos)
	{
		GameObject g = Nuevo("warrior", typeof(Rigidbody), typeof(BoxCollider), typeof(Animator), typeof(AudioSource), typeof(SpriteRenderer),
			typeof(saludWarrior), typeof(warrior), typeof(combos), typeof(doCombo), typeof(transformations));
		g.tag = "Player";
		g.transform.position = pos;
		Caja(g.GetComponent<BoxCollider>());
		GameObject golpe = new GameObject("golpeador", typeof(BoxCollider));
		golpe.tag = "combo";
		golpe.GetComponent<BoxCollider>().isTrigger = true;
		golpe.transform.SetParent(g.transform, false);
		golpe.transform.localPosition = new Vector3(0.5f, 0.5f, 0);
		golpe.SetActive(false);
		warrior w = g.GetComponent<warrior>();
		Rellenar(w, "kamePower2", "kis", "target");
		w.layer = 1 << CapaSuelo;
		w.trueVelocityX = 3; w.trueVelocityZ = 2;
		w.kis = new[] { Hijo(g, "ki", typeof(EllipsoidParticleEmitter)).GetComponent<EllipsoidParticleEmitter>() };
		w.power = Prefab("poderBasico", "poder", typeof(Rigidbody), typeof(BoxCollider));
		w.kamePower = Prefab("kameha", "kame", typeof(Rigidbody), typeof(BoxCollider));
		w.dashPolvo = Prefab("polvo", "Untagged", typeof(SpriteRenderer));
		w.shadow = Prefab("sombra", "Untagged", typeof(SpriteRenderer));
		w.superKi = Prefab("superKi", "Untagged", typeof(SpriteRenderer));
		Rellenar(g.GetComponent<saludWarrior>());
		combos c = g.GetComponent<combos>();
		Rellenar(c);
		c.golpeador = golpe;
		Rellenar(g.GetComponent<doCombo>());
		transformations t = g.GetComponent<transformations>();
		Rellenar(t);
		t.blueKi.AddComponent<EllipsoidParticleEmitter>();
		t.golpesSound = Hijo(g, "golpesSonidos", typeof(AudioSource), typeof(golpesSonidos)).GetComponent<golpesSonidos>();
		Rellenar(t.golpesSound).idSounds = new[] { 0 };
		t.enabled = false;
		w.enabled = false;
		g.GetComponent<Rigidbody>().freezeRotation = true;
		Activar(g);
		return w;
	}

	/// <summary>A ground enemy with its state machine: follow, combo, knocked down (Avatido).</summary>
	public static GameObject Enemigo(Vector3 pos, Action<GameObject> antes = null, bool prefab = false)
	{
		GameObject g = Nuevo("enemigo", typeof(Rigidbody), typeof(BoxCollider), typeof(Animator), typeof(AudioSource), typeof(SpriteRenderer),
			typeof(NavMeshAgent), typeof(stateMachine), typeof(enemieFollow), typeof(enemieCombo), typeof(saludMalotes), typeof(Avatido));
		g.tag = "enemigo";
		g.transform.position = pos;
		BoxCollider box = Caja(g.GetComponent<BoxCollider>());
		stateMachine m = g.GetComponent<stateMachine>();
		m.enemieFollow = m.inicialState = g.GetComponent<enemieFollow>();
		m.ataques = g.GetComponent<enemieCombo>();
		m.Avatido = g.GetComponent<Avatido>();
		m.mascaraSuelo = 1 << CapaSuelo;
		m.comprobadorRadio = 0.2f;
		m.animator = g.GetComponent<Animator>();
		foreach (MonoBehaviour s in new MonoBehaviour[] { g.GetComponent<enemieFollow>(), g.GetComponent<enemieCombo>(), g.GetComponent<Avatido>() }) s.enabled = false;
		Rellenar(g.GetComponent<enemieFollow>(), "path");
		Rellenar(g.GetComponent<enemieCombo>());
		saludMalotes s2 = g.GetComponent<saludMalotes>();
		Rellenar(s2, "changeColor", "colorPosibilities", "partsToHide", "stela", "xplosion");
		s2.partsToHide = new GameObject[0];
		s2.box = box;
		g.GetComponent<Rigidbody>().freezeRotation = true;
		if (prefab) Engine.MarkPrefab(g);
		Activar(g, antes);
		return g;
	}

	// ---- the host's physics: what touches what ----

	static System.Collections.Generic.HashSet<Tuple<Collider, Collider>> tocando = new System.Collections.Generic.HashSet<Tuple<Collider, Collider>>();

	/// <summary>Runs frames as the engine would, sending the trigger and collision messages of the
	/// colliders that start, keep or stop touching (one of them with a rigidbody). Colliders that
	/// come live during a frame join the next one, after their Start, as in the engine's physics.</summary>
	public static void Correr(int frames = 1, float dt = 1f / 60f)
	{
		for (int i = 0; i < frames; i++) { var antes = new System.Collections.Generic.HashSet<Collider>(Colisores()); Engine.Step(dt); Contactos(antes); }
	}
	public static void Segundos(float s, float dt = 1f / 60f) { Correr(Mathf.CeilToInt(s / dt), dt); }

	static Collider[] Colisores() { return UnityEngine.Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().ToArray(); }
	static void Contactos(System.Collections.Generic.HashSet<Collider> antes)
	{
		Collider[] cs = Colisores().Where(c => c.enabled && antes.Contains(c)).ToArray();
		var ahora = new System.Collections.Generic.HashSet<Tuple<Collider, Collider>>();
		for (int i = 0; i < cs.Length; i++)
			for (int j = i + 1; j < cs.Length; j++)
			{
				Collider a = cs[i], b = cs[j];
				Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
				if ((ra == null && rb == null) || (ra != null && ra == rb) || !Toca(a.bounds, b.bounds)) continue;
				ahora.Add(Tuple.Create(a, b));
			}
		foreach (var p in ahora) Enviar(p, tocando.Contains(p) ? "Stay" : "Enter");
		foreach (var p in tocando.Where(p => !ahora.Contains(p)).ToList()) if (p.Item1 && p.Item2) Enviar(p, "Exit");
		tocando = ahora;
	}
	static bool Toca(Bounds a, Bounds b)
	{
		return a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y + 1e-3f && a.max.y + 1e-3f >= b.min.y && a.min.z <= b.max.z && a.max.z >= b.min.z;
	}
	static void Enviar(Tuple<Collider, Collider> p, string fase)
	{
		Collider a = p.Item1, b = p.Item2;
		bool trigger = a.isTrigger || b.isTrigger;
		if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) return;
		Mensaje(a, trigger ? "OnTrigger" + fase : "OnCollision" + fase, trigger ? (object)b : new Collision(b));
		if (a && b && b.gameObject.activeInHierarchy) Mensaje(b, trigger ? "OnTrigger" + fase : "OnCollision" + fase, trigger ? (object)a : new Collision(a));
	}
	static void Mensaje(Collider c, string m, object otro)
	{
		c.gameObject.SendMessage(m, otro, SendMessageOptions.DontRequireReceiver);
		Rigidbody r = c.attachedRigidbody;
		if (r != null && r.gameObject != c.gameObject) r.gameObject.SendMessage(m, otro, SendMessageOptions.DontRequireReceiver);
	}

	// ---- helpers ----

	/// <summary>A new inactive object: components added to it wake only when Activar turns it on.</summary>
	public static GameObject Nuevo(string name, params Type[] comps)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		foreach (Type t in comps) g.AddComponent(t);
		return g;
	}
	public static GameObject Activar(GameObject g, Action<GameObject> antes = null)
	{
		if (antes != null) antes(g);
		g.SetActive(true);
		return g;
	}
	public static GameObject Hijo(GameObject padre, string name, params Type[] comps)
	{
		GameObject h = Nuevo(name, comps);
		h.transform.SetParent(padre.transform, false);
		return Activar(h);
	}
	/// <summary>Sizes a character's box: 0.5 wide, 1 high, standing on its feet.</summary>
	static BoxCollider Caja(BoxCollider box)
	{
		box.center = new Vector3(0, 0.5f, 0); box.size = new Vector3(0.5f, 1, 0.3f);
		return box;
	}

	public static GameObject Prefab(string name, string tag, params Type[] comps)
	{
		GameObject g = Engine.Prefab(name);
		g.tag = tag;
		foreach (Type t in comps) g.AddComponent(t);
		return g;
	}

	/// <summary>Clicks a button as a player would, through the event system.</summary>
	public static void Pulsar(Button b)
	{
		ExecuteEvents.Execute(b.gameObject, new PointerEventData(), ExecuteEvents.pointerClickHandler);
	}
	public static Button Boton(string name, UnityEngine.Events.UnityAction onClick)
	{
		Button b = new GameObject(name, typeof(Image), typeof(Button)).GetComponent<Button>();
		b.onClick.AddListener(onClick);
		return b;
	}

	/// <summary>
	/// Gives each empty field the scene would set a placeholder of its type: an object of its own
	/// for a GameObject or a component, a blank asset for clips, sprites and materials, and a
	/// one-entry array. Game scripts are taken from the same object only. Named fields are skipped.
	/// </summary>
	public static T Rellenar<T>(T c, params string[] skip) where T : Component
	{
		for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (skip.Contains(f.Name) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true))) continue;
				object v = f.GetValue(c);
				if (v != null && !(v is UnityEngine.Object && !(UnityEngine.Object)v)) continue;
				object n = f.FieldType.IsArray ? Lista(f.FieldType.GetElementType(), f.Name, c) : Uno(f.FieldType, f.Name, c);
				if (n != null) f.SetValue(c, n);
			}
		return c;
	}
	static object Lista(Type e, string name, Component c)
	{
		object x = Uno(e, name, c);
		Array a = Array.CreateInstance(e, x == null ? 0 : 1);
		if (x != null) a.SetValue(x, 0);
		return a;
	}
	static object Uno(Type t, string name, Component c)
	{
		if (t == typeof(GameObject)) return new GameObject(name);
		if (t == typeof(Transform)) return new GameObject(name).transform;
		if (t == typeof(RectTransform)) return new GameObject(name, typeof(RectTransform)).transform;
		if (typeof(Component).IsAssignableFrom(t))
		{
			Component mine = c.GetComponent(t);
			if (mine != null) return mine;
			if (t.Assembly != typeof(Engine).Assembly) return null;
			Type k = t == typeof(Collider) ? typeof(BoxCollider) : t == typeof(Renderer) ? typeof(SpriteRenderer) : t == typeof(Behaviour) ? typeof(Light) : t;
			if (k.IsAbstract) return null;
			return new GameObject(name).AddComponent(k);
		}
		if (t == typeof(AudioClip) || t == typeof(Sprite) || t == typeof(Material) || t == typeof(AnimationClip))
		{
			UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(t);
			o.name = name;
			return o;
		}
		return null;
	}
}
