/*
 * Plays story moments end to end through Play: the underground UFO talk that completes quest 7 and
 * opens the sky UFO shop, and the wisp town talk that completes quest 17. It also covers a first
 * start through both opening scenes into the tutorial, and the quest 40 reward that loads the
 * mushroom scene and returns to the game. TalkThrough and WaitsForTap are shared steps, and every
 * test ends by requiring Engine.Errors to be empty.
 */
using UnityEngine;
using Xunit;

public class StoryTests
{
	/// <summary>
	/// The talk box is found by its full hierarchy path, clone suffix included.
	/// </summary>
	const string Box = "UI Root/Camera/talkbox(Clone)";

	/// <summary>
	/// Taps the talk box through its lines, checking each, until it is gone.
	/// </summary>
	static void TalkThrough(Play play, params string[] lines)
	{
		foreach (string line in lines)
		{
			Assert.Equal(line, play.Text(Box));
			play.Tap(Box);
		}
		// A null text after the last tap means the box has closed, so a leftover extra line fails
		// here.
		Assert.Null(play.Text(Box));
	}

	[Fact]
	public void UfoUndergroundTalkBringsTheUfoShop()
	{
		using (Play play = Play.Game(26, 20000))
		{
			play.Tap("UI Root/Camera/btn_bottom");
			play.Tap("UFO_UnderGround");
			// The 1.2 s wait comes before the camera Y is checked to three decimals.
			play.Wait(1.2f);
			Assert.Equal(-68.8f, Steps.CamY(), 3);
			TalkThrough(play, "안녕, 지구인!", "우리는 비브라늄을 가공해 장비를 만들 수 있어.", "하늘에 있는 우리 UFO로 찾아와!");
			play.Wait(3);
			// After the talk and 3 s more, the UFO can no longer be tapped, so the talk cannot
			// start again.
			Assert.False(play.CanTap("UFO_UnderGround"));
			Assert.Equal(ControllCenter.StateofQuest.complate, ControllCenter.getInstance().getQuestState(7));

			play.Tap("UI Root/Camera/btn_top");
			play.Tap("UFO_Sky");
			Assert.Equal("UFO 상점", play.Text("UI Root/Camera/panel_ufo/title"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void WispTownTalkShowsTheWispsAndCompletesQuest17()
	{
		using (Play play = Play.Game(503, 1e12f))
		{
			play.Tap("UI Root/Camera/btn_bottom");
			play.Tap("Enter");
			play.Wait(1.5f);
			Assert.Equal(-1510.5f, Steps.CamY(), 3);
			Assert.Contains("UI Root/Camera/btn_bottom [off]", play.Look());
			play.Tap("UI Root/Camera/btn_menu");
			// A null title shows that the menu panel did not open down here.
			Assert.Null(play.Text("UI Root/Camera/panel_menu/title"));

			play.Tap("wispTown");
			TalkThrough(play, "여기는 위습들의 마을이야.", "우리 친구들이 땅속 깊이 흩어져 있어. 찾아줘!");
			play.Wait(3);
			Assert.True(GameObject.Find("wisps").activeInHierarchy);
			Assert.False(play.CanTap("wispTown"));
			Assert.True(play.CanTap("UI Root/Camera/btn_bottom"));
			Assert.Equal(ControllCenter.StateofQuest.complate, ControllCenter.getInstance().getQuestState(17));
			Assert.Empty(Engine.Errors);
		}
	}

	/// <summary>
	/// Checks that the opening scene now showing still shows after a long wait, then taps to go on.
	/// </summary>
	static void WaitsForTap(Play play)
	{
		string scene = Application.loadedLevelName;
		// Ten seconds without input must leave the scene unchanged, and only the simulated Mouse0
		// key afterwards moves on.
		play.Wait(10);
		Assert.Equal(scene, Application.loadedLevelName);
		play.Do("key Mouse0");
	}

	[Fact]
	public void FirstStartPlaysBothOpeningScenesEachWaitingForATapThenTheTutorial()
	{
		using (Play play = new Play())
		{
			play.Tap("UI Root/Camera/btn_start");
			// The Assert after each Until checks that the scene really changed within the time
			// limit.
			play.Until(() => Application.loadedLevelName == "opening1", 15);
			Assert.Equal("opening1", Application.loadedLevelName);
			WaitsForTap(play);
			play.Until(() => Application.loadedLevelName == "opening2", 10);
			Assert.Equal("opening2", Application.loadedLevelName);
			WaitsForTap(play);
			play.Until(() => play.CanTap("UI Root/Camera/tutorial/page1/btn_next"), 15);
			Assert.Equal("game", Application.loadedLevelName);
			Assert.True(play.CanTap("UI Root/Camera/tutorial/page1/btn_next"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void Quest40RewardPlaysTheEndingAndBackInTheGameTheDrillDigsPast12000()
	{
		using (Play play = Play.Game(12000, 1e12f))
		{
			play.Wait(2);
			play.Tap("ControllTower");
			play.Tap("UI Root/Camera/panel_controlltower/btn_qq4");
			play.Tap("UI Root/Camera/panel_controlltower/panel_qq4/quest40/btn_reward");
			play.Wait(0.1f);
			// A 0.1 s wait is enough for the reward to have loaded the mushroom scene and saved
			// quest40 as 2.
			Assert.Equal("mushroom", Application.loadedLevelName);
			Assert.Equal(2, PlayerPrefs.GetInt("quest40"));

			play.Tap("UI Root/Camera/btn_back");
			play.Until(() => Application.loadedLevelName == "game", 5);
			play.Wait(1);
			// The money label, formatted with thousands separators, is read once the game scene is
			// back.
			Assert.Equal("4,000,001,000,000", play.Text("UI Root/Camera/label_money"));
			Assert.Equal(ControllCenter.StateofQuest.rewarded, ControllCenter.getInstance().getQuestState(40));
			// Depth must pass 12001, so digging goes on past layer 12000, and the message reports
			// the depth reached.
			Assert.True(Steps.Depth() > 12001, "the layers past 12000 break: " + Steps.Depth());
			Assert.Empty(Engine.Errors);
		}
	}
}
