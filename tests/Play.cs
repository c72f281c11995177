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

	// What the loudspeaker, the logs and the errors said since the run began.
	public static string Heard
	{
		get { return speaker.ToString(); }
	}

	static void Listen()
	{
		Console.SetOut(speaker = new StringWriter());
		Console.SetError(speaker);
	}

	public static void Menu()
	{
		Listen();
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

	// A few objects loaded as a scene, after one frame; an empty main scene follows it.
	public static void Layout(Action build, string scene = "layout")
	{
		Listen();
		Engine.Reset();
		Engine.AddScene(scene, build);
		Engine.AddScene("main", () => { });
		Engine.LoadScene(scene);
		Engine.Frame();
	}

	// The settings object, the hero and the GUI of the example.
	public static void Base()
	{
		Example.Settings();
		Example.Hero();
		Example.Gui();
	}

	public static int Count(string heard)
	{
		return Heard.Split('\n').Count(line => line.Contains(heard));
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
		return Example.Find(name);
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
