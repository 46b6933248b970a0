/*
 * Plays short games to check digging, mining and chests. DigTests checks that the drill wears the
 * layer down every frame, that a broken layer adds its tunnel and depth label, and that digging
 * halts at 12000 km until quest40 is rewarded. MineTests checks how the miners fill the hold and
 * stop when it is full. It also covers how Cargo clips loads, when its full and unload listeners
 * fire, and that vibranium stays outside the capacity. ChestTests waits for chests to appear and
 * checks what opening one pays, by tap or by the money collector.
 */
using System;
using ENUM;
using UnityEngine;
using Xunit;

public class DigTests
{
	[Fact]
	public void DrillHitsEveryFrameAndABrokenLayerPlacesItsTunnelAndDepthLabel()
	{
		// A saved hp of 25 at depth 0 lets the first layer break within the 1.5 s waited below.
		using (Play play = Play.Game(0, delegate { PlayerPrefs.SetFloat("hp", 25); }))
		{
			Assert.Equal("0 Km", play.Text("UI Root/Camera/label_depth"));
			Assert.Null(GameObject.Find("tunnel(Clone)"));
			float before = Steps.Percent(play);
			// A single Engine.Step already raises the percent, which shows that the drill hits on
			// each frame.
			play.Wait(Engine.Step);
			Assert.True(Steps.Percent(play) > before);
			play.Wait(1.5f);
			Assert.Equal("1 Km", play.Text("UI Root/Camera/label_depth"));
			// The tunnel of depth 1 sits at y = −3, the same 3 − 3 × depth rule that the camera
			// floors follow.
			Assert.Equal(-3f, GameObject.Find("tunnel(Clone)").transform.position.y);
			// The new layer opens the ads panel. It is closed first, and then the bottom button
			// brings the 1km label into the list that Look returns.
			play.Tap("UI Root/Camera/panel_ads/btn_close");
			play.Tap("UI Root/Camera/btn_bottom");
			Assert.Contains("label_depth(Clone) \"  1km\"", play.Look());
			Assert.Empty(Engine.Errors);
		}
	}

	/// <summary>
	/// A saved hp of 100 stays below the maximum of the layer past 12000, so each hit shows in it.
	/// </summary>
	[Theory]
	[InlineData(0, "12000 Km")]
	[InlineData(2, "12001 Km")]
	public void DiggingStopsAt12000UntilQuest40IsRewarded(int quest40, string depth)
	{
		using (Play play = Play.Game(12000, delegate { PlayerPrefs.SetInt("quest40", quest40); PlayerPrefs.SetFloat("hp", 100); }))
		{
			float hp = Earth.getInstance().getcurHp();
			play.Wait(1);
			Assert.Equal(depth, play.Text("UI Root/Camera/label_depth"));
			// The layer's hp drops during the second only when quest40 is 2. With 0, the depth
			// stays at 12000 and hp is unchanged.
			Assert.Equal(quest40 == 2, Earth.getInstance().getcurHp() < hp);
			Assert.Empty(Engine.Errors);
		}
	}
}

public class MineTests
{
	/// <summary>
	/// Starts a shallow game with 7 miners bought and 7 managed. The optional action runs in the
	/// same setup, so it can add saved values before play begins.
	/// </summary>
	static Play Crew(Action more = null)
	{
		return Steps.Shallow(delegate
		{
			PlayerPrefs.SetInt("minerNum_shop", 7);
			PlayerPrefs.SetInt("minerNum_Manager", 7);
			if (more != null) more();
		});
	}

	[Fact]
	public void MinersFillTheHoldWithTheMineralsOfTheDugRows()
	{
		using (Play play = Crew())
		{
			play.Wait(5);
			Cargo cargo = Cargo.getInstance();
			ulong coal = cargo.getMineralAmount(MineralId.Coal), copper = cargo.getMineralAmount(MineralId.Copper);
			Assert.True(coal > copper && copper > 0);
			// At this shallow depth only coal and copper are dug. The loop relies on the MineralId
			// values from Silver to Unobtainium being contiguous.
			for (int i = (int)MineralId.Silver; i <= (int)MineralId.Unobtainium; i++) Assert.Equal(0UL, cargo.getMineralAmount((MineralId)i));
			Assert.Equal(coal + copper, cargo.getCurCapacity());
			// The view reads the hold in Update; the miners may load more later in the same frame.
			Assert.InRange(ulong.Parse(play.Text("UI Root/Camera/mineralView/grid/frame_mineral(Clone)[1]/number")), coal - 5, coal);
			// The percent is capacity / 10 with one decimal, which fits a maximum of 1000: for
			// example, 250 units show as "25.0%".
			Assert.Equal((cargo.getCurCapacity() / 10f).ToString("N1") + "%", play.Text("UI Root/Camera/label_percent"));
			Assert.Empty(Engine.Errors);
		}
	}

	/// <summary>
	/// Deep down every unit that the miners load is a listed mineral, so the hold's capacity is the
	/// sum of the minerals that the panels show.
	/// </summary>
	[Fact]
	public void DeepMinersLoadOnlyListedMinerals()
	{
		using (Play play = Play.Game(2000, 1e30f, delegate
		{
			PlayerPrefs.SetInt("minerNum_shop", 7);
			PlayerPrefs.SetInt("minerNum_Manager", 7);
			PlayerPrefs.SetInt("curCargoId_cargo", (int)CargoId.ObsidianCargo);
		}))
		{
			play.Wait(30);
			ulong sum = 0;
			for (int i = (int)MineralId.Coal; i <= (int)MineralId.Unobtainium; i++)
				if (i != (int)MineralId.Viberanum) sum += Play.Amount((MineralId)i);
			Assert.True(Play.Amount(MineralId.Ainsitanium1) > 0);
			Assert.Equal(sum, Cargo.getInstance().getCurCapacity());
		}
	}

	[Fact]
	public void FullHoldStopsTheMinersAndFlashesUntilSellingUnloadsIt()
	{
		// Starting with 990 coal leaves 10 units of room, which the crew fills within the 3 s
		// waited.
		using (Play play = Crew(delegate { Play.Mineral(MineralId.Coal, 990); }))
		{
			Cargo cargo = Cargo.getInstance();
			TweenColor flash = GameObject.Find("flash").GetComponent<TweenColor>();
			Animator miner = GameObject.Find("minerBody_BasicMiner(Clone)").GetComponent<Animator>();
			play.Wait(3);
			Assert.Equal(1000UL, cargo.getCurCapacity());
			Assert.Equal("100.0%", play.Text("UI Root/Camera/label_percent"));
			// A full hold turns the flash on and the miners' Animator off, and two more seconds
			// add nothing.
			Assert.True(flash.enabled);
			Assert.False(miner.enabled);
			play.Wait(2);
			Assert.Equal(1000UL, cargo.getCurCapacity());

			play.Tap("UI Root/Camera/btn_cargo");
			play.Wait(0.1f);
			// Selling the first row unloads the hold and turns the flash off at once. Within 2 s
			// the miners move again and load more.
			play.Tap("UI Root/Camera/panel_cargo/Panel_MineralSell/grid/frame_sell(Clone)[1]/btn_sell");
			Assert.False(flash.enabled);
			ulong left = cargo.getCurCapacity();
			play.Wait(2);
			Assert.True(miner.enabled);
			Assert.True(cargo.getCurCapacity() > left);
			Assert.Empty(Engine.Errors);
		}
	}

	/// <summary>
	/// A sale within the 0.2 s that the miners take to stop sets them moving again for good.
	/// </summary>
	[Fact]
	public void SellingRightAfterTheHoldFillsKeepsTheMinersMoving()
	{
		using (Play play = Crew(delegate { Play.Mineral(MineralId.Coal, 990); }))
		{
			Animator miner = GameObject.Find("minerBody_BasicMiner(Clone)").GetComponent<Animator>();
			while (Cargo.getInstance().getCurCapacity() < 1000) play.Wait(1 / 60f);
			play.Tap("UI Root/Camera/btn_cargo");
			play.Tap("UI Root/Camera/panel_cargo/Panel_MineralSell/grid/frame_sell(Clone)[1]/btn_sell");
			play.Wait(1);
			Assert.True(miner.enabled);
			Assert.Equal(1f, miner.speed);
		}
	}

	[Fact]
	public void CargoClipsLoadsAtTheMaximumAndKeepsVibraniumOutsideTheCapacity()
	{
		using (Play play = Crew())
		{
			Cargo cargo = Cargo.getInstance();
			int full = 0, unloaded = 0;
			cargo.addFullOfCapacityListner(delegate { full++; });
			cargo.addUnloadOfCapacityListner(delegate { unloaded++; });
			ulong room = cargo.getMaxCapacity() - cargo.getCurCapacity();
			// A load larger than the room returns false but still fills the room: with room R,
			// loading R + 15 stores R. The full listener fires once.
			Assert.False(cargo.loadMineral(MineralId.Gold, room + 15));
			Assert.Equal(room, cargo.getMineralAmount(MineralId.Gold));
			Assert.Equal(cargo.getMaxCapacity(), cargo.getCurCapacity());
			Assert.Equal(1, full);
			// A load into a hold that is already full fails, changes nothing, and does not fire
			// the full listener again, so full stays at 1.
			Assert.False(cargo.loadMineral(MineralId.Gold));
			Assert.Equal(room, cargo.getMineralAmount(MineralId.Gold));

			// Vibranium loads even into a full hold and unloads in full. Unloading more gold than
			// is held returns 0, changes nothing and fires no unload listener.
			Assert.True(cargo.loadMineral(MineralId.Viberanum, 500));
			Assert.Equal(500UL, cargo.unloadMineral(MineralId.Viberanum, 500));
			Assert.Equal(0UL, cargo.unloadMineral(MineralId.Gold, room + 1));
			Assert.Equal(cargo.getMaxCapacity(), cargo.getCurCapacity());
			Assert.Equal(0, unloaded);

			Assert.Equal(2UL, cargo.unloadMineral(MineralId.Gold, 2));
			cargo.unloadMineral(MineralId.Gold, 1);
			// Two unloads fire the unload listener only once, and capacity falls by 2 + 1 = 3.
			Assert.Equal(1, unloaded);
			Assert.Equal(cargo.getMaxCapacity() - 3, cargo.getCurCapacity());
			Assert.True(cargo.loadMineral(MineralId.Gold) && cargo.loadMineral(MineralId.Gold));
			Assert.Equal(1, full);
			// Refilling the 3 units exactly does not fire the full listener. The next load that
			// does not fit fires it, bringing the count to 2.
			Assert.False(cargo.loadMineral(MineralId.Gold));
			Assert.Equal(2, full);
			Assert.Equal(cargo.getMaxCapacity(), cargo.getCurCapacity());
		}
	}
}

public class ChestTests
{
	/// <summary>
	/// Lets the game run until an object of that name shows up in the shaft.
	/// </summary>
	static GameObject WaitFor(Play play, string name)
	{
		// Waits at most 120 × 0.5 s, that is 60 s.
		for (int i = 0; i < 120 && GameObject.Find(name) == null; i++) play.Wait(0.5f);
		Assert.NotNull(GameObject.Find(name));
		return GameObject.Find(name);
	}

	/// <summary>
	/// Taps the chest and then the popup twice; returns the reward the popup showed.
	/// </summary>
	static string Open(Play play, string chest)
	{
		play.Tap(chest);
		Assert.True(play.CanTap("Main Camera/ChestGui"));
		play.Tap("Main Camera/ChestGui");
		string shown = play.Text("Main Camera/ChestGui/label_reward");
		play.Tap("Main Camera/ChestGui");
		Assert.False(play.CanTap("Main Camera/ChestGui"));
		return shown;
	}

	[Fact]
	public void TappedChestsOpenThePopupWhoseSecondTapPaysMoneyOrGoldVibranium()
	{
		using (Play play = Play.Game(300))
		{
			Assert.True(WaitFor(play, "chest(Clone)").GetComponent<Chest>().depth >= 25);
			ulong money = Play.Money;
			string shown = Open(play, "chest(Clone)");
			// The popup shows the sum with a trailing $, and exactly that sum is added to the
			// money.
			Assert.Equal(money + ulong.Parse(shown.TrimEnd('$')), Play.Money);
			Assert.True(Play.Money > money);

			WaitFor(play, "goldChest(Clone)");
			money = Play.Money;
			shown = Open(play, "goldChest(Clone)");
			// A gold chest pays vibranium, in the amount the popup showed, and leaves the money as
			// it was.
			Assert.Equal(ulong.Parse(shown), Cargo.getInstance().getMineralAmount(MineralId.Viberanum));
			Assert.True(ulong.Parse(shown) > 0);
			Assert.Equal(money, Play.Money);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void MoneyCollectorPicksUpChestsWithoutAnyTap()
	{
		// Level 10 of ufoshop_stufflevel4 sets up a money collector that empties the chest at that
		// depth within 30 s. It pays money and never opens the popup.
		using (Play play = Play.Game(60, delegate { PlayerPrefs.SetFloat("ufoshop_stufflevel4", 10); }))
		{
			int depth = WaitFor(play, "chest(Clone)").GetComponent<Chest>().depth;
			ulong money = Play.Money;
			for (int i = 0; i < 60 && ChestManager.getInstance().getChestInDepth(depth) != null; i++) play.Wait(0.5f);
			Assert.Null(ChestManager.getInstance().getChestInDepth(depth));
			Assert.True(Play.Money > money);
			Assert.False(play.CanTap("Main Camera/ChestGui"));
			Assert.Empty(Engine.Errors);
		}
	}
}
