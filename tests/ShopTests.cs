/*
 * Checks the shops through panel taps and direct calls. These cover selling minerals with and
 * without the trade licence and the confirm panel, unlocking, crafting and equipping holds and
 * drill parts, and hiring and upgrading miners with money or vibranium. Most tests start from
 * Steps.Shallow on a save with 1,000,000 money. They check money, mineral amounts and the sound
 * lines echoed in command output.
 */
using ENUM;
using UnityEngine;
using Xunit;

public class SellTests
{
	[Fact]
	public void MineralSafeSellsThroughTheConfirmPanelAtTheTradeLicencePrice()
	{
		using (Play play = Steps.Shallow(delegate
		{
			// Writes the key pattern that Steps.Level uses, for UFO stuff number 6 at level 1. The
			// cargo panel then shows the trade licence as x2.
			PlayerPrefs.SetFloat("ufoshop_stufflevel6", 1);
			Play.Mineral(MineralId.Gold, 50);
		}))
		{
			play.Tap("UI Root/Camera/btn_adjust");
			play.Tap("UI Root/Camera/panel_adjust/btn_mineralSafe");
			Assert.Equal("켜짐", play.Text("UI Root/Camera/panel_adjust/check_mineralSafe"));
			play.Tap("UI Root/Camera/panel_adjust/btn_close");
			play.Tap("UI Root/Camera/btn_cargo");
			play.Wait(0.1f);
			Assert.Equal("x2", play.Text("UI Root/Camera/panel_cargo/label_tradelicense"));
			play.Tap("UI Root/Camera/panel_cargo/Panel_MineralSell/grid/frame_sell(Clone)[4]/btn_sell");
			Assert.Equal("50", play.Text("UI Root/Camera/panel_confirm/label_number"));
			Assert.Equal(1000000UL, Play.Money);

			Assert.Contains("[sound] money", play.Tap("UI Root/Camera/panel_confirm/btn_sell"));
			// With x2, 50 gold sells at 2 × 16 = 32 each, so 50 × 32 = 1,600 is added to
			// 1,000,000.
			Assert.Equal("1,001,600", play.Text("UI Root/Camera/label_money"));
			Assert.Equal(0UL, Cargo.getInstance().getMineralAmount(MineralId.Gold));
			// The confirm panel closes after the sale.
			Assert.False(play.CanTap("UI Root/Camera/panel_confirm/btn_sell"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void SaleWithoutALicencePaysTheBarePriceAndAnEmptyStockFails()
	{
		using (Play play = Steps.Shallow(delegate
		{
			Play.Mineral(MineralId.Gold, 50);
		}))
		{
			ShopOfCargo shop = ShopOfCargo.getInstance();
			// There is no silver in stock, so the sale plays the fail sound and pays nothing. An
			// empty command returns the sound lines left by a direct call.
			shop.sellMineral(MineralId.Silver, Cargo.getInstance());
			Assert.Contains("[sound] fail", play.Do(""));
			Assert.Equal(1000000UL, Play.Money);
			shop.sellMineral(MineralId.Gold, Cargo.getInstance());
			Assert.Contains("[sound] money", play.Do(""));
			// Without a licence each gold pays 16, so 50 × 16 = 800.
			Assert.Equal(1000000UL + 50 * 16, Play.Money);
		}
	}
}

public class CargoShopTests
{
	const string Cards = "UI Root/Camera/panel_cargo/Panel_CargoCraft/grid/frame_cargo(Clone)";

	[Fact]
	public void HoldsAreUnlockedCraftedAndEquippedFromTheirCards()
	{
		using (Play play = Steps.Shallow(delegate
		{
			// With value 2 the third card shows its use panel, so it can be equipped without
			// crafting.
			PlayerPrefs.SetInt("cargoPurchase_shop3", 2);
			Play.Mineral(MineralId.Gold, 4);
			Play.Mineral(MineralId.Silver, 4);
		}))
		{
			play.Tap("UI Root/Camera/btn_cargo");
			play.Tap("UI Root/Camera/panel_cargo/btn_craft");
			play.Wait(0.1f);
			// The second card cannot be crafted until it is unlocked.
			Assert.False(play.CanTap(Cards + "[2]/panel_unlock/btn_craft"));
			Assert.Contains("[sound] money", play.Tap(Cards + "[2]/panel_lock/btn_unlock"));
			// The unlock costs 1,600, so 1,000,000 falls to 998,400.
			Assert.Equal(998400UL, Play.Money);

			Assert.Contains("[sound] craft", play.Tap(Cards + "[2]/panel_unlock/btn_craft"));
			Assert.Equal("사용중", play.Text(Cards + "[2]/panel_use/label_use"));
			Assert.Equal("5000", play.Text("UI Root/Camera/panel_cargo/curCargo/label_maxCapacity"));
			// Crafting used up the 4 saved gold and made the new hold current, with a capacity of
			// 5000.
			Assert.Equal(0UL, Cargo.getInstance().getMineralAmount(MineralId.Gold));

			play.Tap(Cards + "[3]/panel_use/btn_equip");
			Assert.Equal("은 화물칸", play.Text("UI Root/Camera/panel_cargo/curCargo/label_name"));
			// Equipping the third card switches to the silver hold with a capacity of 30,000.
			Assert.Equal(30000UL, Cargo.getInstance().getMaxCapacity());
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void UnlockNeedsTheMoneyAndCraftNeedsTheUnlockAndEveryMineral()
	{
		using (Play play = Steps.Shallow(delegate
		{
			// 1599 is one short of the 1,600 unlock cost seen above.
			PlayerPrefs.SetString("money_cargo", "1599");
			// With value 1 the silver hold loads as unlocked but not crafted.
			PlayerPrefs.SetInt("cargoPurchase_shop3", 1);
			Play.Mineral(MineralId.Gold, 40);
			Play.Mineral(MineralId.Platinum, 1);
		}))
		{
			ShopOfCargo shop = ShopOfCargo.getInstance();
			Cargo cargo = Cargo.getInstance();
			Assert.False(shop.unLock(CargoId.CopperCargo, cargo));
			Assert.Equal(1599UL, Play.Money);
			Assert.Equal(StateOfPurchase.Lock, shop.getCargoPurchaseState(CargoId.CopperCargo));
			// The copper hold cannot be crafted while locked. The unlocked silver hold fails with
			// the minerals given, and gold stays at 40, so a failed craft takes nothing.
			Assert.False(shop.craft(CargoId.CopperCargo, cargo));
			Assert.False(shop.craft(CargoId.SilverCargo, cargo));
			Assert.Equal(40UL, cargo.getMineralAmount(MineralId.Gold));
			Assert.Equal(StateOfPurchase.Unlock, shop.getCargoPurchaseState(CargoId.SilverCargo));
			// Crafting the basic hold fails, and it stays the current hold.
			Assert.False(shop.craft(CargoId.BasicCargo, cargo));
			Assert.Equal(CargoId.BasicCargo, cargo.curId());
			Assert.DoesNotContain("[sound] money", play.Do(""));

			// One more brings money to exactly 1,600, and the unlock leaves 0.
			cargo.moneyIncrease(1);
			Assert.True(shop.unLock(CargoId.CopperCargo, cargo));
			Assert.Equal(0UL, Play.Money);
		}
	}
}

public class DrillShopTests
{
	const string Panel = "UI Root/Camera/panel_drill/";

	/// <summary>
	/// Switches to the tab, waits 0.1 s for its grid, then unlocks and crafts the card. Each step
	/// must echo its sound, or the assertion fails.
	/// </summary>
	static void UnlockAndCraft(Play play, string tab, string card)
	{
		play.Tap(Panel + "btn_tab" + tab);
		play.Wait(0.1f);
		Assert.Contains("[sound] money", play.Tap(Panel + "Panel_Craft" + tab + "/grid/" + card + "/panel_lock/btn_unlock"));
		Assert.Contains("[sound] craft", play.Tap(Panel + "Panel_Craft" + tab + "/grid/" + card + "/panel_unlock/btn_craft"));
	}

	[Fact]
	public void DrillsEnginesAndFansAreCraftedAndEquippedAndTheProfilesFollow()
	{
		// Uses the overload without hp, so the layer keeps the saved 1e30 hp. The saved copper and
		// coal are there to pay for the three crafts.
		using (Play play = Play.Game(30, delegate
		{
			Play.Mineral(MineralId.Copper, 150);
			Play.Mineral(MineralId.Coal, 300);
		}))
		{
			play.Tap("UI Root/Camera/btn_drill");
			Assert.Equal("20", play.Text(Panel + "label_totalPower"));
			UnlockAndCraft(play, "Drill", "frame_drill(Clone)[2]");
			Assert.Equal("구리 드릴", play.Text(Panel + "curDrill/label_name"));
			// Total power goes from 20 to 60 with the copper drill, then to 100 once the copper
			// engine and fan are added.
			Assert.Equal("60", play.Text(Panel + "label_totalPower"));
			UnlockAndCraft(play, "Engine", "frame_engine(Clone)[2]");
			UnlockAndCraft(play, "Fan", "frame_fan(Clone)[2]");
			Assert.Equal("구리 엔진", play.Text(Panel + "curEngine/label_name"));
			Assert.Equal("구리 팬", play.Text(Panel + "curFan/label_name"));
			Assert.Equal("100", play.Text(Panel + "label_totalPower"));
			// Three unlocks at 500 each take 1,500 from 1,000,000.
			Assert.Equal(1000000UL - 3 * 500, Play.Money);

			play.Tap(Panel + "btn_tabDrill");
			play.Tap(Panel + "Panel_CraftDrill/grid/frame_drill(Clone)[1]/panel_use/btn_equip");
			Assert.Equal("기본 드릴", play.Text(Panel + "curDrill/label_name"));
			// Putting the basic drill back gives 60 and not 20, because the copper engine and fan
			// still count. The label and Drill.getCurPower agree.
			Assert.Equal("60", play.Text(Panel + "label_totalPower"));
			Assert.Equal(60UL, Drill.getInstance().getCurPower());
			Assert.Empty(Engine.Errors);
		}
	}
}

public class MinerShopTests
{
	const string Panel = "UI Root/Camera/panel_miner/";
	const string Cards = Panel + "hireMiner/grid/frame_miner(Clone)";

	[Fact]
	public void MinersAreHiredToSevenUpgradedWithMoneyOrVibraniumAndChanged()
	{
		using (Play play = Steps.Shallow(delegate
		{
			PlayerPrefs.SetString("money_cargo", "30000000");
			Play.Mineral(MineralId.Viberanum, 50000000);
		}))
		{
			play.Tap("UI Root/Camera/btn_miner");
			play.Wait(0.1f);
			// With one miner hired, the seventh miner object is not tappable; after six hires it
			// is.
			Assert.DoesNotContain("0/miner(Clone)[7] [tap]", play.Look());
			for (int i = 0; i < 6; i++) Assert.Contains("[sound] money", play.Tap(Panel + "curMiner/btn_hire"));
			Assert.Equal("7명", play.Text(Panel + "curMiner/label_employee"));
			// At seven miners the hire cost reads MAX.
			Assert.Equal("MAX", play.Text(Panel + "curMiner/label_hireCost"));
			Assert.Contains("0/miner(Clone)[7] [tap]", play.Look());

			Assert.Contains("[sound] money", play.Tap(Cards + "[2]/panel_unlock/btn_upgrade"));
			Assert.Equal("ESP 광부", play.Text(Panel + "curMiner/label_name"));
			// After six hires and the ESP upgrade, money has gone from 30,000,000 to 7,424,800, a
			// total of 22,575,200.
			Assert.Equal(7424800UL, Play.Money);
			Assert.Contains("[sound] craft", play.Tap(Cards + "[3]/panel_unlock/btn_upgradeVibra"));
			Assert.Equal("태솔로닉스 1급", play.Text(Panel + "curMiner/label_name"));
			// The vibranium upgrade on the third card used up all 50,000,000 vibranium.
			Assert.Equal(0UL, Cargo.getInstance().getMineralAmount(MineralId.Viberanum));

			// btn_use on the second card makes the ESP miner current again.
			play.Tap(Cards + "[2]/btn_use");
			Assert.Equal("ESP 광부", play.Text(Panel + "curMiner/label_name"));
			Assert.Equal(MinerId.ESPminer, MinerManagement.getInstance().getCurMinerId());
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void HiringStopsAtSevenAndUpgradesPayTheNextMinersCostInMoneyOrVibranium()
	{
		using (Play play = Steps.Shallow(delegate
		{
			// Six miners are saved under both the shop key and the manager key, so the two agree.
			PlayerPrefs.SetInt("minerNum_shop", 6);
			PlayerPrefs.SetInt("minerNum_Manager", 6);
			PlayerPrefs.SetString("money_cargo", "9999999");
			Play.Mineral(MineralId.Viberanum, 9999999);
		}))
		{
			ShopOfMiner shop = ShopOfMiner.getInstance();
			MinerManagement miners = MinerManagement.getInstance();
			Cargo cargo = Cargo.getInstance();
			// At 9,999,999 money and vibranium the hire and both upgrades fail, and changeMiner to
			// ESP is ignored. Miner, count, money and vibranium all stay as they were.
			Assert.False(shop.Hire(cargo, miners));
			Assert.False(shop.UpgradeMiner(cargo, miners));
			Assert.False(shop.UpgradeMiner_AS_Vibera(cargo, miners));
			shop.changeMiner(MinerId.ESPminer);
			Assert.Equal(MinerId.BasicMiner, miners.getCurMinerId());
			Assert.Equal(6, miners.getMinernumber());
			Assert.Equal(9999999UL, Play.Money);
			Assert.Equal(9999999UL, cargo.getMineralAmount(MineralId.Viberanum));

			// 9,999,999 + 10,000,001 = 20,000,000, which the seventh hire and the upgrade spend
			// exactly, leaving 0.
			cargo.moneyIncrease(10000001);
			Assert.True(shop.Hire(cargo, miners));
			// The eighth hire fails because hiring stops at seven.
			Assert.False(shop.Hire(cargo, miners));
			Assert.Equal(7, shop.getHiredMinerNumber());
			Assert.True(shop.UpgradeMiner(cargo, miners));
			Assert.Equal(0UL, Play.Money);
			Assert.Equal(MinerId.ESPminer, miners.getCurMinerId());

			// 9,999,999 + 40,000,001 = 50,000,000 vibranium, all of it spent on the upgrade to
			// TaesolronixClass1.
			cargo.loadMineral(MineralId.Viberanum, 40000001);
			Assert.True(shop.UpgradeMiner_AS_Vibera(cargo, miners));
			Assert.Equal(0UL, cargo.getMineralAmount(MineralId.Viberanum));
			Assert.Equal(MinerId.TaesolronixClass1, shop.getCurMiner());
			Assert.Equal(MinerId.TaesolronixClass1, miners.getCurMinerId());
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void TheHighestMinerIsNotUpgradedFurther()
	{
		using (Play play = Steps.Shallow(delegate
		{
			PlayerPrefs.SetInt("minerNum_shop", 7);
			PlayerPrefs.SetInt("minerNum_Manager", 7);
			// TaesolronixClass3 is saved under every shop and manager key, so both agree on the
			// current miner.
			PlayerPrefs.SetInt("curMinerId_shop", (int)MinerId.TaesolronixClass3);
			PlayerPrefs.SetInt("currentMiner_shop", (int)MinerId.TaesolronixClass3);
			PlayerPrefs.SetInt("minerId_Manager", (int)MinerId.TaesolronixClass3);
			PlayerPrefs.SetString("money_cargo", "9999999");
			Play.Mineral(MineralId.Viberanum, 9999999);
		}))
		{
			ShopOfMiner shop = ShopOfMiner.getInstance();
			Cargo cargo = Cargo.getInstance();
			Assert.False(shop.UpgradeMiner(cargo, MinerManagement.getInstance()));
			Assert.False(shop.UpgradeMiner_AS_Vibera(cargo, MinerManagement.getInstance()));
			Assert.Equal(MinerId.TaesolronixClass3, shop.getCurMiner());
			// Neither refused upgrade spent money or vibranium.
			Assert.Equal(9999999UL, Play.Money);
			Assert.Equal(9999999UL, cargo.getMineralAmount(MineralId.Viberanum));
			Assert.Empty(Engine.Errors);
		}
	}
}
