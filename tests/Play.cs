using System;
using System.IO;
using ENUM;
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

	static Action Hp(float hp, Action more)
	{
		return delegate
		{
			PlayerPrefs.SetFloat("hp", hp);
			if (more != null) more();
		};
	}

	/// <summary>
	/// A returning game whose layer keeps hp (below the layer's maximum) at the start.
	/// </summary>
	public static Action Returning(int depth, float hp, Action more = null) { return Returning(depth, Hp(hp, more)); }

	/// <summary>
	/// A saved game started from the menu.
	/// </summary>
	public static Play Game(int depth, Action more = null)
	{
		Play play = new Play(Returning(depth, more));
		play.StartReturning();
		return play;
	}

	public static Play Game(int depth, float hp, Action more = null) { return Game(depth, Hp(hp, more)); }

	/// <summary>
	/// Saves a mineral's amount under the key that Cargo writes.
	/// </summary>
	public static void Mineral(MineralId id, ulong amount) { PlayerPrefs.SetString("mineral_cargo" + id, amount.ToString()); }

	public static ulong Amount(MineralId id) { return Cargo.getInstance().getMineralAmount(id); }
	public static ulong Money { get { return Cargo.getInstance().getCurmoney(); } }

	/// <summary>
	/// Waits in steps of a tenth of a second until the condition holds, at most the given seconds.
	/// </summary>
	public void Until(Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += 0.1f) Wait(0.1f);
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

/// <summary>
/// Shared steps of the tests.
/// </summary>
static class Steps
{
	public const string Gui = "UI Root/Camera/", Ufo = Gui + "panel_ufo/";

	public static float Hp() { return Earth.getInstance().getcurHp(); }

	/// <summary>
	/// How much of the layer the drill dug in that many seconds of frames.
	/// </summary>
	public static float Dug(this Play play, float seconds)
	{
		float before = Hp();
		play.Wait(seconds);
		return before - Hp();
	}

	public static void Level(UFO_Stuff stuff, int level) { PlayerPrefs.SetFloat("ufoshop_stufflevel" + (int)stuff, level); }

	/// <summary>
	/// Depth 3 (only coal and copper to mine) on a full layer that holds 7.5 s against the basic
	/// drill, so no ads panel opens meanwhile.
	/// </summary>
	public static Play Shallow(Action more = null) { return Play.Game(3, 150, more); }

	public static float Percent(Play play)
	{
		return float.Parse(play.Text(Gui + "label_depth_percent").Trim('(', ')', '%'), System.Globalization.CultureInfo.InvariantCulture);
	}

	public static float CamY() { return Scrolling.getInstance().transform.position.y; }

	public static int Depth() { return Earth.getInstance().getdepth(); }
}
