/*
 * Tests the UFO shop and the gadgets it builds, mostly through taps on UI paths under Steps.Ufo
 * and Steps.Gui. UfoTests buys every gadget from a vibranium stock and checks the per-level cost
 * and power table directly on UFOShop. GadgetTests sets gadget levels in the save before the game
 * starts. It then measures digging with Dug, the time scale and object positions as gadgets run
 * and cool down. MineralChangerTests trades vibranium for minerals through the panel and through
 * ShopOfCargo, including the cargo room limit.
 */
using System;
using ENUM;
using UnityEngine;
using Xunit;

public class UfoTests
{
	[Fact]
	public void UfoShopBuildsEveryGadgetAndUpgradesForVibranium()
	{
		using (Play play = Play.Game(200, 4e8f, delegate
		{
			PlayerPrefs.SetInt("quest7", 2);
			Play.Mineral(MineralId.Viberanum, 50000);
		}))
		{
			play.Tap("UFO_Sky");
			// Each row holds the button suffix, the path of the panel's buy button, and the scene
			// object name that appears once the gadget is built.
			string[,] gadgets =
			{
				{ "amplifier", "panel_amplifier/btn_upgrade", "Amplifier" }, { "timeMachine", "panel_timeMachine/btn_upgrade", "Timemachine" },
				{ "detector", "panel_Detector/btn_craft", "ChestDetector" }, { "mineralChanger", "panel_mineralChanger/btn_craft", "MineralChanger" },
				{ "moneyCollector", "panel_MoneyCollector/btn_upgrade", "MoneyCollector" }, { "boundary", "panel_amplifierOfBoundary/btn_upgrade", "AmplifierOfDrillBoundary" },
				{ "tradeLicense", "panel_tradelicense/btn_upgrade", "TradeLicense" }, { "artificial", "panel_ArtificialIntelligence/btn_craft", "ArtificialIntelligence" }
			};
			for (int i = 0; i < gadgets.GetLength(0); i++)
			{
				// Each gadget must be absent before it is bought, so its appearance after the tap
				// proves the build.
				Assert.Null(GameObject.Find(gadgets[i, 2]));
				play.Tap(Steps.Ufo + "btns/btn_" + gadgets[i, 0]);
				// The panel path is the first segment of the buy button path, for example
				// panel_amplifier/.
				string panel = Steps.Ufo + gadgets[i, 1].Split('/')[0] + "/";
				// The cost label starts with one character before the number, as in x150 below, so
				// Substring(1) leaves only the digits.
				ulong cost = ulong.Parse(play.Text(panel + "label_neededVibranum").Substring(1));
				ulong before = Play.Amount(MineralId.Viberanum);
				Assert.Contains("[sound] craft", play.Tap(Steps.Ufo + gadgets[i, 1]));
				Assert.Equal(before - cost, Play.Amount(MineralId.Viberanum));
				Assert.NotNull(GameObject.Find(gadgets[i, 2]));
				play.Tap(Steps.Ufo + "btn_sub");
			}
			// Taken together, the eight purchases cost 43600 vibranium.
			Assert.Equal(50000UL - 43600, Play.Amount(MineralId.Viberanum));

			play.Tap(Steps.Ufo + "btns/btn_amplifier");
			Assert.Equal("증폭량120%", play.Text(Steps.Ufo + "panel_amplifier/label_power"));
			Assert.Contains("[sound] craft", play.Tap(Steps.Ufo + "panel_amplifier/btn_upgrade"));
			Assert.Equal("증폭량170%", play.Text(Steps.Ufo + "panel_amplifier/label_power"));
			Assert.Equal("x150", play.Text(Steps.Ufo + "panel_amplifier/label_neededVibranum"));
			// The second amplifier level costs 100 (43700 - 43600) and lifts the label from 120%
			// to 170%, and the next level is priced at 150.
			Assert.Equal(50000UL - 43700, Play.Amount(MineralId.Viberanum));
			// The amplifier's level is saved as a float under stufflevel0.
			Assert.Equal(2f, PlayerPrefs.GetFloat("ufoshop_stufflevel0"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void UfoShopCostPowerAndMaximumLevelFollowItsTable()
	{
		using (Play play = Play.Game(200, 4e8f))
		{
			UFOShop shop = UFOShop.getInstance();
			Cargo cargo = Cargo.getInstance();
			// Without vibranium, the upgrade fails, plays the fail sound and stays at level 0, yet
			// getPower already reports 2.
			Assert.False(shop.upgrade_Stuff(cargo, UFO_Stuff.Timemachine));
			Assert.Contains("[sound] fail", play.Do(""));
			Assert.Equal(0, shop.getUpgradeLevel(UFO_Stuff.Timemachine));
			Assert.Equal(2f, shop.getPower(UFO_Stuff.Timemachine));

			cargo.loadMineral(MineralId.Viberanum, 40000);
			// Both arrays are indexed by level, and entry 3 is read after three upgrades. Levels 0
			// and 1 share cost 1000 and power 2.
			ulong[] costs = { 1000, 1000, 1200, 1400 };
			float[] powers = { 2, 2, 3, 4 };
			for (int level = 0; level < 3; level++)
			{
				Assert.Equal(costs[level], shop.getNeededVibranum(UFO_Stuff.Timemachine));
				Assert.Equal(powers[level], shop.getPower(UFO_Stuff.Timemachine));
				ulong before = cargo.getMineralAmount(MineralId.Viberanum);
				Assert.True(shop.upgrade_Stuff(cargo, UFO_Stuff.Timemachine));
				// Each upgrade takes exactly that level's cost, 1000 + 1000 + 1200 = 3200 in all
				// from 40000.
				Assert.Equal(before - costs[level], cargo.getMineralAmount(MineralId.Viberanum));
			}
			Assert.Equal(costs[3], shop.getNeededVibranum(UFO_Stuff.Timemachine));
			Assert.Equal(powers[3], shop.getPower(UFO_Stuff.Timemachine));
			// The time machine's level is saved under stufflevel1.
			Assert.Equal(3f, PlayerPrefs.GetFloat("ufoshop_stufflevel1"));

			Assert.True(shop.upgrade_Stuff(cargo, UFO_Stuff.ArtificialIntelligence));
			ulong left = cargo.getMineralAmount(MineralId.Viberanum);
			// This Do keeps the output of the successful upgrade apart from that of the failed one
			// checked below.
			play.Do("");
			// The second AI upgrade fails even with vibranium left, and it changes neither the
			// level nor the stock.
			Assert.False(shop.upgrade_Stuff(cargo, UFO_Stuff.ArtificialIntelligence));
			Assert.Contains("[sound] fail", play.Do(""));
			Assert.Equal(1, shop.getUpgradeLevel(UFO_Stuff.ArtificialIntelligence));
			Assert.Equal(left, cargo.getMineralAmount(MineralId.Viberanum));
			Assert.Empty(Engine.Errors);
		}
	}
}

public class GadgetTests
{
	[Fact]
	public void TappedAmplifierAndTimeMachineSpeedUpForTheirTimeThenCoolDown()
	{
		using (Play play = Play.Game(200, 10000, delegate
		{
			Steps.Level(UFO_Stuff.Amplifier, 1);
			Steps.Level(UFO_Stuff.Timemachine, 1);
		}))
		{
			// Plain digging reads 19 to 21. The amplifier raises it to about 24 (x1.2), the time
			// machine to about 40 (Time.timeScale 2), and both together to about 48 (24 x 2).
			Assert.InRange(play.Dug(1), 19f, 21f);
			play.Tap("Main Camera/Amplifier");
			Assert.InRange(play.Dug(1), 23f, 25f);
			// After 19.5 s the amplifier has run out, and a tap straight away has no effect while
			// it cools down.
			play.Wait(19.5f);
			Assert.InRange(play.Dug(1), 19f, 21f);
			play.Tap("Main Camera/Amplifier");
			Assert.InRange(play.Dug(1), 19f, 21f);

			play.Tap("Main Camera/Timemachine");
			Assert.Equal(2f, Time.timeScale);
			Assert.InRange(play.Dug(1), 39f, 41f);
			// The time machine ends within 9 s and still does nothing when tapped 30 s later.
			// After 150 s more, both gadgets take effect again.
			play.Wait(9);
			Assert.Equal(1f, Time.timeScale);
			play.Wait(30);
			play.Tap("Main Camera/Timemachine");
			Assert.Equal(1f, Time.timeScale);

			play.Wait(150);
			play.Tap("Main Camera/Amplifier");
			play.Tap("Main Camera/Timemachine");
			Assert.InRange(play.Dug(1), 47f, 49f);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void ArtificialIntelligenceRunsTheReadyBoostsUntilSwitchedOff()
	{
		using (Play play = Play.Game(200, 100000, delegate
		{
			Steps.Level(UFO_Stuff.Amplifier, 1);
			Steps.Level(UFO_Stuff.Timemachine, 1);
			Steps.Level(UFO_Stuff.ArtificialIntelligence, 1);
			PlayerPrefs.SetInt("quest7", 2);
		}))
		{
			// With the AI owned, both boosts are already running at start.
			Assert.Equal(2f, Time.timeScale);
			Assert.InRange(play.Dug(1), 47f, 49f);
			play.Tap("UFO_Sky");
			play.Tap(Steps.Ufo + "btns/btn_artificial");
			play.Tap(Steps.Ufo + "panel_ArtificialIntelligence/btn_onoff");
			// The first tap switches the AI off, and the button text changes with each tap.
			Assert.Equal("동작하기", play.Text(Steps.Ufo + "panel_ArtificialIntelligence/btn_onoff"));
			// 220 s with the AI off outlasts both boosts, so digging falls back to the plain rate,
			// and switching the AI on restarts both at once.
			play.Wait(220);
			Assert.Equal(1f, Time.timeScale);
			Assert.InRange(play.Dug(1), 19f, 21f);
			play.Tap(Steps.Ufo + "panel_ArtificialIntelligence/btn_onoff");
			Assert.Equal("정지하기", play.Text(Steps.Ufo + "panel_ArtificialIntelligence/btn_onoff"));
			Assert.Equal(2f, Time.timeScale);
			Assert.InRange(play.Dug(1), 47f, 49f);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void ChestDetectorGlowsWhileAGoldChestIsInTheShaftAndATapShowsIt()
	{
		using (Play play = Play.Game(300, 1e9f, delegate { Steps.Level(UFO_Stuff.ChestDetector, 1); }))
		{
			const string glow = "Main Camera/ChestDetector/glow \"황금보물상자 발견!\"";
			Assert.DoesNotContain(glow, play.Look());
			// Waits up to 120 s, one second at a time, for a gold chest to come into the shaft and
			// light the glow.
			for (int i = 0; i < 120 && !play.Look().Contains(glow); i++) play.Wait(1);
			Assert.Contains(glow, play.Look());
			Assert.DoesNotContain("goldChest(Clone) [tap]", play.Look());
			play.Tap("Main Camera/ChestDetector");
			int depth = ChestManager.getInstance().getExistGoldchestDepth();
			// The tap moves the camera to the chest at 3 units per depth downward, so a chest at
			// depth 300 puts y at -900.
			Assert.Equal(-depth * 3f, Camera.main.transform.position.y);
			Assert.Contains("goldChest(Clone) [tap]", play.Look());
			// Once the chest depth reads -1, the glow must be gone.
			play.Until(() => ChestManager.getInstance().getExistGoldchestDepth() == -1, 120);
			play.Wait(0.1f);
			Assert.DoesNotContain(glow, play.Look());
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void MoneyCollectorPatrolsFrom26KmToTwoAboveTheDrill()
	{
		using (Play play = Play.Game(60, 1e7f, delegate { Steps.Level(UFO_Stuff.MoneyCollector, 10); }))
		{
			Transform collector = GameObject.Find("MoneyCollector").transform;
			float lowest = 0, highest = -1000;
			// 1800 steps of Engine.Step give the collector time to cover its whole range.
			for (int i = 0; i < 1800; i++)
			{
				play.Wait(Engine.Step);
				lowest = Math.Min(lowest, collector.position.y);
				highest = Math.Max(highest, collector.position.y);
			}
			// At 3 units per km, the lowest point lies between 57 and 58 km, two above the drill
			// at 60, and the highest lies between 27 and 28 km.
			Assert.InRange(lowest, -3 * 58f, -3 * 57f);
			Assert.InRange(highest, -3 * 28f, -3 * 27f);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void BoundaryAmplifierHitsTheNextLayerOnEachBreak()
	{
		using (Play play = Play.Game(5, 150, delegate
		{
			Steps.Level(UFO_Stuff.AmplifierOfDrillBoundary, 4);
			PlayerPrefs.SetInt("curDrillId_drill", 3);
			PlayerPrefs.SetInt("curEngineId_drill", 3);
			PlayerPrefs.SetInt("curFanId_drill", 3);
		}))
		{
			// Polls step by step, up to 60 steps, while the label still reads 5 Km. The first
			// change must already read 13 Km, eight layers on, rather than 6 Km.
			for (int i = 0; i < 60 && play.Text(Steps.Gui + "label_depth") == "5 Km"; i++) play.Wait(Engine.Step);
			Assert.Equal("13 Km", play.Text(Steps.Gui + "label_depth"));
			Assert.Empty(Engine.Errors);
		}
	}
}

public class MineralChangerTests
{
	[Fact]
	public void TappedMineralChangerTradesVibraniumForTheChosenMineral()
	{
		using (Play play = Play.Game(30, 5e4f, delegate
		{
			Steps.Level(UFO_Stuff.MineralChanger, 1);
			Play.Mineral(MineralId.Viberanum, 12);
		}))
		{
			play.Tap("Main Camera/MineralChanger");
			// The californium frame is picked by its grid index, and its name label is checked
			// first.
			const string panel = Steps.Gui + "panel_mineralChanger/", californium = panel + "grid/frame_changer(Clone)[12]/";
			Assert.Equal("캘리포늄", play.Text(californium + "label_name"));
			Assert.Equal("5", play.Text(californium + "label_neededVibranum"));
			Assert.Equal("1", play.Text(californium + "label_amount"));
			Assert.Equal("12", play.Text(panel + "label_curVibranum"));
			// Two trades at 5 each take 12 down to 2 and give 2 californium. A third trade fails
			// since 2 is less than 5, and it changes nothing.
			Assert.Contains("[sound] craft", play.Tap(californium + "btn_change"));
			play.Tap(californium + "btn_change");
			Assert.Equal("2", play.Text(panel + "label_curVibranum"));
			Assert.Equal(2UL, Play.Amount(MineralId.Californium));
			Assert.Contains("[sound] fail", play.Tap(californium + "btn_change"));
			Assert.Equal(2UL, Play.Amount(MineralId.Californium));
			Assert.Equal("2", play.Text(panel + "label_curVibranum"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void ChangingPaysInverseRatesBelowOneAndNeedsRoomInTheHold()
	{
		using (Play play = Play.Game(30, 5e4f))
		{
			Cargo cargo = Cargo.getInstance();
			cargo.loadMineral(MineralId.Viberanum, 20);
			// Records both amounts, trades once, checks the exact cost and gain, then returns
			// whether the trade succeeded.
			Func<MineralId, ulong, ulong, bool> change = delegate(MineralId id, ulong cost, ulong gain)
			{
				ulong vibranium = Play.Amount(MineralId.Viberanum), amount = Play.Amount(id);
				bool changed = ShopOfCargo.getInstance().ChangeVibranumToMineral(cargo, id);
				Assert.Equal(vibranium - cost, Play.Amount(MineralId.Viberanum));
				Assert.Equal(amount + gain, Play.Amount(id));
				return changed;
			};
			Assert.True(change(MineralId.Obsidian, 2, 1));
			Assert.True(change(MineralId.Californium, 5, 1));
			Assert.True(change(MineralId.Ainsitanium3, 10, 1));
			// The costs so far, 2 + 5 + 10 + 1 = 18, leave 2 of the 20.
			Assert.True(change(MineralId.RubyDiamond, 1, 1));

			cargo.loadMineral(MineralId.Coal, cargo.getMaxCapacity() - cargo.getCurCapacity() - 5);
			// Filling the hold to 5 short of full leaves room for exactly the 5 BlackOpal that 1
			// vibranium buys. With the hold then full, RubyDiamond fails and spends nothing.
			Assert.True(change(MineralId.BlackOpal, 1, 5));
			Assert.False(change(MineralId.RubyDiamond, 0, 0));
			cargo.unloadMineral(MineralId.Coal, 100);
			// Unloading coal frees room, yet Californium still fails, since 1 vibranium is less
			// than its cost of 5.
			Assert.False(change(MineralId.Californium, 0, 0));
			Assert.Contains("[sound] fail", play.Do(""));
			// 20 - 18 - 1 leaves 1 vibranium.
			Assert.Equal(1UL, Play.Amount(MineralId.Viberanum));
			Assert.Empty(Engine.Errors);
		}
	}
}
