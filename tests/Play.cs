/*
 * Runs the game as the example does: a new run of the stand-in engine, the example's scenes or a
 * layout of a few objects, typed commands, and the loudspeaker's lines.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	static StringWriter speaker = new StringWriter();

	// What the loudspeaker and the logs said since the run began.
	public static string Heard
	{
		get { return speaker.ToString(); }
	}

	public static void Menu()
	{
		Console.SetOut(speaker = new StringWriter());
		Example.Register();
		Engine.LoadScene("menu");
		Engine.Frame();
	}

	// From the menu into the underground.
	public static void Game()
	{
		Menu();
		Do("click NewGameButton", "wait 0.1");
	}

	// A few objects loaded as a scene, after one frame.
	public static void Layout(Action build)
	{
		Console.SetOut(speaker = new StringWriter());
		Engine.Reset();
		Engine.AddScene("layout", build);
		Engine.LoadScene("layout");
		Engine.Frame();
	}

	public static void Do(params string[] lines)
	{
		foreach (string line in lines)
		{
			Example.Execute(line);
		}
	}

	public static GameObject Named(string name)
	{
		return Engine.Objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
	}

	public static T Get<T>(string name)
	{
		return Named(name).GetComponent<T>();
	}

	public static string Text(string name)
	{
		return Get<UnityEngine.UI.Text>(name).text;
	}
}
