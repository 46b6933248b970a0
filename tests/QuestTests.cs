/*
 * Checks the control tower quests through the tower panel and through ControllCenter directly. A
 * quest turns complete once its condition is met, pays its reward once and then counts as
 * rewarded. The second, third and fourth tabs stay locked until a given depth. Saved play time
 * carries into the next run, and quest states are saved as numbers. State is a short name for
 * ControllCenter.StateofQuest.
 */
using UnityEngine;
using Xunit;
using State = ControllCenter.StateofQuest;

public class QuestTests
{
	const string Tower = Steps.Gui + "panel_controlltower/", Tab1 = Tower + "panel_qq1/";

	[Fact]
	public void ControlTowerQuestsCompleteAsTheirConditionsAreMetAndPayOnce()
	{
		// The game starts at depth 29, which already meets the 20 km goal of quest 3, and 6
		// seconds of digging later brings the depth to 30 km.
		using (Play play = Play.Game(29, 100))
		{
			play.Tap("ControllTower");
			Assert.Equal("3. 20Km를 파세요.", play.Text(Tab1 + "quest3/label_title"));
			Assert.Equal("20,000", play.Text(Tab1 + "quest3/label_reward"));
			Assert.True(play.CanTap(Tab1 + "quest3/btn_reward"));
			// "[off]" marks a listed button that cannot be tapped yet.
			Assert.Contains(Tab1 + "quest4/btn_reward [off]", play.Look());
			ulong money = Cargo.getInstance().getCurmoney();
			play.Tap(Tab1 + "quest3/btn_reward");
			// The reward adds the 20,000 shown on the label.
			Assert.Equal(money + 20000, Cargo.getInstance().getCurmoney());
			Assert.Equal("완료", play.Text(Tab1 + "quest3/complete"));
			Assert.DoesNotContain(Tab1 + "quest3/btn_reward", play.Look());

			play.Tap(Tower + "btn_qq2");
			Assert.Equal("500km를 지나면 열립니다.", play.Text(Tower + "q2_lock"));
			// Below 500 km the second tab shows only its lock label and no quest panel.
			Assert.DoesNotContain("panel_qq2", play.Look());

			play.Wait(6);
			Assert.Equal("30 Km", play.Text(Steps.Gui + "label_depth"));
			play.Tap("ControllTower");
			play.Tap(Tower + "btn_qq1");
			Assert.True(play.CanTap(Tab1 + "quest4/btn_reward"));
			Assert.Equal("완료", play.Text(Tab1 + "quest3/complete"));
			// After the tower is reopened, money is still only 20,000 higher, so quest 3 paid
			// once.
			Assert.Equal(money + 20000, Cargo.getInstance().getCurmoney());
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void TowerTabsOpenFrom500And3000And6000Km()
	{
		// At 3000 km tabs two and three are open and tab four stays locked until 6000 km. The
		// first 2 s let quest 32 complete.
		using (Play play = Play.Game(3000, 1e9f))
		{
			play.Wait(2);
			play.Tap("ControllTower");
			play.Tap(Tower + "btn_qq2");
			Assert.Equal("17. 요정의 마을", play.Text(Tower + "panel_qq2/quest17/label_title"));
			play.Tap(Tower + "btn_qq3");
			string look = play.Look();
			Assert.DoesNotContain(Tower + "q3_lock", look);
			Assert.Contains(Tower + "panel_qq3/quest32/btn_reward [tap]", look);
			Assert.Contains(Tower + "panel_qq3/quest33/btn_reward [off]", look);
			play.Tap(Tower + "btn_qq4");
			look = play.Look();
			Assert.Contains(Tower + "q4_lock \"6000km를 지나면 열립니다.\"", look);
			// Switching to the locked fourth tab hides the third tab's panel and shows no panel of
			// its own.
			Assert.DoesNotContain("panel_qq3", look);
			Assert.DoesNotContain("panel_qq4", look);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void PlayTimeCountsAcrossRunsAndCompletesTheTwoHourQuest()
	{
		// The saved play time of 7199 s is one second short of two hours, so 2 s of play crosses
		// it.
		using (Play play = Play.Game(10, 300, delegate { PlayerPrefs.SetFloat("realTimeSpend_timer", 7199); }))
		{
			ControllCenter center = ControllCenter.getInstance();
			Assert.Equal(State.no, center.getQuestState(2));
			play.Wait(2);
			Assert.Equal(State.complate, center.getQuestState(2));
			Assert.Equal(State.no, center.getQuestState(11));
			Assert.Equal(State.no, center.getQuestState(1));
			FileManager.getInstance().save();
			// 7199 plus about 2 s of waiting is saved as 7201 to 7202, so the counted time goes on
			// from the saved value.
			Assert.InRange(PlayerPrefs.GetFloat("realTimeSpend_timer"), 7201f, 7202f);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void AQuestCompletesOnceAndItsRewardPaysOnce()
	{
		// At depth 22 quest 3 completes within the first 2 s and quest 4 does not.
		using (Play play = Play.Game(22, 5000))
		{
			play.Wait(2);
			ControllCenter center = ControllCenter.getInstance();
			Assert.Equal(State.complate, center.getQuestState(3));
			Assert.Equal(State.no, center.getQuestState(4));
			ulong money = Cargo.getInstance().getCurmoney();
			// Claiming a reward for a quest that is not complete changes neither its state nor the
			// money.
			center.reward(4);
			Assert.Equal(State.no, center.getQuestState(4));
			Assert.Equal(money, Cargo.getInstance().getCurmoney());
			center.reward(3);
			// The second claim pays nothing, so money rises by 20,000 only once.
			center.reward(3);
			Assert.Equal(money + 20000, Cargo.getInstance().getCurmoney());
			play.Wait(2);
			Assert.Equal(State.rewarded, center.getQuestState(3));
			Assert.Equal(money + 20000, Cargo.getInstance().getCurmoney());
			FileManager.getInstance().save();
			// Quest states are saved as numbers: 2 for the rewarded quest 3 and 0 for quest 4,
			// which is not done.
			Assert.Equal(2, PlayerPrefs.GetInt("quest3"));
			Assert.Equal(0, PlayerPrefs.GetInt("quest4"));
			Assert.Empty(Engine.Errors);
		}
	}
}
