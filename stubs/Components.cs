// Stand-in for Unity's built-in components and assets: Camera, Animator, audio, renderers,
// particles, Light, TextMesh, Terrain, Material, Sprite, Texture2D and NavMeshAgent. Plain holders of
// what the scripts set; AudioSource records play and stop; NavMeshAgent walks to its destination.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Engine.Live().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
	}

	public class AnimationClip : Object
	{
		public float length;
		public AnimationClip() { }
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}
	public struct AnimatorClipInfo { public AnimationClip clip; public float weight; }

	/// <summary>Keeps its parameters and the state last played. Clips: state name to length, set by the host.</summary>
	public class Animator : Behaviour
	{
		public Dictionary<string, object> parameters = new Dictionary<string, object>();
		public Dictionary<string, float> clips = new Dictionary<string, float>();
		public List<string> triggered = new List<string>();
		public string state = "";
		public float speed = 1f;
		/// <summary>
		/// Parameters here only store values and no controller reads them, so a bool or trigger
		/// never changes the state; only Play does, unlike Unity, whose controller transitions
		/// react to parameters.
		/// </summary>
		public void SetBool(string n, bool v) { parameters[n] = v; }
		public bool GetBool(string n) { object v; return parameters.TryGetValue(n, out v) && v is bool && (bool)v; }
		public void SetFloat(string n, float v) { parameters[n] = v; }
		public float GetFloat(string n) { object v; return parameters.TryGetValue(n, out v) && v is float ? (float)v : 0f; }
		public void SetTrigger(string n) { parameters[n] = "trigger"; triggered.Add(n); }
		public void Play(string s) { state = s; }
		public void Play(string s, int layer) { state = s; }
		public void Play(string s, int layer, float t) { state = s; }
		public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layer)
		{
			float len;
			// Always one clip named after the state, with the host-set length or 1 second and
			// weight 1, unlike Unity, which returns the current state's real clips.
			return new[] { new AnimatorClipInfo { clip = new AnimationClip(state, clips.TryGetValue(state, out len) ? len : 1f), weight = 1f } };
		}
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, time;
		public bool loop, mute, playOnAwake = true;
		public bool isPlaying;
		public List<string> played = new List<string>();
		/// <summary>
		/// isPlaying stays true until Stop or Pause, since no clip time passes here, unlike Unity,
		/// where it turns false when a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; played.Add(clip == null ? "" : clip.name); }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public static List<AudioClip> playedAtPoint = new List<AudioClip>();
		public static void PlayClipAtPoint(AudioClip c, Vector3 p) { playedAtPoint.Add(c); }
		public static void PlayClipAtPoint(AudioClip c, Vector3 p, float v) { playedAtPoint.Add(c); }
	}
	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
	}
	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture { public Texture2D(int w, int h) { width = w; height = h; } }
	public class Sprite : Object
	{
		public Texture2D texture;
		public static Sprite Create(Texture2D t, Rect r, Vector2 pivot) { return new Sprite { texture = t }; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
		public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { public float time = 5f; }

	/// <summary>Unity 5's legacy particle emitters: emit switches emission.</summary>
	public class ParticleEmitter : Component
	{
		public bool emit = true, enabled = true;
		public float minEnergy = 3f, maxEnergy = 3f;
		public Vector3 worldVelocity, localVelocity, rndVelocity;
	}
	public class EllipsoidParticleEmitter : ParticleEmitter { }

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public class TerrainData : Object
	{
		public Vector3 size = new Vector3(500, 600, 500);
	}
	public class Terrain : Behaviour
	{
		public TerrainData terrainData;
		public Terrain left, top, right, bottom;
		public void SetNeighbors(Terrain l, Terrain t, Terrain r, Terrain b) { left = l; top = t; right = r; bottom = b; }
		public static GameObject CreateTerrainGameObject(TerrainData data)
		{
			GameObject g = new GameObject("Terrain");
			g.AddComponent<Terrain>().terrainData = data;
			return g;
		}
	}

	public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }
	/// <summary>Walks its transform straight toward the destination at its speed each frame unless stopped.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance, acceleration = 8f, angularSpeed = 120f, baseOffset;
		public bool isStopped, updatePosition = true, updateRotation = true, autoBraking = true;
		public Vector3 velocity;
		Vector3 dest;
		bool hasPath;
		// An agent that is not active on the navmesh has no valid path.
		public NavMeshPathStatus pathStatus { get { return isActiveAndEnabled ? NavMeshPathStatus.PathComplete : NavMeshPathStatus.PathInvalid; } }
		public Vector3 destination { get { return dest; } set { dest = value; hasPath = true; } }
		public void Stop() { isStopped = true; }
		public void Resume() { isStopped = false; }
		internal void Tick()
		{
			velocity = Vector3.zero;
			if (!hasPath || isStopped || !updatePosition) return;
			Vector3 to = dest - transform.position;
			if (to.magnitude <= stoppingDistance) return;
			// Moves straight at full speed with no navmesh, acceleration or turning, unlike
			// Unity's agent, which follows a path and accelerates.
			Vector3 next = Vector3.MoveTowards(transform.position, dest, speed * Time.deltaTime);
			velocity = Time.deltaTime > 0 ? (next - transform.position) / Time.deltaTime : Vector3.zero;
			transform.position = next;
		}
	}

	public static class GUILayout
	{
		public static void Label(Texture t) { }
		public static void Label(string s) { }
	}
}
