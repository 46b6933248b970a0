using System;
using UnityEngine;

/// <summary>
/// The start: registers the scenes and hands standard input to the engine stand-in's player loop.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Scenes.Register();
		Engine.Run(Console.In, Console.Out);
	}
}

/// <summary>
/// The scenes by the indexes that FileManager and aniScene1 load.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene(0, "menu", Menu.Build);
		Engine.AddScene(1, "opening1", delegate { Opening.Build(1); });
		Engine.AddScene(2, "opening2", delegate { Opening.Build(2); });
		Engine.AddScene(3, "game", GameScene.Build);
		Engine.AddScene(4, "mushroom", Mushroom.Build);
	}
}
