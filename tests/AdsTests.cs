/*
 * Checks the ad rewards by driving the game through Play. Each gift box pays its sum once, after
 * its ad, and then stays shut for a while. A new layer opens the ads panel. The ads box only shows
 * its message once enough time has passed. The control tower counts down to the next ad, and a
 * saved game past 40 km shows the ads box at once. Most tests end by requiring that Engine.Errors
 * stayed empty.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class AdsTests
{
	const string Gift = "UI Root/Camera/panel_reward/", Gift2 = "UI Root/Camera/panel_reward2/";

	[Fact]
	public void GiftBoxesPayAnAdOnceUntilTheirTimeOrNextDepthComes()
	{
		using (Play play = Play.Game(40, 60))
		{
			ulong money = Cargo.getInstance().getCurmoney();
			play.Tap("UI Root/Camera/giftBox");
			Assert.Equal("3000000", play.Text(Gift + "label_reward"));
			Assert.Contains("[ad]", play.Tap(Gift + "btn_show"));
			// The ad's sum is added to the money held before the tap, so the balance grows by
			// exactly 3000000.
			Assert.Equal(money + 3000000, Cargo.getInstance().getCurmoney());
			// LastAdsTime is stored as yyyyMMddHHmmss text, and it must fall within the last
			// minute.
			DateTime last = DateTime.ParseExact(PlayerPrefs.GetString("LastAdsTime"), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
			Assert.InRange((DateTime.Now - last).TotalSeconds, 0, 60);
			play.Tap("UI Root/Camera/giftBox");
			// Once the first box has paid, tapping it opens no reward panel, so its label can no
			// longer be found.
			Assert.Null(play.Text(Gift + "label_reward"));

			play.Tap("UI Root/Camera/giftBox2/box");
			Assert.Equal("9000000", play.Text(Gift2 + "label_reward"));
			Assert.Contains("[ad]", play.Tap(Gift2 + "btn_show"));
			// The second box pays 9000000, so the total gain over the starting money is 3000000 +
			// 9000000 = 12000000.
			Assert.Equal(money + 12000000, Cargo.getInstance().getCurmoney());
			Assert.Equal(40, PlayerPrefs.GetInt("LastAdsDepth"));
			// The second box records the depth of its ad (40) and stays shut until the dig reaches
			// the next depth.
			Assert.False(play.CanTap("UI Root/Camera/giftBox2/box"));

			play.Until(() => Steps.Depth() == 41, 10);
			Assert.True(play.CanTap("UI Root/Camera/giftBox2/box"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void NewLayerOpensAdsPanelAdsBoxAndQuestAdsCountDown()
	{
		using (Play play = Play.Game(39, 10))
		{
			Assert.False(play.CanTap("UI Root/Camera/adsBox"));
			play.Until(() => Steps.Depth() == 40, 5);
			Assert.Equal("3000000", play.Text("UI Root/Camera/panel_ads/label_rewordMoney"));
			play.Tap("UI Root/Camera/panel_ads/btn_close");
			Assert.Null(play.Text("UI Root/Camera/panel_ads/label_msg"));

			// Right after the panel is closed, the ads box opens no message. After Wait(200) it
			// does. After that message is closed, it is shut again.
			play.Tap("UI Root/Camera/adsBox");
			Assert.Null(play.Text("UI Root/Camera/panel_ads/label_msg"));
			play.Wait(200);
			play.Tap("UI Root/Camera/adsBox");
			Assert.NotNull(play.Text("UI Root/Camera/panel_ads/label_msg"));
			play.Tap("UI Root/Camera/panel_ads/btn_close");
			play.Tap("UI Root/Camera/adsBox");
			Assert.Null(play.Text("UI Root/Camera/panel_ads/label_msg"));

			const string tab = "UI Root/Camera/panel_controlltower/panel_ADS/";
			play.Tap("ControllTower");
			play.Tap("UI Root/Camera/panel_controlltower/btn_ads");
			play.Wait(0.1f);
			// The countdown label shows the minutes and seconds left before the next ad, and the
			// ad button cannot be tapped meanwhile.
			Assert.Matches("^1분 [0-9]+초 후에 광고 시청이 가능합니다$", play.Text(tab + "label_remainTime"));
			Assert.False(play.CanTap(tab + "btn_ads"));
			play.Wait(100);
			Assert.Equal("지금 광고를 시청이 가능합니다.", play.Text(tab + "label_remainTime"));
			Assert.Equal("1080000", play.Text(tab + "label_money"));
			play.Tap(tab + "btn_ads");
			play.Wait(0.1f);
			// Watching an ad restarts the countdown at 4 min 59 s, that is five minutes less the
			// 0.1 s just waited.
			Assert.Equal("4분 59초 후에 광고 시청이 가능합니다", play.Text(tab + "label_remainTime"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void SavedGamePast40KmShowsTheAdsBox()
	{
		using (Play play = Play.Game(45, 1e8f))
		{
			Assert.True(play.CanTap("UI Root/Camera/adsBox"));
		}
	}
}
