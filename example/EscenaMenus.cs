// The menus' scenes, built in code as their scenes would hold them: the main menu's language texts
// and share buttons, the selection screen (fighters, bosses, stages, the buy panel), the loading
// screen's rate prompt and VS art, the fighter or boss spawner of a level, the tutorial and the
// pause menu. AbrirMenus builds each level that loads; the rest falls back on Abrir.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Escena
{
	/// <summary>A fresh world whose loads are built by AbrirMenus, then the opening menu.</summary>
	public static cargarEscenna IniciarMenus(string dataPath = null)
	{
		return Iniciar(dataPath, AbrirMenus);
	}

	public static void AbrirMenus(string nivel)
	{
		if (nivel == "characterSelectScreen") { Persistentes(); Seleccion(); return; }
		if (nivel == "tutorial") { Persistentes(); Tutorial(); return; }
		Abrir(nivel);
		if (nivel == "mainScene")
		{
			Activar(Nuevo("jugar", typeof(Text), typeof(idioma)), g => { g.GetComponent<Text>().text = "play"; g.GetComponent<idioma>().spanish = "jugar"; });
			Activar(Nuevo("compartir", typeof(ShareAndRate)));
		}
		else if (nivel == "loading")
		{
			loadingScript l = Object.FindObjectOfType<loadingScript>();
			l.rateScript = l.gameObject.AddComponent<ShareAndRate>();
			l.sprites = Sprites("luchador", 5); l.spritesBosses = Sprites("jefe", 4);
		}
		else Aparecedor(nivel == "bossFightingStage");
	}

	/// <summary>The level's spawner: the chosen fighter from its prefab, or the boss of the world.</summary>
	public static caharacterCreate Aparecedor(bool jefe)
	{
		GameObject g = Nuevo("characterCreate", typeof(caharacterCreate));
		caharacterCreate c = Rellenar(g.GetComponent<caharacterCreate>());
		foreach (GameObject p in new[] { c.gokuma, c.vegira, c.pico, c.trun, c.c18 }) Engine.MarkPrefab(p);
		c.badVegita.SetActive(false); c.freeza.SetActive(false);
		c.boss = jefe; c.positionw = new Vector3(-2, 0, 0);
		Activar(g);
		return c;
	}

	/// <summary>The selection screen: its principal multipleButton (fighters, bosses, buy panel), the
	/// random face (powerCreate) and two stage buttons, each with its own multipleButton wired to
	/// seleccionStages.</summary>
	public static multipleButton Seleccion()
	{
		GameObject g = Nuevo("seleccion", typeof(AudioSource), typeof(Animator), typeof(multipleButton));
		multipleButton m = g.GetComponent<multipleButton>();
		m.principal = true;
		Rellenar(m, "btnsJefasos", "imgsBosses", "btnsDisitions");
		m.btnsJefasos = Imagenes("jefe", 4); m.imgsBosses = Imagenes("caraJefe", 4); m.btnsDisitions = Imagenes("decision", 7);
		foreach (GameObject p in new[] { m.objeto2, m.panelBuy, m.alert, m.padlock, m.padlock2 }) p.SetActive(false);
		Activar(g);
		Activar(Nuevo("cara", typeof(powerCreate)), c => Rellenar(c.GetComponent<powerCreate>(), "caras").caras = new[] { "kumaHead", "picoHead", "vegiraHead", "18_head", "trunksHead" }.Select(n => new Sprite { name = n }).ToArray());
		for (int i = 0; i < 2; i++)
		{
			GameObject b = Nuevo("stage" + (i + 1), typeof(Image), typeof(Button), typeof(AudioSource), typeof(multipleButton));
			multipleButton s = b.GetComponent<multipleButton>();
			s.botonSelectScennary = true; s.idNumeroBoton = i;
			s.nombreStages = new[] { "stage" + (i + 1), "namek" + (i + 1) };
			s.sonidoBoton = b.GetComponent<AudioSource>(); s.objeto2 = m.objeto2;
			s.candado = new GameObject("candado"); s.candado.SetActive(false);
			Hijo(b, "texto", typeof(Text));
			b.GetComponent<Button>().onClick.AddListener(s.seleccionStages);
			Activar(b);
		}
		return m;
	}

	/// <summary>The tutorial level: a stage whose trigger walks the fighter through nine panels
	/// (each with its own close button), three weak enemies held back, and the pause menu.</summary>
	public static tutorial Tutorial()
	{
		Etapa();
		PoolEfectos();
		GameObject g = Nuevo("tutorial", typeof(BoxCollider), typeof(tutorial));
		g.GetComponent<BoxCollider>().isTrigger = true;
		g.transform.position = new Vector3(3, 0.5f, 0);
		tutorial t = g.GetComponent<tutorial>();
		Rellenar(t, "bnsImages", "positionX", "botonesUI", "tiempo", "enemigosE");
		int n = 9;
		t.textos = Textos("step", n); t.textos2 = Textos("keys", n); t.textosEs = Textos("paso", n); t.textosEs2 = Textos("teclas", n);
		t.bnsImages = new Image[n]; t.positionX = new float[n]; t.tiempo = new float[n + 1]; t.botonesUI = Imagenes("ui", n);
		for (int i = 0; i < n; i++) { t.bnsImages[i] = t.botonesUI[i].GetComponent<Image>(); t.positionX[i] = 3 * (i + 2); t.botonesUI[i].SetActive(false); }
		for (int i = 0; i <= n; i++) t.tiempo[i] = 0.5f;
		t.panel.AddComponent<Image>(); t.btnIcon.AddComponent<Image>();
		t.boton = Boton("cerrar", t.CerrarPanel).gameObject;
		foreach (GameObject p in new[] { t.panel, t.boton }) p.SetActive(false);
		t.enemigosE = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject e = i == 0 ? Object.FindObjectOfType<saludMalotes>().gameObject : Enemigo(new Vector3(6 + 2 * i, 0, 0));
			e.SetActive(false);
			e.GetComponent<saludMalotes>().idSumarDerrota = 2; e.GetComponent<saludMalotes>().salud = 1;
			t.enemigosE[i] = e;
		}
		Activar(g);
		Pausa();
		return t;
	}

	/// <summary>The pause button (its pauseMenu wired to Pause) and the pause panel with the resume
	/// and volume buttons.</summary>
	public static pauseMenu Pausa()
	{
		GameObject g = Nuevo("pausa", typeof(Image), typeof(Button), typeof(pauseMenu));
		pauseMenu p = g.GetComponent<pauseMenu>();
		Rellenar(p, "imgVolum");
		p.btnCharacterSlct.AddComponent<Image>(); p.btnCharacterSlct.AddComponent<Button>();
		g.GetComponent<Button>().onClick.AddListener(p.Pause);
		Boton("reanudar", p.Pause).transform.SetParent(p.pausePanel.transform, false);
		Button volumen = Boton("volumen", p.volume);
		volumen.transform.SetParent(p.pausePanel.transform, false);
		p.imgVolum = volumen.GetComponent<Image>();
		p.pausePanel.SetActive(false);
		Activar(g);
		return p;
	}

	static GameObject[] Imagenes(string name, int n)
	{
		GameObject[] a = new GameObject[n];
		for (int i = 0; i < n; i++) a[i] = new GameObject(name + i, typeof(Image));
		return a;
	}
	static Sprite[] Sprites(string name, int n)
	{
		Sprite[] a = new Sprite[n];
		for (int i = 0; i < n; i++) a[i] = new Sprite { name = name + i };
		return a;
	}
	static string[] Textos(string name, int n)
	{
		string[] a = new string[n];
		for (int i = 0; i < n; i++) a[i] = name + " " + i;
		return a;
	}
}
