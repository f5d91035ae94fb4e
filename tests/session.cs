/*
 * What the tests share: each boots the player, its output caught, and drives frames and input
 * with the player's own commands. Tests share one engine, so they run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class session
{
	private readonly StringWriter _out = new StringWriter();

	protected session()
	{
		Console.SetOut(_out);
		player.boot();
	}

	protected string output => _out.ToString();

	protected static void run(params string[] commands)
	{
		foreach (string command in commands)
			player.command(command);
	}

	// From the start screen into a game that takes throws; a still wheel unless asked to turn.
	protected static level play(bool still = true)
	{
		run("wait 1.1", "click 240 400", "wait 1.6");
		level game = GameObject.FindGameObjectsWithTag("Wheel").Single().GetComponent<level>();
		if (still)
			game._speed = game._speedTarget = game._speedIncrement = 0;
		return game;
	}

	// Clicks dx pixels right of where the object stands.
	protected static void throwAt(Transform t, float dx = 0)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(t.position);
		player.command($"click {p.x + dx} {p.y}");
	}

	protected static Transform find(string name) => GameObject.Find(name).transform;
	protected static dart[] darts => Object.FindObjectsOfType<dart>();
	protected static string text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

	// Three darts at the face, then the wait for the end screen.
	protected static void lose()
	{
		for (int i = 0; i < 3; i++)
		{
			throwAt(find("faceIdle"));
			run("wait 0.6");
		}
		run("wait 1.5");
	}
}
