/*
 * Drives the UFO vibranium pack screen with quest 7 set. Two packs are tapped while the store
 * reports them unpaid, then Store.answersPaid is set and a third pack is tapped. Only the paid tap
 * may credit vibranium, both in cargo and in the saved prefs string.
 */
using ENUM;
using UnityEngine;
using Xunit;

public class StoreTests
{
	[Fact]
	public void VibraniumPackCreditsOnlyWhatTheStorePaid()
	{
		using (Play play = Play.Game(30, 60000, delegate { PlayerPrefs.SetInt("quest7", 1); }))
		{
			const string packs = "UI Root/Camera/panel_ufo/panel_vibe/";
			play.Tap("UFO_Sky");
			play.Tap("UI Root/Camera/panel_ufo/btns/btn_vibe");
			Assert.Contains("[store] vive1: not paid", play.Tap(packs + "btn_vive1"));
			Assert.Contains("[store] vive3: not paid", play.Tap(packs + "btn_vive3"));
			// Zero here shows that neither unpaid tap credited anything.
			Assert.Equal(0UL, Cargo.getInstance().getMineralAmount(MineralId.Viberanum));

			Store.answersPaid = true;
			Assert.Contains("[store] vive2: paid", play.Tap(packs + "btn_vive2"));
			Assert.Equal(5000UL, Cargo.getInstance().getMineralAmount(MineralId.Viberanum));
			Assert.Equal("5000", PlayerPrefs.GetString("mineral_cargo" + MineralId.Viberanum));
			Assert.Empty(Engine.Errors);
		}
	}
}
