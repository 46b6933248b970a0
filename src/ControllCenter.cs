/*
 * Runs the quest system: it holds up to 40 quests' text and rewards, tracks each quest's state,
 * detects completion, pays rewards and keeps the scene in step with saved progress. Awake
 * registers save with FileManager, publishes the instance and fills the quest table. Start then
 * loads saved states and removes or reveals scene objects for quests already done. After that, a
 * coroutine checks one quest per frame against other singletons such as depth, drill power, money
 * and miners. Each state moves only forward from no to complate (in the polling loop) to rewarded
 * (in reward), and each change refreshes that quest's row through PanelControllTower.
 */
using UnityEngine;
using System.Collections;

public class ControllCenter : MonoBehaviour {
	private AndroidManager androidmanager;
	private Timer timer;
	private Earth earth;
	private ChestManager chestmanager;
	private Cargo cargo;
	private MinerManagement minermanager;
	private Drill drill;

	//quests
	private string[,] quests = new string[100, 3]; // title , explain , reward

	/// <summary>
	/// The declared order no &lt; complate &lt; rewarded matters: Start tests "&gt;= complate" to
	/// mean either completed or already rewarded.
	/// </summary>
	public enum StateofQuest {no, complate, rewarded};
	/// <summary>
	/// Shares its index with the quests rows. Entries start as no (0), which is also what load
	/// gives for a key that was never saved.
	/// </summary>
	private StateofQuest[] questState = new StateofQuest[100];

	/// <summary>
	/// Scene objects whose destruction elsewhere completes a quest: the polling loop treats a
	/// destroyed reference (Unity null) as done, and Start destroys them for quests already
	/// completed.
	/// </summary>
	public GameObject q9_obj_monster;

	public GameObject q7_obj_ufo;
	public GameObject q7_obj_ufoshop;

	public GameObject q_obj_wsip_town;
	public GameObject q_obj_wsips;

	public GameObject q_obj_wsipfriends;

	public GameObject q_obj_ending;

	/// <summary>
	/// Paired by index with q_obj_dragonbals_ufos: element k belongs to quests 19, 21, 23, 25, 27,
	/// 29 and 37 for k = 0 to 6, and when a ball is gone its matching object is activated.
	/// </summary>
	public GameObject[] q_obj_dragonbals;
	public GameObject[] q_obj_dragonbals_ufos;

	// UI_update
	public PanelControllTower ui;

	/// <summary>
	/// Set in Awake, so getInstance returns null for any caller that runs before this component's
	/// Awake.
	/// </summary>
	static ControllCenter instance;

	// Use this for initialization
	void Start () {
		// Caches the other singletons used by the polling loop; the cached fields are only read
		// after this point, in the coroutine.
		cargo = Cargo.getInstance ();
		androidmanager = AndroidManager.getInstance;
		timer = Timer.getInstance ();
		earth = Earth.getInstance ();
		chestmanager = ChestManager.getInstance ();
		drill = Drill.getInstance ();
		minermanager = MinerManagement.getInstance ();
		// Must come before the checks below, which read loaded states; without it every quest
		// looks incomplete and the scene would not be restored.
		load ();
		// Replays completed quests' effects on a freshly loaded scene. Because these quests are
		// already complate or rewarded, their destroyed objects do not trigger completion again in
		// the polling loop.
		if (questState [9] >= StateofQuest.complate) {
			Destroy(q9_obj_monster);
		}
		if (questState[7] >= StateofQuest.complate) {
			Destroy(q7_obj_ufo);
			q7_obj_ufoshop.SetActive(true);
		}
		if(questState[17] >= StateofQuest.complate) {
			Destroy(q_obj_wsip_town);
			q_obj_wsips.SetActive(true);
		}
		if(questState[19] >= StateofQuest.complate){
			Destroy(q_obj_dragonbals[0]);
			q_obj_dragonbals_ufos[0].SetActive(true);
		}
		if(questState[21] >= StateofQuest.complate){
			Destroy(q_obj_dragonbals[1]);
			q_obj_dragonbals_ufos[1].SetActive(true);
		}
		if(questState[23] >= StateofQuest.complate){
			Destroy(q_obj_dragonbals[2]);
			q_obj_dragonbals_ufos[2].SetActive(true);
		}
		if(questState[25] >= StateofQuest.complate){
			Destroy(q_obj_dragonbals[3]);
			q_obj_dragonbals_ufos[3].SetActive(true);
		}
		if(questState[27] >= StateofQuest.complate){
			Destroy(q_obj_dragonbals[4]);
			q_obj_dragonbals_ufos[4].SetActive(true);
		}
		if(questState[29] >= StateofQuest.complate){
			Destroy(q_obj_dragonbals[5]);
			q_obj_dragonbals_ufos[5].SetActive(true);
		}
		if(questState[37] >= StateofQuest.complate){
			Destroy(q_obj_dragonbals[6]);
			q_obj_dragonbals_ufos[6].SetActive(true);
		}
		if(questState[39] >= StateofQuest.complate) {
			Destroy(q_obj_wsipfriends);
		}
		if(questState[40] >= StateofQuest.complate) {
			Destroy(q_obj_ending);
		}
		// Started by name as a string, so renaming the coroutine method without updating this
		// string stops quest detection.
		StartCoroutine ("polling_ConfirmQuestComplate");
	}
	
	/// <summary>
	/// Writes all 100 slots under keys "quest0" to "quest99" as the enum's integer value.
	/// FileManager calls it through the callback registered in Awake.
	/// </summary>
	public void save() {
		for (int i=0; i < questState.Length; i++) {
			PlayerPrefs.SetInt("quest" + i, (int)questState[i]);
		}
	}
	/// <summary>
	/// On a first run the loop is skipped, so every state stays no. Otherwise each slot is read
	/// back; for example a stored 2 becomes rewarded.
	/// </summary>
	private void load() {
		if (FileManager.isFirst ()) {
			return;
		}
		for (int i=0; i < questState.Length; i++) {
			questState[i] = (StateofQuest)PlayerPrefs.GetInt("quest" + i);
		}
	}
	
	/// <summary>
	/// Saved states are keyed only by quest number, so reordering rows pairs old progress with new
	/// quest text.
	/// </summary>
	private void initQuest () { // when quest design or content is changed, you must reset all save.
		quests [1,0] = "1. 친구에게 추천하기";
		quests [1,1] = "카톡으로 친구에게 땅파기를 추천하세요.";
		quests [1,2] = "15000";

		quests [2,0] = "2. 2시간 플레이";
		quests [2,1] = "";
		quests [2,2] = "100000";
		
		quests [3,0] = "3. 20Km를 파세요.";
		quests [3,1] = "지각을 통과합니다.";
		quests [3,2] = "20000";

		quests [4,0] = "4. 30km를 파세요.";
		quests [4,1] = "지각과 맨틀사이에 모호로비치치 불연속면을 통과합니다.";
		quests [4,2] = "300000";
		
		quests [5,0] = "5. 40km를 파세요.";
		quests [5,1] = "상부 맨틀로 진입합니다.";
		quests [5,2] = "400000";

		quests [6,0] = "6. 보물상자를 찾으세요";
		quests [6,1] = "고대 사람들은 이곳 땅깊숙한곳에 보물을 묻어 놓았습니다.";
		quests [6,2] = "250000";

		quests [7,0] = "7. 미확인 물체를 찾으세요";
		quests [7,1] = "25km쯤 이상한 물체가 있는것 같습니다. 무엇인지 확인해 주세요.";
		quests [7,2] = "150000";

		quests [8,0] = "8. 황금보물상자를 찾으세요";
		quests [8,1] = "고대 사람들은 비브라늄을 신성한 돌로 여겨 황금보물상자에 넣었다고 합니다.";
		quests [8,2] = "1000000";

		quests [9,0] = "9. 이상한 소리";
		quests [9,1] = "오래전 몇몇 광부들이 지하60km쯤에서 이상한 소리를 들었다고 합니다.";
		quests [9,2] = "30000000";

		quests [10,0] = "10. 드릴파워 10,000을 넘기세요";
		quests [10,1] = "";
		quests [10,2] = "10000000";

		quests [11,0] = "11. 24시간 플레이";
		quests [11,1] = "";
		quests [11,2] = "30000000";
		
		quests [12,0] = "12. 광부 7명을 고용하세요";
		quests [12,1] = "";
		quests [12,2] = "50000000";
		
		quests [13,0] = "13. 100,000,000$를 모으세요";
		quests [13,1] = "";
		quests [13,2] = "200000000";
		
		quests [14,0] = "14. 75km를 파세요";
		quests [14,1] = "";
		quests [14,2] = "700000000";
		
		quests [15,0] = "15. 드릴파워 10,000,000을 넘기세요";
		quests [15,1] = "";
		quests [15,2] = "300000000";

		quests [16,0] = "16. 100km를 파세요";
		quests [16,1] = "";
		quests [16,2] = "2000000000";

		quests [17,0] = "17. 요정의 마을";
		quests [17,1] = "지하 깊숙한곳에 요정들이 사는 마을이 있다는 전설이 있습니다. (503km지점)";
		quests [17,2] = "1000000000";

		quests [18,0] = "18. 600km 파세요";
		quests [18,1] = "";
		quests [18,2] = "1000000000";

		quests [19,0] = "19. 외계인 물건1";
		quests [19,1] = "외계인의 물건인 7성구를 찾으세요 (620km지점)";
		quests [19,2] = "2000000000";

		quests [20,0] = "20. 700km 파세요";
		quests [20,1] = "";
		quests [20,2] = "10000000000";

		quests [21,0] = "21. 외계인 물건2";
		quests [21,1] = "외계인의 물건인 6성구를 찾으세요(730km지점)";
		quests [21,2] = "20000000000";

		quests [22,0] = "22. 800km 파세요";
		quests [22,1] = "";
		quests [22,2] = "50000000000";

		quests [23,0] = "23. 외계인 물건3";
		quests [23,1] = "외계인의 물건인 5성구를 찾으세요(850km지점)";
		quests [23,2] = "100000000000";

		quests [24,0] = "24. 900km 파세요";
		quests [24,1] = "";
		quests [24,2] = "150000000000";

		quests [25,0] = "25. 외계인 물건4";
		quests [25,1] = "외계인의 물건인 4성구를 찾으세요(990km지점)";
		quests [25,2] = "170000000000";

		quests [26,0] = "26. 1200km 파세요";
		quests [26,1] = "";
		quests [26,2] = "200000000000";

		quests [27,0] = "27. 외계인 물건5";
		quests [27,1] = "외계인의 물건인 3성구를 찾으세요(1300km지점)";
		quests [27,2] = "230000000000";

		quests [28,0] = "28. 1500km 파세요";
		quests [28,1] = "";
		quests [28,2] = "250000000000";

		quests [29,0] = "29. 외계인 물건6";
		quests [29,1] = "외계인의 물건인 2성구를 찾으세요 (1700km지점)";
		quests [29,2] = "300000000000";

		quests [30,0] = "30. 2000km 파세요";
		quests [30,1] = "";
		quests [30,2] = "400000000000";

		quests [31,0] = "31. 2500km 파세요";
		quests [31,1] = "";
		quests [31,2] = "5000000000000";

		quests [32,0] = "32. 3000km 파세요";
		quests [32,1] = "맨틀을 통과해 외핵으로 진입합니다";
		quests [32,2] = "5000000000000";

		quests [33,0] = "33. 4000km 파세요";
		quests [33,1] = "외핵을 계속 뚫으세요";
		quests [33,2] = "9000000000000";
		
		quests [34,0] = "34. 5000km 파세요";
		quests [34,1] = "외핵을 통과하여 내핵에 진입합니다.";
		quests [34,2] = "12000000000000";
		
		quests [35,0] = "35. 땅의 검을 완성 하세요 ";
		quests [35,1] = "땅의 검은 내핵을 통과 할때 엄청난 파워를 갖습니다.";
		quests [35,2] = "1400000000000";
		
		quests [36,0] = "36. 5500km 파세요";
		quests [36,1] = "";
		quests [36,2] = "1300000000000";

		quests [37,0] = "37. 외계인 물건7";
		quests [37,1] = "외계인 물건인 1성구를 찾으세요 (6000km지점)";
		quests [37,2] = "2000000000000";
	
		quests [38,0] = "38. 지구 중심 통과";
		quests [38,1] = "6000km를 파세요 이때부터 땅을 파는 것이 밑으로 갈수록 쉬워집니다.";
		quests [38,2] = "1200000000000";
		
		quests [39,0] = "39. 위습친구들을 찾으세요  ";
		quests [39,1] = "7000km 위습에게 친구들을 찾아 주어 그들과 함께하게 하세요.";
		quests [39,2] = "1200000000000";
		
		quests [40,0] = "40. 지구를 뚫으세요. ";
		quests [40,1] = "";
		quests [40,2] = "4000000000000";

	}

	/// <summary>
	/// Pays only from complate. The state is set to rewarded before the money is added, so a second
	/// call for the same quest does nothing; calls for quests still at no or already rewarded are
	/// ignored.
	/// </summary>
	public void reward(int questNum) {
		if (questState [questNum] == StateofQuest.complate) {
			questState[questNum] = StateofQuest.rewarded;
			// Parses the reward text of the quest's row, for example "15000" for quest 1 adds
			// 15000.
			Cargo.getInstance().moneyIncrease(ulong.Parse (quests [questNum, 2]));
			ui.acync(questNum);
		}
	}

	/// <summary>
	/// Each check is followed by yield return null, so it tests one quest per frame and a full pass
	/// over quests 1 to 40 takes 40 frames. Every check also requires state no, which makes each
	/// completion happen once and never overwrite a rewarded quest.
	/// </summary>
	private IEnumerator polling_ConfirmQuestComplate() {
		while (true) {
			if(androidmanager.isKaKao() && questState[1] == StateofQuest.no) {
				questState[1] = StateofQuest.complate;
				ui.acync(1);
			}
			yield return null;
			if(timer.getRealTimeSpendHour() >= 2 && questState[2] == StateofQuest.no) {
				questState[2] = StateofQuest.complate;
				ui.acync(2);
			}
			yield return null;
			if(earth.getdepth() >= 20 && questState[3] == StateofQuest.no) {
				questState[3] = StateofQuest.complate;
				ui.acync(3);
			}
			yield return null;
			if(earth.getdepth() >= 30 && questState[4] == StateofQuest.no) {
				questState[4] = StateofQuest.complate;
				ui.acync(4);
			}
			yield return null;
			if(earth.getdepth() >= 40 && questState[5] == StateofQuest.no) {
				questState[5] = StateofQuest.complate;
				ui.acync(5);
			}
			yield return null;
			if(chestmanager.isreward_afterGameStart && questState[6] == StateofQuest.no) {
				questState[6] = StateofQuest.complate;
				ui.acync(6);
			}
			yield return null;
			// A destroyed Unity object compares equal to null, so this becomes true once the
			// referenced object has been destroyed.
			if(q7_obj_ufo == null && questState[7] == StateofQuest.no) {
				questState[7] = StateofQuest.complate;
				ui.acync(7);
			}
			yield return null;
			if(chestmanager.isreward_afterGameStart2 && questState[8] == StateofQuest.no) {
				questState[8] = StateofQuest.complate;
				ui.acync(8);
			}
			yield return null;
			if(q9_obj_monster == null && questState[9] == StateofQuest.no) {
				questState[9] = StateofQuest.complate;
				ui.acync(9);
			}
			yield return null;
			// Power and money thresholds use a strict comparison: a power of exactly 10000 does
			// not complete quest 10, while depth and hours use >=.
			if(drill.getCurPower() > 10000 && questState[10] == StateofQuest.no) {
				questState[10] = StateofQuest.complate;
				ui.acync(10);
			}
			yield return null;
			if(timer.getRealTimeSpendHour() >= 24 && questState[11] == StateofQuest.no) {
				questState[11] = StateofQuest.complate;
				ui.acync(11);
			}
			yield return null;
			// Requires the miner count to equal ShopOfMiner.maxHire exactly, not merely reach it.
			if(minermanager.getMinernumber() == ShopOfMiner.maxHire && questState[12] == StateofQuest.no) {
				questState[12] = StateofQuest.complate;
				ui.acync(12);
			}
			yield return null;
			if(cargo.getCurmoney() > 100000000 && questState[13] == StateofQuest.no) {
				questState[13] = StateofQuest.complate;
				ui.acync(13);
			}
			yield return null;
			if(earth.getdepth() >= 75 && questState[14] == StateofQuest.no) {
				questState[14] = StateofQuest.complate;
				ui.acync(14);
			}
			yield return null;
			if(drill.getCurPower() > 10000000 && questState[15] == StateofQuest.no) {
				questState[15] = StateofQuest.complate;
				ui.acync(15);
			}
			yield return null;
			if(earth.getdepth() >= 100 && questState[16] == StateofQuest.no) {
				questState[16] = StateofQuest.complate;
				ui.acync(16);
			}
			yield return null;
			if(q_obj_wsip_town == null && questState[17] == StateofQuest.no) {
				questState[17] = StateofQuest.complate;
				ui.acync(17);
			}
			yield return null;
			if(earth.getdepth() >= 600 && questState[18] == StateofQuest.no) {
				questState[18] = StateofQuest.complate;
				ui.acync(18);
			}
			yield return null;
			// Activates the paired object here as well as in Start, so it appears both on
			// completion and after a reload.
			if(q_obj_dragonbals[0] == null && questState[19] == StateofQuest.no) {
				questState[19] = StateofQuest.complate;
				q_obj_dragonbals_ufos[0].SetActive(true);
				ui.acync(19);
			}
			yield return null;
			if(earth.getdepth() >= 700 && questState[20] == StateofQuest.no) {
				questState[20] = StateofQuest.complate;
				ui.acync(20);
			}
			yield return null;
			if(q_obj_dragonbals[1] == null && questState[21] == StateofQuest.no) {
				questState[21] = StateofQuest.complate;
				q_obj_dragonbals_ufos[1].SetActive(true);
				ui.acync(21);
			}
			yield return null;
			if(earth.getdepth() >= 800 && questState[22] == StateofQuest.no) {
				questState[22] = StateofQuest.complate;
				ui.acync(22);
			}
			yield return null;
			if(q_obj_dragonbals[2] == null && questState[23] == StateofQuest.no) {
				questState[23] = StateofQuest.complate;
				q_obj_dragonbals_ufos[2].SetActive(true);
				ui.acync(23);
			}
			yield return null;
			if(earth.getdepth() >= 900 && questState[24] == StateofQuest.no) {
				questState[24] = StateofQuest.complate;
				ui.acync(24);
			}
			yield return null;
			if(q_obj_dragonbals[3] == null && questState[25] == StateofQuest.no) {
				questState[25] = StateofQuest.complate;
				q_obj_dragonbals_ufos[3].SetActive(true);
				ui.acync(25);
			}
			yield return null;
			if(earth.getdepth() >= 1200 && questState[26] == StateofQuest.no) {
				questState[26] = StateofQuest.complate;
				ui.acync(26);
			}
			yield return null;
			if(q_obj_dragonbals[4] == null && questState[27] == StateofQuest.no) {
				questState[27] = StateofQuest.complate;
				q_obj_dragonbals_ufos[4].SetActive(true);
				ui.acync(27);
			}
			yield return null;
			if(earth.getdepth() >= 1500 && questState[28] == StateofQuest.no) {
				questState[28] = StateofQuest.complate;
				ui.acync(28);
			}
			yield return null;
			if(q_obj_dragonbals[5] == null && questState[29] == StateofQuest.no) {
				questState[29] = StateofQuest.complate;
				q_obj_dragonbals_ufos[5].SetActive(true);
				ui.acync(29);
			}
			yield return null;
			if(earth.getdepth() >= 2000 && questState[30] == StateofQuest.no) {
				questState[30] = StateofQuest.complate;
				ui.acync(30);
			}
			yield return null;
			if(earth.getdepth() >= 2500 && questState[31] == StateofQuest.no) {
				questState[31] = StateofQuest.complate;
				ui.acync(31);
			}
			yield return null;
			if(earth.getdepth() >= 3000 && questState[32] == StateofQuest.no) {
				questState[32] = StateofQuest.complate;
				ui.acync(32);
			}
			yield return null;
			if(earth.getdepth() >= 4000 && questState[33] == StateofQuest.no) {
				questState[33] = StateofQuest.complate;
				ui.acync(33);
			}
			yield return null;
			if(earth.getdepth() >= 5000 && questState[34] == StateofQuest.no) {
				questState[34] = StateofQuest.complate;
				ui.acync(34);
			}
			yield return null;
			// All three parts (drill, fan and engine) must be in the Have state in the same check.
			if(ShopOfDrill.getInstance().getDrillPurchaseState(ENUM.DrillId.SwordDrill_earth) == ENUM.StateOfPurchase.Have &&
			   ShopOfDrill.getInstance().getFanPurchaseState(ENUM.FanId.SwordFan_earth) == ENUM.StateOfPurchase.Have &&
			   ShopOfDrill.getInstance().getEnginePurchaseState(ENUM.EngineId.SwordEngine_earth) == ENUM.StateOfPurchase.Have && questState[35] == StateofQuest.no) {
				questState[35] = StateofQuest.complate;
				ui.acync(35);
			}
			yield return null;
			if(earth.getdepth() >= 5500 && questState[36] == StateofQuest.no) {
				questState[36] = StateofQuest.complate;
				ui.acync(36);
			}
			yield return null;
			if(q_obj_dragonbals[6] == null && questState[37] == StateofQuest.no) {
				questState[37] = StateofQuest.complate;
				q_obj_dragonbals_ufos[6].SetActive(true);
				ui.acync(37);
			}
			yield return null;
			if(earth.getdepth() >= 6000 && questState[38] == StateofQuest.no) {
				questState[38] = StateofQuest.complate;
				ui.acync(38);
			}
			yield return null;
			if(q_obj_wsipfriends == null && questState[39] == StateofQuest.no) {
				questState[39] = StateofQuest.complate;
				ui.acync(39);
			}
			yield return null;
			// Quest 40 needs depth 12000.
			if(earth.getdepth() >= 12000 && questState[40] == StateofQuest.no) {
				questState[40] = StateofQuest.complate;
				ui.acync(40);
			}
			yield return null;
		}
	}


	public static ControllCenter getInstance() {
		return instance;
	}

	void Awake() {
		// Registers save with FileManager, so quest states are written whenever FileManager runs
		// its save callbacks.
		FileManager.getInstance ().addSaveFucns (save);
		instance = this;
		// Done in Awake so quest text is already set when other components read it in their Start.
		initQuest ();
	}

	/// <summary>
	/// The index is used as given, so questNum must be between 0 and 99.
	/// </summary>
	public StateofQuest getQuestState(int questNum) {
		return questState [questNum];
	}
	
	public string getQuestTitle (int questNum) {
		return quests [questNum, 0];
	}
	
	public string getQuestExplain (int questNum) {
		return quests [questNum, 1];
	}

	/// <summary>
	/// Parses on each call; only rows 1 to 40 hold reward text.
	/// </summary>
	public ulong getQuestReward (int questNum) {
		return ulong.Parse(quests [questNum, 2]);
	}

	/// <summary>
	/// Unity calls this when a mouse press and release both land on this object's collider, which
	/// opens the control tower UI.
	/// </summary>
	void OnMouseUpAsButton() {
		UIparent.getInstance ().openConstrollTower ();
	}
}
