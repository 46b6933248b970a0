using System;
using ENUM;
using UnityEngine;
using Xunit;

public class SwordTests
{
	/// <summary>
	/// How many times its plain power the drill hits with in a frame that breaks no layer.
	/// </summary>
	static int Boost(Play play)
	{
		for (int i = 0; i < 30; i++)
		{
			int depth = Steps.Depth();
			double hp = Earth.getInstance().getcurHp();
			play.Wait(1 / 30f);
			if (Steps.Depth() == depth)
				return (int)Math.Round((hp - Earth.getInstance().getcurHp()) * 30 / Drill.getInstance().getCurPower());
		}
		throw new InvalidOperationException("every frame broke a layer");
	}

	/// <summary>
	/// A save that wears the whole sword set (0 light to 4 earth).
	/// </summary>
	static Action Wearing(int set)
	{
		return delegate
		{
			PlayerPrefs.SetInt("curDrillId_drill", (int)DrillId.SwordDrill_1 + set);
			PlayerPrefs.SetInt("curEngineId_drill", (int)EngineId.SwordEngine_1 + set);
			PlayerPrefs.SetInt("curFanId_drill", (int)FanId.SwordFan_1 + set);
		};
	}

	/// <summary>
	/// The set worn from the save digs a layer that lasts about a second; its boost is read at the
	/// start, after that layer, 12 s later and when day turns to night.
	/// </summary>
	[Theory]
	[InlineData(0, 1000, 6e10f, 2, 2, 2, 1)]
	[InlineData(1, 1000, 2e11f, 1, 1, 1, 2)]
	[InlineData(2, 16000, 1e12f, 1, 100, 1, 1)]
	[InlineData(3, 1000, 6e12f, 1, 1, 1, 10)]
	[InlineData(4, 4999, 2.1e13f, 1, 50, 50, 50)]
	public void SwordSetBoostsTheDrillWhenItsTimeComes(int set, int depth, float hp, int atStart, int afterLayer, int later, int atNight)
	{
		using (Play play = Play.Game(depth, hp, Wearing(set)))
		{
			Assert.Equal(atStart, Boost(play));
			play.Until(() => Steps.Depth() > depth, 5);
			Assert.Equal(afterLayer, Boost(play));
			play.Wait(12);
			Assert.Equal(later, Boost(play));
			play.Until(() => !Timer.getInstance().getSun(), 300);
			Assert.Equal(atNight, Boost(play));
			Assert.Empty(Engine.Errors);
		}
	}

	static string Worn()
	{
		Drill drill = Drill.getInstance();
		return drill.getCurDrillId() + " " + drill.getCurEngineId() + " " + drill.getCurFanId();
	}

	/// <summary>
	/// On the card list of one part: set 1 is owned whole, of set 2 only this part, and the copper
	/// part too.
	/// </summary>
	[Theory]
	[InlineData("Drill", 14, "CopperDrill BasicEngine BasicFan")]
	[InlineData("Engine", 13, "BasicDrill CopperEngine BasicFan")]
	[InlineData("Fan", 14, "BasicDrill BasicEngine CopperFan")]
	public void SwordPartGoesOnOnlyAsFullSetAndNormalPartTakesTheSetOff(string part, int sword1, string withCopper)
	{
		string kind = part.ToLower();
		using (Play play = Play.Game(1000, 2e13f, delegate
		{
			foreach (string k in new string[] { "drill", "engine", "fan" })
				PlayerPrefs.SetInt(k + "Purchase_shop" + (k == "engine" ? 13 : 14), 2);
			PlayerPrefs.SetInt(kind + "Purchase_shop" + (sword1 + 1), 2);
			PlayerPrefs.SetInt(kind + "Purchase_shop2", 2);
		}))
		{
			string cards = "UI Root/Camera/panel_drill/Panel_Craft" + part + "/grid/frame_" + kind + "(Clone)";
			play.Tap("UI Root/Camera/btn_drill");
			play.Tap("UI Root/Camera/panel_drill/btn_tab" + part);
			play.Wait(0.1f);

			play.Tap(cards + "[" + (sword1 + 1) + "]/panel_use/btn_equip");
			Assert.NotNull(play.Text("UI Root/Camera/panel_drill/panel_gumWarning/label"));
			Assert.Equal("BasicDrill BasicEngine BasicFan", Worn());
			play.Tap("UI Root/Camera/panel_drill/panel_gumWarning/btn_close");

			Assert.Contains("[sound] craft", play.Tap(cards + "[" + sword1 + "]/panel_use/btn_equip"));
			Assert.Equal("SwordDrill_1 SwordEngine_1 SwordFan_1", Worn());
			play.Tap(cards + "[2]/panel_use/btn_equip");
			Assert.Equal(withCopper, Worn());
			Assert.Null(play.Text("UI Root/Camera/panel_drill/panel_gumWarning/label"));
			Assert.Empty(Engine.Errors);
		}
	}
	/// <summary>
	/// With the oath set worn, the light set goes on through its drill card and digs x2 by day.
	/// </summary>
	[Fact]
	public void SwordSetPutOnOverAnotherSetKeepsItsEffect()
	{
		using (Play play = Play.Game(1000, 6e10f, delegate
		{
			foreach (string k in new string[] { "drill", "engine", "fan" })
				PlayerPrefs.SetInt(k + "Purchase_shop" + (k == "engine" ? 13 : 14), 2);
			PlayerPrefs.SetInt("curDrillId_drill", (int)DrillId.SwordDrill_3);
			PlayerPrefs.SetInt("curEngineId_drill", (int)EngineId.SwordEngine_3);
			PlayerPrefs.SetInt("curFanId_drill", (int)FanId.SwordFan_3);
		}))
		{
			play.Tap("UI Root/Camera/btn_drill");
			play.Wait(0.1f);
			play.Tap("UI Root/Camera/panel_drill/Panel_CraftDrill/grid/frame_drill(Clone)[14]/panel_use/btn_equip");
			Assert.Equal("SwordDrill_1 SwordEngine_1 SwordFan_1", Worn());
			Assert.Equal(2, Boost(play));
			Assert.Empty(Engine.Errors);
		}
	}

	/// <summary>
	/// Hiding the drill during a boost ends it, and the next dig (oath) or day change (time)
	/// brings it back.
	/// </summary>
	[Theory]
	[InlineData(2, 100)]
	[InlineData(3, 10)]
	public void HiddenSwordEndsItsBoostAndBoostsAgainWhenShown(int set, int boost)
	{
		using (Play play = Play.Game(1000, 1e12f, Wearing(set)))
		{
			Action trigger = delegate
			{
				int depth = Steps.Depth();
				bool sun = Timer.getInstance().getSun();
				play.Until(() => set == 2 ? Steps.Depth() > depth : Timer.getInstance().getSun() != sun, 300);
			};
			trigger();
			Assert.Equal(boost, Boost(play));
			GameObject part = ((Component)UnityEngine.Object.FindObjectOfType(set == 2 ? typeof(Sword_swear) : typeof(Sword_time))).gameObject;
			part.SetActive(false);
			part.SetActive(true);
			Assert.Equal(1, Boost(play));
			trigger();
			Assert.Equal(boost, Boost(play));
			Assert.Empty(Engine.Errors);
		}
	}
}
