/*
 * Checks saving and restoring a game through the menu, and the first-game tutorial. A menu save
 * shows a toast and writes depth and hp, and autosave follows on its own timer. Save-and-exit
 * returns to the menu, and start restores money, minerals, purchases, miners and the UFO item. The
 * tutorial stops time while its pages show, sets isFirst when it ends, and does not show again.
 */
using System.Linq;
using ENUM;
using UnityEngine;
using Xunit;

public class SaveTests
{
	[Fact]
	public void MenuSavesWithAToastAndAutosaveFollowsEvery300Seconds()
	{
		using (Play play = Play.Game(10, 200))
		{
			// 11 s of digging reaches 11 km on screen, while the save still holds 10 until the
			// menu saves.
			play.Wait(11);
			Assert.Equal("11 Km", play.Text(Steps.Gui + "label_depth"));
			Assert.Equal(10, PlayerPrefs.GetInt("depth"));
			Assert.Contains("[toast] 저장 되었습니다.", play.Tap(Steps.Gui + "btn_menu"));
			Assert.Equal(11, PlayerPrefs.GetInt("depth"));
			// The saved hp must match the live hp within 1.0.
			Assert.Equal(Earth.getInstance().getcurHp(), PlayerPrefs.GetFloat("hp"), 1.0);
			play.Tap(Steps.Gui + "panel_menu/btn_close");

			// No toast appears in the next 280 s, and one does within 15 s after that. Counting
			// from the game's start (11 + 280 = 291 and 291 + 15 = 306), this fits a 300 s
			// autosave period.
			Assert.DoesNotContain("[toast]", play.Wait(280));
			Assert.Contains("[toast] 자동저장..", play.Wait(15));
			Assert.True(PlayerPrefs.GetInt("depth") > 11);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void SaveAndExitGoesToTheMenuAndStartRestoresTheSameGame()
	{
		using (Play play = Play.Game(10, 200, delegate { Play.Mineral(MineralId.Viberanum, 3000); }))
		{
			Cargo cargo = Cargo.getInstance();
			// Each purchase must succeed here so that the restore checks have something to find.
			Assert.True(ShopOfCargo.getInstance().unLock(CargoId.CopperCargo, cargo));
			Assert.True(ShopOfDrill.getInstance().unLockDrill(DrillId.CopperDrill, cargo));
			Assert.True(ShopOfMiner.getInstance().Hire(cargo, MinerManagement.getInstance()));
			Assert.True(UFOShop.getInstance().upgrade_Stuff(cargo, UFO_Stuff.MineralChanger));
			play.Wait(11);
			// Loads gold up to the free capacity, so the restored cargo is a full hold.
			cargo.loadMineral(MineralId.Gold, cargo.getMaxCapacity() - cargo.getCurCapacity());
			play.Tap(Steps.Gui + "btn_menu");
			play.Wait(10);
			ulong money = cargo.getCurmoney();
			// Mineral ids 1 through 26 are read into an array, to compare with the same read after
			// restoring.
			ulong[] minerals = Enumerable.Range(1, 26).Select(i => Play.Amount((MineralId)i)).ToArray();
			float hp = Steps.Hp();

			play.Tap(Steps.Gui + "panel_menu/btn_saveExit");
			Assert.Equal("menu", Application.loadedLevelName);
			Assert.Equal("시작 (11Km)", play.Text(Steps.Gui + "btn_start"));
			play.StartReturning();

			Assert.Equal("11 Km", play.Text(Steps.Gui + "label_depth"));
			// The restored hp may be up to 10 below the recorded value, but not above it.
			Assert.InRange(Steps.Hp(), hp - 10, hp);
			// Money is compared in N0 format, for example 1,000,000.
			Assert.Equal(money.ToString("N0"), play.Text(Steps.Gui + "label_money"));
			Assert.Equal(minerals, Enumerable.Range(1, 26).Select(i => Play.Amount((MineralId)i)).ToArray());
			Assert.Equal(StateOfPurchase.Unlock, ShopOfCargo.getInstance().getCargoPurchaseState(CargoId.CopperCargo));
			Assert.Equal(StateOfPurchase.Unlock, ShopOfDrill.getInstance().getDrillPurchaseState(DrillId.CopperDrill));
			// Two miners: the one in the save plus the one hired above.
			Assert.Equal(2, ShopOfMiner.getInstance().getHiredMinerNumber());
			// The upgraded MineralChanger appears as a tappable object under Main Camera.
			Assert.True(play.CanTap("Main Camera/MineralChanger"));
			Assert.Empty(Engine.Errors);
		}
	}
}

public class TutorialTests
{
	[Fact]
	public void FirstGameTeachesPageByPageWhileTimeStandsStillAndNotAgain()
	{
		using (Play play = new Play())
		{
			play.Tap(Steps.Gui + "btn_start");
			// Waits and then taps each second, at most 40 times, to get past the opening scenes
			// into the game.
			for (int i = 0; i < 40 && Application.loadedLevelName != "game"; i++)
			{
				play.Wait(1);
				play.Do("key Mouse0");
			}
			play.Wait(3);
			Assert.Equal(0f, Time.timeScale);
			// While the tutorial shows, time is stopped and a cargo tap plays no sound.
			Assert.DoesNotContain("[sound]", play.Tap(Steps.Gui + "btn_cargo"));
			string seen = "", page;
			int taps = 0;
			// Each pass finds the first look line with a tappable btn_next, records that page's
			// label and taps the button. The loop stops after 10 taps at most, so a page that
			// never goes away cannot hang it.
			while ((page = play.Look().Split('\n').FirstOrDefault(l => l.Contains("/btn_next [tap]"))) != null && taps < 10)
			{
				seen += play.Text(page.Substring(0, page.IndexOf("/btn_next")) + "/label") + "|";
				Assert.Equal(0f, Time.timeScale);
				// isFirst stays empty until the last page has been passed.
				Assert.Equal("", PlayerPrefs.GetString("isFirst"));
				play.Tap(page.Substring(0, page.IndexOf(" [tap]")));
				taps++;
			}
			Assert.Contains("드릴이 쉬지 않고 땅을 팝니다.|광부들이 캐낸 광물은 화물칸에 쌓입니다.|화물칸이 가득 차면 광물을 팔아 돈을 버세요.|돈으로 드릴, 화물칸, 광부를 업그레이드 하세요.|", seen);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal("no", PlayerPrefs.GetString("isFirst"));
			Assert.Contains("[sound] click", play.Tap(Steps.Gui + "btn_cargo"));

			play.Tap(Steps.Gui + "btn_menu");
			play.Tap(Steps.Gui + "panel_menu/btn_saveExit");
			play.StartReturning();
			play.Wait(3);
			Assert.Equal(1f, Time.timeScale);
			// After save-and-exit, a returning start runs at normal speed and shows nothing named
			// tutorial.
			Assert.DoesNotContain("tutorial", play.Look());
			Assert.Empty(Engine.Errors);
		}
	}
}
