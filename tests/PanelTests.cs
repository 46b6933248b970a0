/*
 * Checks the in-game settings, help and mineral chest panels through Play. The settings tests
 * scale a camera drag with the sensitivity slider, mute every sound and turn on a confirm step
 * before selling. The help tests page through the mineral help and show groups opening past 500
 * and 3000 km. The chest test waits for a chest, opens it, and checks that the cargo gains the
 * shown amount and that the chest pool holds no duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ENUM;
using UnityEngine;
using Xunit;

public class SettingsTests
{
	const string Adjust = Steps.Gui + "panel_adjust/";

	/// <summary>
	/// How far one drag moves the camera down from the top with the slider at sense.
	/// </summary>
	static float Drag(Play play, float sense)
	{
		// Each call opens the adjust panel, sets the slider, closes the panel and taps btn_top, so
		// every drag starts from the same place. It returns 5 minus the camera's y after 5 s,
		// which grows the lower the camera ends.
		play.Tap(Steps.Gui + "btn_adjust");
		play.Do("slide " + Adjust + "slider_sense " + sense);
		play.Tap(Adjust + "btn_close");
		play.Tap(Steps.Gui + "btn_top");
		play.Do("drag 20");
		play.Wait(5);
		return 5 - Camera.main.transform.position.y;
	}

	[Fact]
	public void ScrollSensitivitySliderScalesHowFarADragScrolls()
	{
		using (Play play = Play.Game(100, 1e5f))
		{
			float least = Drag(play, 0), most = Drag(play, 1);
			Assert.True(least > 0);
			// The drag at sense 1 must move the camera more than four times as far as the drag at
			// sense 0, for example 0.5 and then more than 2. The message shows both values if the
			// check fails.
			Assert.True(most > 4 * least, least + " then " + most);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void SoundSwitchSilencesEverySoundUntilSwitchedBack()
	{
		using (Play play = Play.Game(30, 5e4f))
		{
			// Sounds appear as "[sound] name" lines in the output of the command that caused them,
			// and these checks read that output.
			Assert.Contains("[sound] click", play.Tap(Steps.Gui + "btn_adjust"));
			Assert.Equal("켜짐", play.Text(Adjust + "check_sound"));
			play.Tap(Adjust + "btn_sound");
			// Text returns null when the look line carries no quoted text, so a switched-off check
			// mark has no label.
			Assert.Null(play.Text(Adjust + "check_sound"));
			// The outputs of three taps are joined, so one check covers closing the panel, opening
			// cargo and reopening adjust while sound is off.
			string shown = play.Tap(Adjust + "btn_close") + play.Tap(Steps.Gui + "btn_cargo") + play.Tap(Steps.Gui + "btn_adjust");
			Assert.DoesNotContain("[sound]", shown);
			play.Tap(Adjust + "btn_sound");
			Assert.Equal("켜짐", play.Text(Adjust + "check_sound"));
			Assert.Contains("[sound] click", play.Tap(Steps.Gui + "btn_cargo"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void MineralSafeMakesSellingAskFirstWhileSwitchedOn()
	{
		// The saved 100 gold shows on card [4] of the sell grid, which is the card the test taps
		// as gold.
		using (Play play = new Play(Play.Returning(30, 5e4f, delegate { Play.Mineral(MineralId.Gold, 100); })))
		{
			const string gold = Steps.Gui + "panel_cargo/Panel_MineralSell/grid/frame_sell(Clone)[4]/btn_sell";
			play.StartReturning();
			play.Tap(Steps.Gui + "btn_adjust");
			Assert.Null(play.Text(Adjust + "check_mineralSafe"));
			play.Tap(Adjust + "btn_mineralSafe");
			Assert.Equal("켜짐", play.Text(Adjust + "check_mineralSafe"));
			play.Tap(Steps.Gui + "btn_cargo");
			ulong money = Cargo.getInstance().getCurmoney();
			play.Tap(gold);
			Assert.Equal("정말 파시겠습니까?", play.Text(Steps.Gui + "panel_confirm/label_ask"));
			// Unchanged money shows that the tap only opened the confirm panel and did not sell.
			Assert.Equal(money, Cargo.getInstance().getCurmoney());
			play.Tap(Steps.Gui + "panel_confirm/btn_close");

			play.Tap(Steps.Gui + "btn_adjust");
			play.Tap(Adjust + "btn_mineralSafe");
			Assert.Null(play.Text(Adjust + "check_mineralSafe"));
			play.Tap(Steps.Gui + "btn_cargo");
			Assert.Contains("[sound] money", play.Tap(gold));
			Assert.True(Cargo.getInstance().getCurmoney() > money);
			// With the switch off, the sale goes through on the first tap and no confirm panel
			// appears.
			Assert.Null(play.Text(Steps.Gui + "panel_confirm/label_ask"));
			Assert.Empty(Engine.Errors);
		}
	}
}

public class HelpTests
{
	const string Help = Steps.Gui + "panel_help/";

	[Theory]
	[InlineData(100, "btn_chest", "page_chest")]
	[InlineData(501, "btns500km/btn_town", "page_town")]
	[InlineData(3001, "btns3000km/btn_gum", "page_gum")]
	public void HelpPagesOpenAndDeeperGroupsUnlockPast500And3000Km(int depth, string button, string page)
	{
		using (Play play = Play.Game(depth, 1e9f))
		{
			play.Tap(Steps.Gui + "btn_help");
			string look = play.Look();
			// Each button and lock label is the exact opposite of the other. At depth 100 both
			// locks show, at 501 only the 3000 km lock shows, and at 3001 neither shows.
			Assert.Equal(depth > 500, look.Contains(Help + "btns500km/btn_town [tap]"));
			Assert.Equal(depth <= 500, look.Contains(Help + "lock500km \"500km를 지나면 열립니다.\""));
			Assert.Equal(depth > 3000, look.Contains(Help + "btns3000km/btn_gum [tap]"));
			Assert.Equal(depth <= 3000, look.Contains(Help + "lock3000km \"3000km를 지나면 열립니다.\""));
			play.Tap(Help + "btn_mineral");
			Assert.NotNull(play.Text(Help + "scrollview/page_mineral/label"));
			// Opened, then next, next and previous: one sub-page of three shows at a time.
			int[] shown = { 1, 2, 3, 2 };
			for (int i = 0; i < shown.Length; i++)
			{
				// At steps 1 and 2 the test taps btn_next, and at step 3 it taps btn_prev, so the
				// page shown goes 1, 2, 3, 2.
				if (i > 0) play.Tap(Help + "scrollview/page_mineral/" + (i == 3 ? "btn_prev" : "btn_next"));
				play.Wait(1);
				// Only the page whose text reads "k / 3" counts as shown, and each of the other
				// two must not show that text.
				for (int k = 1; k <= 3; k++)
					Assert.Equal(k == shown[i], play.Text(Help + "scrollview/page_mineral/pages/page" + k) == k + " / 3");
			}
			play.Tap(Help + button);
			Assert.NotNull(play.Text(Help + "scrollview/" + page + "/label"));
			// Opening a second help page hides the mineral page's label.
			Assert.Null(play.Text(Help + "scrollview/page_mineral/label"));
			Assert.Empty(Engine.Errors);
		}
	}
}

public class MineralChestPopupTests
{
	[Fact]
	public void MineralChestsAppearPast20KmAndGiveTheirMineralsToTheCargo()
	{
		using (Play play = new Play(Play.Returning(22, 9000, delegate
		{
			PlayerPrefs.SetInt("minerNum_shop", 7);
			PlayerPrefs.SetInt("currentMiner_shop", 11);
			PlayerPrefs.SetInt("curMinerId_shop", 11);
			PlayerPrefs.SetInt("curCargoId_cargo", 11);
		})))
		{
			const string popup = Steps.Gui + "mineralChestGUI/";
			play.StartReturning();
			play.Tap(Steps.Gui + "btn_bottom");
			string chest = null;
			// Checks up to 300 times, one second apart, for a look line that begins with
			// mineralChest(Clone).
			for (int i = 0; i < 300 && chest == null; i++)
			{
				play.Wait(1);
				chest = play.Look().Split('\n').FirstOrDefault(l => l.StartsWith("mineralChest(Clone)"));
			}
			Assert.NotNull(chest);
			// At depth 22 the chest stands at -3 × 21 - 0.75 = -63.75 in y.
			Assert.Equal(-3 * 21 - 0.75f, GameObject.Find("mineralChest(Clone)").transform.position.y);
			// Cutting the line at " [tap]" leaves only the chest's path, which Tap needs.
			chest = chest.Substring(0, chest.IndexOf(" [tap]"));

			Assert.Contains("[sound] click", play.Tap(chest));
			// Tapping the chest removes it from the tappable list and opens the popup on its
			// closed chest.
			Assert.DoesNotContain(chest + " [tap]", play.Look());
			Assert.True(play.CanTap(popup + "closedChest/btn_open"));
			play.Tap(popup + "closedChest/btn_open");
			ulong amount = ulong.Parse(play.Text(popup + "openedChest/label_mineralAmount"));
			// The mineral kind is taken from the sprite's name, read as a MineralId name.
			MineralId kind = (MineralId)Enum.Parse(typeof(MineralId), GameObject.Find("sprite_mineral").GetComponent<UISprite>().spriteName);
			Assert.True(amount > 0);
			ulong before = Play.Amount(kind);
			play.Tap(popup + "openedChest/btn_get");
			Assert.Equal(before + amount, Play.Amount(kind));
			Assert.DoesNotContain(popup, play.Look());
			// The tapped chest goes back to the pool once, not again when its 30 s are up.
			play.Wait(31);
			Queue<GameObject> pool = mineralChestManager.Instance.queue_chest;
			// The counts match only if no chest object is queued twice.
			Assert.Equal(pool.Count, pool.Distinct().Count());
			Assert.Empty(Engine.Errors);
		}
	}
}
