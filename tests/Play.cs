using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One game from the example's start, with its own PlayerPrefs file and a fixed seed: commands go
/// through the engine's player loop as a player types them.
/// </summary>
public sealed class Play : IDisposable
{
	static bool registered;
	readonly string prefs = Path.Combine(Path.GetTempPath(), "play-" + Guid.NewGuid().ToString("N") + ".prefs");

	/// <summary>
	/// Loads the menu; setup, if given, writes saved values first (as an earlier game would have).
	/// </summary>
	public Play(Action setup = null)
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Environment.SetEnvironmentVariable("UNITY_SEED", "7");
		Console.SetError(TextWriter.Null);
		if (!registered) Scenes.Register();
		registered = true;
		Engine.Reset();
		if (setup != null)
		{
			setup();
			PlayerPrefs.Save();
		}
		Engine.LoadScene(0);
		Do("wait 0.1");
	}

	/// <summary>
	/// A saved game at that depth, so the start button goes straight to the game scene.
	/// </summary>
	public static Action Returning(int depth = 0, Action more = null)
	{
		return delegate
		{
			PlayerPrefs.SetString("isFirst", "no");
			PlayerPrefs.SetInt("depth", depth);
			PlayerPrefs.SetFloat("hp", 1e30f);
			PlayerPrefs.SetString("money_cargo", "1000000");
			PlayerPrefs.SetString("capacity_cargo", "0");
			PlayerPrefs.SetInt("curCargoId_cargo", 1);
			PlayerPrefs.SetInt("minerNum_Manager", 1);
			PlayerPrefs.SetInt("minerId_Manager", 1);
			PlayerPrefs.SetInt("digable", 1);
			PlayerPrefs.SetInt("minerNum_shop", 1);
			PlayerPrefs.SetInt("curMinerId_shop", 1);
			PlayerPrefs.SetInt("currentMiner_shop", 1);
			PlayerPrefs.SetInt("cargoPurchase_shop1", 2);
			PlayerPrefs.SetInt("drillPurchase_shop1", 2);
			PlayerPrefs.SetInt("enginePurchase_shop1", 2);
			PlayerPrefs.SetInt("fanPurchase_shop1", 2);
			PlayerPrefs.SetInt("curDrillId_drill", 1);
			PlayerPrefs.SetInt("curEngineId_drill", 1);
			PlayerPrefs.SetInt("curFanId_drill", 1);
			if (more != null) more();
		};
	}

	public string Do(string command) { return Engine.Command(command); }
	public string Look() { return Do("look"); }
	public string Tap(string path) { return Do("tap " + path); }
	public string Wait(float seconds) { return Do("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture)); }

	/// <summary>
	/// Taps start and waits until the game scene is up (a saved game goes straight there).
	/// </summary>
	public void StartReturning()
	{
		Tap("UI Root/Camera/btn_start");
		for (int i = 0; i < 50 && Application.loadedLevelName != "game"; i++) Wait(0.1f);
		Wait(0.1f);
		Assert.Equal("game", Application.loadedLevelName);
	}

	/// <summary>
	/// The text that `look` shows for the object at path, or null when it shows none.
	/// </summary>
	public string Text(string path)
	{
		foreach (string line in Look().Split('\n'))
			if (line.StartsWith(path + " ") && line.EndsWith("\""))
				return line.Substring(line.IndexOf('"') + 1, line.Length - line.IndexOf('"') - 2);
		return null;
	}

	/// <summary>
	/// Whether `look` lists path as something to tap.
	/// </summary>
	public bool CanTap(string path) { return Look().Contains(path + " [tap]"); }

	public void Dispose()
	{
		Engine.Reset();
		File.Delete(prefs);
	}
}
