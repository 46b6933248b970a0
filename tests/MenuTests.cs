/*
 * Checks the menu scene through Play, which sends each step to the engine's command loop as typed
 * text. A saved game's start button shows the saved depth and leads to the game scene. Confirming
 * the reset panel clears the saved flag, so the next start plays the opening scenes first. Exit
 * stops Engine.Run before the command that follows it. Each test ends by checking that
 * Engine.Errors is empty.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void ReturningPlayerSeesSavedDepthAndGoesStraightToTheGame()
	{
		using (Play play = new Play(Play.Returning(12)))
		{
			Assert.Equal("시작 (12Km)", play.Text("UI Root/Camera/btn_start"));
			play.StartReturning();
			Assert.Equal("12 Km", play.Text("UI Root/Camera/label_depth"));
			Assert.Empty(Engine.Errors);
		}
	}

	/// <summary>
	/// Taps through the opening as a player does (a tap each second) and lists the scenes seen.
	/// </summary>
	static List<string> ScenesUntilTheGame(Play play)
	{
		List<string> seen = new List<string> { Application.loadedLevelName };
		// The cap of 40 taps ends the loop if the game scene never loads, so the test fails on the
		// scene list instead of hanging.
		for (int i = 0; i < 40 && Application.loadedLevelName != "game"; i++)
		{
			play.Do("key Mouse0");
			play.Wait(1);
			// A name is added only when it differs from the last one seen, so a scene that lasts
			// several taps appears once.
			if (seen[seen.Count - 1] != Application.loadedLevelName) seen.Add(Application.loadedLevelName);
		}
		return seen;
	}

	[Fact]
	public void ResetAfterYesMakesTheNextStartReplayTheOpening()
	{
		using (Play play = new Play(Play.Returning(12)))
		{
			// The yes button is not tappable before btn_reset opens the panel, and it is not
			// tappable again once yes closes it.
			Assert.False(play.CanTap("UI Root/Camera/panel_reset/btn_yes"));
			play.Tap("UI Root/Camera/btn_reset");
			Assert.Equal("게임을 초기화 할까요?", play.Text("UI Root/Camera/panel_reset/label_ask"));
			play.Tap("UI Root/Camera/panel_reset/btn_yes");
			Assert.False(play.CanTap("UI Root/Camera/panel_reset/btn_yes"));
			Assert.Equal("시작", play.Text("UI Root/Camera/btn_start"));
			// Once confirmed, isFirst reads as an empty string, and the next start then takes the
			// first-game path through the opening scenes.
			Assert.Equal(string.Empty, PlayerPrefs.GetString("isFirst"));
			play.Tap("UI Root/Camera/btn_start");
			Assert.Equal(new[] { "menu", "opening1", "opening2", "game" }, ScenesUntilTheGame(play));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void ExitEndsThePlayerLoopBeforeTheNextCommand()
	{
		using (new Play())
		{
			StringWriter screen = new StringWriter();
			Engine.Run(new StringReader("look\ntap UI Root/Camera/btn_exit\nlook\n"), screen);
			// Splitting on the start button's look line gives exactly two parts only if that line
			// was printed once: by the first look, and not by the look after exit.
			string[] parts = screen.ToString().Split("UI Root/Camera/btn_start [tap]");
			Assert.Equal(2, parts.Length);
			Assert.Empty(Engine.Errors);
		}
	}
}
