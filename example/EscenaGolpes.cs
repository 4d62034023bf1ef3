// The fight and touch-control parts a scene would hold: the fighter's jump force (the script's
// default 2 lifts it less than its ground ray reaches), the clip lengths of its dash and pain, the
// comboCollider on its hitbox, the animator controller's part in the punch chain (the state it
// moves to and the hitbox its clip turns on), the touch stick and the menu's layout editor.
using UnityEngine;
using UnityEngine.UI;

public static partial class Escena
{
	/// <summary>A story stage with the enemies' hit-effect pool, whose fighter has its clips and its
	/// hitbox's comboCollider (idAction 1); runs until combos has turned the warrior on.</summary>
	public static warrior EtapaGolpes()
	{
		warrior w = NuevaEtapa();
		if (!poolObjectEnemies.poolEnemies)
			PoolEfectos();
		w.fuerzaSalto = 6;
		w.GetComponent<doCombo>().dashClip = new AnimationClip("dash", 0.5f);
		w.GetComponent<saludWarrior>().basicPain = new AnimationClip("pain", 0.4f);
		w.GetComponent<combos>().golpeador.AddComponent<comboCollider>().idAction = 1;
		Segundos(0.5f);
		return w;
	}

	/// <summary>The animator controller moves to the state and its clip turns the hitbox on for a few
	/// frames, then off.</summary>
	public static void Golpear(warrior w, string estado)
	{
		GameObject golpe = w.GetComponent<combos>().golpeador;
		w.animator.Play(estado);
		golpe.SetActive(true);
		Correr(3);
		golpe.SetActive(false);
		Correr();
	}

	/// <summary>A touch stick knob on an overlay canvas.</summary>
	public static stickJoystick Palanca(Vector2 pos)
	{
		GameObject g = Nuevo("stick", typeof(RectTransform), typeof(Image), typeof(stickJoystick));
		g.GetComponent<RectTransform>().anchoredPosition = pos;
		return Activar(g).GetComponent<stickJoystick>();
	}

	/// <summary>The menu's layout editor: the right-hand buttons and the stick, the size sliders
	/// (0.5 to 2) and the six sliders wired to setButton as the scene wires them. Until a layout is
	/// saved the opening scene's estadoApp holds default controls.</summary>
	public static setButton EditorControles()
	{
		if (!estadoApp.estApp.FileControlSet) estadoApp.estApp.defaultControls = true;
		GameObject g = Nuevo("setButton", typeof(AudioSource), typeof(setButton));
		setButton s = Rellenar(g.GetComponent<setButton>(), "cosasToHide");
		s.cosasToHide = new[] { new GameObject("panelMenu"), new GameObject("panelEditor") };
		s.cosasToHide[1].SetActive(false);
		s.rightButtons.transform.position = new Vector3(500, 100, 0);
		s.stick.transform.position = new Vector3(100, 100, 0);
		s.animacion = new AnimationClip("entrada", 0.5f);
		foreach (Slider t in new[] { s.slideSize, s.slideSize2 }) { t.minValue = 0.5f; t.maxValue = 2f; t.value = 1f; }
		s.slideSize.onValueChanged.AddListener(v => s.setButtons(0));
		s.slideSize2.onValueChanged.AddListener(v => s.setButtons(1));
		s.slideVertical.onValueChanged.AddListener(v => s.setButtonsVertical(0));
		s.slideVertical2.onValueChanged.AddListener(v => s.setButtonsVertical(1));
		s.slideHorizontal.onValueChanged.AddListener(v => s.setButtonsHorizontal(0));
		s.slideHorizontal2.onValueChanged.AddListener(v => s.setButtonsHorizontal(1));
		Activar(g);
		return s;
	}

	/// <summary>A fresh world keeping the save folder, with a story stage loaded and started.</summary>
	public static warrior EtapaGuardada(string dataPath)
	{
		Engine.Reset();
		Engine.SetPersistentDataPath(dataPath);
		Engine.SceneLoaded = Abrir;
		Application.LoadLevel("stage1");
		Correr(3);
		return warrior.Twarrior;
	}
}
