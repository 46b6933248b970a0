/*
 * Drives the UFO shop menu: OnEnable shows or hides lock objects by the current depth from Earth,
 * and each open method swaps the button grid for one detail panel with explanatory text. Several
 * texts are built from the base power and power step that UFOShop reports, so they follow the shop
 * table. closeSubPanel undoes any open method by hiding every detail panel and restoring the grid
 * and default text. A few open methods do nothing below a set depth.
 */
using UnityEngine;

public class panel_ufoMain : MonoBehaviour {
	public UILabel explainLabel;
	public GameObject btns;
	public GameObject panel_amplifier;
	public GameObject panel_Detector;
	public GameObject panel_mineralChanger;
	public GameObject panel_timeMachine;
	public GameObject panel_miner;
	public GameObject panel_vibe;
	public GameObject panel_tradelicense;
	public GameObject panel_ArtificialIntelligence;
	public GameObject btn_sub;
	public GameObject[] lock_200;
	public GameObject[] lock_1500;
	public GameObject panel_amplifierOfBoundary;
	public GameObject panel_MoneyCollector;

	/// <summary>
	/// Rerun each time the panel becomes active, so the locks follow the depth reached since it was
	/// last shown.
	/// </summary>
	void OnEnable()
	{

		// Below 200 the lock_200 objects are shown; from 200 on they are hidden.
		if(Earth.getInstance().getdepth() < 200)
		{
			for(int i =0; i<lock_200.Length;i++)
			{
				lock_200[i].SetActive(true);
			}
		}else
		{
			for(int i =0; i<lock_200.Length;i++)
			{
				lock_200[i].SetActive(false);
			}
		}

		// The same rule with a 1500 threshold for lock_1500.
		if(Earth.getInstance().getdepth() < 1500)
		{
			for(int i =0; i<lock_1500.Length;i++)
			{
				lock_1500[i].SetActive(true);
			}
		}else
		{
			for(int i =0; i<lock_1500.Length;i++)
			{
				lock_1500[i].SetActive(false);
			}
		}
	}


	/// <summary>
	/// Each open method follows one pattern: show btn_sub, set the text, hide the button grid and
	/// show a single detail panel.
	/// </summary>
	public void openVibe()
	{
		btn_sub.SetActive(true);
		explainLabel.text = "비브랴늄은 적재량에 영향을 받지 않습니다.";
		panel_vibe.SetActive(true);
		
		btns.SetActive(false);
	}

	public void openMiner()
	{
		btn_sub.SetActive(true);
		explainLabel.text = "광부 입니다.";
		btns.SetActive(false);
		panel_miner.SetActive(true);
	}
	public void openMoneyamplifierOfBoundary()
	{
		// Below depth 200 the call returns before anything changes.
		if(Earth.getInstance().getdepth() < 200)return;

		btn_sub.SetActive(true);
		// Base power and power step are formatted with one decimal, as 0.1 and 0.3 from the shop
		// table.
		explainLabel.text = "충격전달장치는 드릴이 땅을 팔때 다음 층에 충격을 전달합니다.\n 처음 제작시 " +UFOShop.getInstance().getInitPower(ENUM.UFO_Stuff.AmplifierOfDrillBoundary).ToString("N1")+"의 충격을 다음 층에 전달하고 업그레이드 마다 "+UFOShop.getInstance().getIncreasePower(ENUM.UFO_Stuff.AmplifierOfDrillBoundary).ToString("N1")+"배씩 증가합니다.";
		btns.SetActive(false);
		panel_amplifierOfBoundary.SetActive(true);
	}

	public void openArtificial()
	{

		// This panel needs depth 100, separate from the 200 and 1500 lock thresholds in OnEnable.
		if(Earth.getInstance().getdepth() < 100)return;

		btn_sub.SetActive(true);
		explainLabel.text = "인공지능 입자는 하늘을 떠다니며 타임머신과 드릴증폭기를 자동으로 동작시킵니다";
		btns.SetActive(false);
		panel_ArtificialIntelligence.SetActive(true);
	}


	public void openMoneyCollector()
	{
		// Same depth-200 gate as the drill-boundary panel.
		if(Earth.getInstance().getdepth() < 200)return;

		btn_sub.SetActive(true);
		explainLabel.text = "보물상자 수집기는 돌아다니며 보물상자에 들어있는 돈을 모읍니다.\n 처음 제작시 " +UFOShop.getInstance().getInitPower(ENUM.UFO_Stuff.MoneyCollector).ToString("N1")+"의 이동속도를 갖고 업그레이드 마다 "+UFOShop.getInstance().getIncreasePower(ENUM.UFO_Stuff.MoneyCollector).ToString("N1")+"씩 빨라집니다.";
		btns.SetActive(false);
		panel_MoneyCollector.SetActive(true);
	}

	public void openTimeMachine()
	{
		btn_sub.SetActive(true);
		// The cooldown of 2 and run time of 10 are fixed in the text, not read from UFOShop.
		explainLabel.text = "타임머신을 사용하면 시간이 빠르게 흐릅니다.\n 처음 제작시 " +UFOShop.getInstance().getInitPower(ENUM.UFO_Stuff.Timemachine).ToString("N1")+"배 만큼 빠르게 흐르게하고 업그레이드마다 "+UFOShop.getInstance().getIncreasePower(ENUM.UFO_Stuff.Timemachine).ToString("N1")+"배 씩 늘어납니다.\n\n"+2 +"분의 쿨타임을 갖고,"+10+"초 동안 동작합니다.";
		btns.SetActive(false);
		panel_timeMachine.SetActive(true);
	}

	public void openmineralChanger()
	{
		btn_sub.SetActive(true);
		explainLabel.text = "광석변환기를 사용하면 비브라늄을 원하는 광석으로 변환 시킬 수 있습니다.";
		btns.SetActive(false);
		panel_mineralChanger.SetActive(true);
	}

	public void openAmplifier()
	{
		btn_sub.SetActive(true);
		// Powers become whole percents by truncation: base 1.2 shows as 120 and step 0.5 as 50.
		explainLabel.text = "드릴파워증폭기는 드릴파워를 증폭시킵니다.\n" +
							"처음 제작시"+((int)(UFOShop.getInstance().getInitPower(ENUM.UFO_Stuff.Amplifier)*100f))+"%의 증폭을 해주고 업그레이드 마다"+
							((int)(UFOShop.getInstance().getIncreasePower(ENUM.UFO_Stuff.Amplifier)*100f))+"%씩 증가합니다.\n"+
							3 + " 분의 쿨타임을 갖고,"+20f+"초 동안 동작합니다.\n"+
							"터치하면 동작합니다.";


		btns.SetActive(false);
		panel_amplifier.SetActive(true);
	}

	public void openTradeLicense()
	{
		btn_sub.SetActive(true);
		// The multipliers here are fixed text, not read from UFOShop.
		explainLabel.text = "광석 자격증을 얻으면 광석을 더 비싼 가격에 팔 수 있습니다. 처음에 2배로 팔수 있고 다음 업그레이드시 3배가 되어 최대 10배까지 됩니다.";
		btns.SetActive(false);
		panel_tradelicense.SetActive(true);
	}

	public void openMainPanel()
	{
		// Reactivating the object runs OnEnable again, refreshing the locks.
		gameObject.SetActive(true);
	}



	public void openGoldChestDetector()
	{
		btn_sub.SetActive(true);
		explainLabel.text = "황금보물상자탐지기는 광부가 황금보물상자를 발견했을때 보라색 빛을 냅니다.\n" +
							" 이때 터치하면 발견된 위치로 이동합니다.\n\n" +
							" 이 장비를 사용하면 황금보물상자를 얻기 쉬워집니다.";
		btns.SetActive(false);
		panel_Detector.SetActive(true);
	}

	/// <summary>
	/// Hides all ten detail panels whichever one is open, so it is safe to call with none open.
	/// </summary>
	public void closeSubPanel()
	{
		btn_sub.SetActive(false);
		explainLabel.text = "우리는 비브라늄을 가공해 당신에게 필요한 장비를 제작할 수 있습니다.\n\n원하는 장비를 터치하세요.";

		panel_amplifier.SetActive(false);
		panel_Detector.SetActive(false);
		panel_mineralChanger.SetActive(false);
		panel_timeMachine.SetActive(false);
		panel_miner.SetActive(false);
		panel_vibe.SetActive(false);
		panel_MoneyCollector.SetActive(false);
		panel_amplifierOfBoundary.SetActive(false);
		panel_tradelicense.SetActive(false);
		panel_ArtificialIntelligence.SetActive(false);
		btns.SetActive(true);
	}
}
