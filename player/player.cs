/*
 * Does for this game what the Unity player does: builds its three scenes in code, with blank
 * placeholders for the art, runs the frames at 60 a second and takes typed commands as input,
 * one a line: "click X Y" (screen pixels from the bottom left), "wait S" (seconds), "back" (the
 * back key). After each command it prints the screen as text.
 */
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class player
{
	public static void Main()
	{
		boot();
		string line;
		while ((line = Console.ReadLine()) != null)
			command(line);
	}

	// Registers the scenes, loads "start" and runs its first frame.
	public static void boot()
	{
		Application.scenes["start"] = start;
		Application.scenes["memes"] = memes;
		Application.scenes["end"] = end;
		// restart clears the kept flag on every object first, so objects marked to survive loads
		// go too, and boot builds "start" from an empty world each time it is called.
		Application.restart("start");
		Application.frame();
		screen();
	}

	public static void command(string line)
	{
		// RemoveEmptyEntries lets extra spaces pass, so "click  240 400" still reads as three
		// words; the word count then picks the command.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 3 && words[0] == "click" && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y))
		{
			Input.mousePosition = new Vector3(x, y, 0);
			// Application.frame() clears buttonDown at its end, so a click is seen by exactly one
			// frame; the back key below works the same way.
			Input.buttonDown = true;
			Application.frame();
		}
		else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out float seconds))
		{
			// Frames run at 60 a second, rounded to even at halves: "wait 0.3" runs 18 frames,
			// "wait 0.01" gives 0.6 and runs one, and a wait of half a frame or less, or a
			// negative one, runs none.
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
				Application.frame();
		}
		else if (words.Length == 1 && words[0] == "back")
		{
			Input.backKey = true;
			Application.frame();
		}
		else
		{
			Console.WriteLine("cannot read: " + line);
			return;
		}
		screen();
	}

	// The scene's name, then each active object that shows a text, mesh or texture.
	private static void screen()
	{
		Console.WriteLine("== " + Application.loadedLevelName);
		foreach (Transform t in Object.FindObjectsOfType<Transform>())
		{
			TextMesh text = t.GetComponent<TextMesh>();
			MeshFilter mesh = t.GetComponent<MeshFilter>();
			Texture texture = t.GetComponent<Renderer>()?.material.mainTexture;
			// A text wins over a mesh and a mesh over a texture; an object with none of them, such
			// as one whose Renderer has no texture yet, is skipped.
			string shows = text ? "\"" + text.text + "\"" : mesh ? mesh.mesh.name : texture ? texture.name : null;
			if (shows == null)
				continue;
			// Needs an enabled camera tagged MainCamera, which each scene makes with view(); the
			// printed pixels drop the depth.
			Vector3 p = Camera.main.WorldToScreenPoint(t.position);
			Console.WriteLine($"{t.gameObject.name} at {p.x:F0} {p.y:F0}: {shows}");
		}
	}

	/// <summary>
	/// The parent is set before the position, so position is in world space: the parent setter
	/// keeps the world position, then the position setter stores the offset from the parent.
	/// </summary>
	private static GameObject make(string name, Vector3 position = default, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}

	private static Texture texture(string name) => new Texture { name = name };
	private static AudioClip clip(string name, float length = 0.5f) => new AudioClip { name = name, length = length };

	private static void show(GameObject go, string texture) => go.AddComponent<Renderer>().material.mainTexture = player.texture(texture);

	private static TextMesh text(GameObject go, string text)
	{
		TextMesh mesh = go.AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	private static void collider(GameObject go, string tag, float radius)
	{
		go.tag = tag;
		go.AddComponent<SphereCollider>().radius = radius;
	}

	// Sets the numbered texture fields, as the editor's inspector would.
	private static void textures(Component component, string prefix, int from, int to)
	{
		// For prefix "target" and 1 to 5 this sets public fields target1 to target5, each to a
		// texture of the same name.
		for (int n = from; n <= to; n++)
			component.GetType().GetField(prefix + n).SetValue(component, texture(prefix + n));
	}

	// At +z, facing the wheel along -z.
	private static Camera view()
	{
		GameObject go = make("camera", new Vector3(0, 0, 10));
		go.tag = "MainCamera";
		// A half turn about y points the camera at -z and mirrors x on screen: size 4 spreads 8
		// units over 800 pixels, 100 to a unit, so world (0.9, 0.9) prints at 150 490.
		go.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
		Camera camera = go.AddComponent<Camera>();
		camera.orthographicSize = 4;
		return camera;
	}

	private static void music()
	{
		GameObject go = make("music");
		go.tag = "Music";
		go.AddComponent<unique>();
		go.AddComponent<audiorandom>().sounds = new[] { clip("tune1", 20), clip("tune2", 30), clip("tune3", 40) };
		go.AddComponent<AudioSource>();
	}

	private static void start()
	{
		view();
		make("analytics").AddComponent<GoogleAnalytics>();
		GameObject title = make("title");
		show(title, "title");
		move slide = title.AddComponent<move>();
		slide._initSpeed = new Vector3(0, 6, 0);
		slide._targetPos = new Vector3(0, 1.5f, 0);
		slide._moveDelay = 0.5f;
		slide._moveSpeed = 5;
		text(make("tap", new Vector3(0, -2, 0)), "Tap to play").gameObject.AddComponent<tapToPlay>();
		music();
	}

	// Targets and face stand in front of the wheel, the wheel in front of the background.
	private static void memes()
	{
		zoomIn zoom = view().gameObject.AddComponent<zoomIn>();
		zoom.enabled = false;

		GameObject wheel = make("wheel", new Vector3(0, 0, -2));
		collider(wheel, "Wheel", 2);
		show(wheel, "wheel");
		level game = wheel.AddComponent<level>();
		mouseControls controls = wheel.AddComponent<mouseControls>();

		// make places children in world space, so the face sits at z 0.4, ahead of the wheel's
		// front at z 0, and a ray through the middle hits it first.
		GameObject faceIdle = make("faceIdle", new Vector3(0, 0, 0.4f), wheel.transform);
		collider(faceIdle, "Victim", 0.4f);
		face f = faceIdle.AddComponent<face>();
		f._faces = Enumerable.Range(0, 5).Select(n => new Mesh { name = "face" + n }).ToArray();
		f._audioOuch = Enumerable.Range(1, 3).Select(n => clip("ouch" + n)).ToArray();
		faceIdle.AddComponent<MeshFilter>().mesh = f._faces[0];
		faceIdle.AddComponent<AudioSource>();
		zoom._zoomTarget = faceIdle.transform;

		game._targets = make("targets", wheel.transform.position, wheel.transform).transform;
		for (int i = 0; i < 4; i++)
		{
			// The letters name targetA to targetD at (0.9, 0.9), (0.9, -0.9), (-0.9, 0.9) and
			// (-0.9, -0.9); with radius 0.3 each front reaches z 0.6, ahead of the wheel.
			GameObject t = make("target" + "ABCD"[i], new Vector3(i < 2 ? 0.9f : -0.9f, i % 2 == 0 ? 0.9f : -0.9f, 0.3f), game._targets);
			collider(t, "Target", 0.3f);
			t.AddComponent<Renderer>();
			target mark = t.AddComponent<target>();
			mark._wheel = wheel.transform;
			textures(mark, "target", 1, 5);
		}

		game._GUItries = text(make("tries", new Vector3(1.8f, 3.5f, 2)), "").transform;
		game._GUIlevel = text(make("level", new Vector3(0, 3.5f, 2)), "LEVEL 1").transform;
		game._GUIscore = text(make("score", new Vector3(-1.8f, 3.5f, 2)), "").transform;
		game._GUIlol = text(make("lol", new Vector3(-1.8f, 3, 2)), "").transform;

		// Radius 97 around z -100 puts this sphere's front at z -3, behind the wheel, so a click
		// off the wheel still hits something: "click 20 700" aims at world (2.2, 3), 3.7 units off
		// the wheel's axis.
		collider(make("background", new Vector3(0, 0, -100)), "Untagged", 97);
		GameObject prop = make("prop", new Vector3(0, -3, 0));
		show(prop, "level1");
		rotate spin = prop.AddComponent<rotate>();
		spin._wheel = wheel.transform;
		textures(spin, "level", 2, 10);
		make("fire").AddComponent<activefire>()._wheel = wheel.transform;
		music();

		// prefab() takes the object out of the scene list, so the template gets no frames and is
		// neither found nor drawn; only its Instantiate copies play, with the components added
		// below.
		GameObject bonus = Object.prefab(make("bonus"));
		bonus.AddComponent<TextMesh>();
		bonus.AddComponent<Renderer>();
		bonus.AddComponent<fadeOut>();

		GameObject arrow = Object.prefab(make("dart"));
		show(arrow, "dart");
		dart d = arrow.AddComponent<dart>();
		d._bonusEffect = bonus.transform;
		d._audioHit = clip("hit");
		d._audioBullseye = clip("bullseye");
		d._audioMiss = clip("miss");
		Animation animation = arrow.AddComponent<Animation>();
		foreach ((string name, float length) in new[] { ("shoot", 0.3f), ("hit", 0.2f), ("fall", 0.5f) })
			animation.AddClip(new AnimationClip { name = name, length = length }, name);
		// This clip carries only a name; Animation.Start plays by name, so the 0.3 s "shoot" clip
		// added above is the one that runs.
		animation.clip = new AnimationClip { name = "shoot" };
		arrow.AddComponent<fall>().enabled = false;
		arrow.AddComponent<AudioSource>();
		controls._dart = arrow.transform;
	}

	private static void end()
	{
		view();
		text(make("score", new Vector3(0, 2, 0)), "").gameObject.AddComponent<score>();
		text(make("hscore", new Vector3(0, 1, 0)), "").gameObject.AddComponent<hscore>();
		GameObject alone = make("alone", new Vector3(1, -1, 0));
		show(alone, "alone");
		alone.AddComponent<active>()._sound = clip("cheer");
		GameObject boss = make("boss", new Vector3(-1, -1, 0));
		show(boss, "boss");
		boss.AddComponent<active1>()._sound = clip("sigh");
		text(make("again", new Vector3(0, -3, 0)), "Tap to play again").gameObject.AddComponent<tapToPlay>();
		music();
	}
}
