/*
 * Stand-in for the Unity engine (UnityEngine.dll), which cannot run here: the frame and scene
 * loading, input, camera, physics, saved prefs, the log, sound, animation and what renders.
 * Sounds and art are named placeholders; a sound that starts is printed as "sound: NAME".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { Android }
	public enum KeyCode { Escape }
	public enum Space { World, Self }

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static string loadedLevelName { get; private set; }
		// The scenes by name, each built in code by player/.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static string _load;

		public static void LoadLevel(string name)
		{
			if (!scenes.ContainsKey(name))
				throw new ArgumentException("no scene named " + name);
			_load = name;
		}

		// Empties the world, kept objects too, and builds the named scene.
		public static void restart(string name)
		{
			GameObject._scene.ForEach(g => g._kept = false);
			LoadLevel(name);
			load();
		}

		private static void load()
		{
			foreach (GameObject go in GameObject._scene.Where(g => !g.transform.parent && !g._kept).ToList())
				go.remove(true);
			loadedLevelName = _load;
			_load = null;
			scenes[loadedLevelName]();
		}

		// One frame: Main, Start and Update of each enabled behaviour on an active object, then the
		// due destroys and a requested scene load.
		public static void frame()
		{
			Time.time += Time.deltaTime;
			GameObject[] live = GameObject._scene.ToArray();
			foreach (string message in new[] { "Main", "Start", "Update" })
				foreach (GameObject go in live)
					foreach (Behaviour b in go._components.OfType<Behaviour>().ToList())
						if (b.enabled && go.activeInHierarchy && go._dieAt > Time.time)
							b.call(message);
			foreach (GameObject go in GameObject._scene.Where(g => g._dieAt <= Time.time).ToList())
			{
				go.transform.parent = null;
				go.remove(true);
			}
			if (_load != null)
				load();
			Input.buttonDown = false;
			Input.backKey = false;
		}
	}

	public static class Time
	{
		public static float deltaTime = 1f / 60;
		public static float time;
	}

	public static class Input
	{
		// Set by player/ for the one frame of a press.
		public static bool buttonDown;
		public static bool backKey;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;
		public static bool GetKey(KeyCode key) => key == KeyCode.Escape && backKey;
	}

	// A phone in portrait.
	public static class Screen
	{
		public const int width = 480;
		public const int height = 800;
	}

	// An orthographic camera.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
		public static Camera mainCamera => main;

		public Ray ScreenPointToRay(Vector3 position)
		{
			float unit = orthographicSize * 2 / Screen.height;
			Vector3 offset = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0);
			return new Ray(transform.position + transform.rotation * offset, transform.rotation * Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float unit = orthographicSize * 2 / Screen.height;
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(v.x / unit + Screen.width / 2f, v.y / unit + Screen.height / 2f, v.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public class Collider : Component
	{
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) => Raycast(new Ray(origin, direction), out hit, float.PositiveInfinity);

		// The nearest sphere of an active object in front of the ray's origin.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			foreach (SphereCollider c in Object.FindObjectsOfType<SphereCollider>())
			{
				Vector3 o = ray.origin - c.transform.position;
				float b = Vector3.Dot(o, ray.direction);
				float d = b * b - Vector3.Dot(o, o) + c.radius * c.radius;
				float t = -b - (float)Math.Sqrt(d);
				if (d >= 0 && t >= 0 && t <= maxDistance)
				{
					maxDistance = t;
					hit.point = ray.origin + ray.direction * t;
					hit.collider = c;
				}
			}
			return hit.collider;
		}
	}

	// Kept in a file in the working folder, as on a phone.
	public static class PlayerPrefs
	{
		private const string _file = "PlayerPrefs.txt";

		private static Dictionary<string, int> load() => File.Exists(_file) ? File.ReadAllLines(_file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => load().TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = load();
			prefs[key] = value;
			File.WriteAllLines(_file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	// Writes to the player's log, Player.log in the working folder.
	public static class Debug
	{
		private static StreamWriter _log;

		public static void Log(object message)
		{
			_log ??= new StreamWriter("Player.log") { AutoFlush = true };
			_log.WriteLine(message);
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		private float _end;

		public bool isPlaying => Time.time < _end;

		public void Play()
		{
			PlayOneShot(clip);
			_end = Time.time + clip.length;
		}

		// An inactive object's source stays silent.
		public void PlayOneShot(AudioClip clip)
		{
			if (gameObject.activeInHierarchy)
				Console.WriteLine("sound: " + clip.name);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound: " + clip.name);
	}

	// Clips only take time.
	public class AnimationClip : Object
	{
		public float length;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		private Dictionary<string, AnimationClip> _clips = new Dictionary<string, AnimationClip>();
		private string _playing;
		private float _end;

		public void AddClip(AnimationClip clip, string newName) => _clips[newName] = clip;

		public bool Play(string animation)
		{
			if (!_clips.TryGetValue(animation, out AnimationClip c))
				return false;
			_playing = animation;
			_end = Time.time + c.length;
			return true;
		}

		public bool IsPlaying(string name) => _playing == name && Time.time < _end;

		// The default clip plays by itself.
		private void Start()
		{
			if (clip)
				Play(clip.name);
		}
	}

	public class Texture : Object
	{
	}

	public class Mesh : Object
	{
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Texture mainTexture;

		public void SetTexture(string name, Texture value)
		{
			if (name == "_MainTex")
				mainTexture = value;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
		public Mesh sharedMesh => mesh;
	}

	public class TextMesh : Component
	{
		public string text;
	}
}
