/*
 * Manages the control tower quest panel: showing it, switching between sub-panels and refreshing
 * quest rows. open_qq2, open_qq3 and open_qq4 first hide everything through closesub and reset the
 * locks. They then show either the page or its lock, depending on current depth. The acync
 * overloads refresh one or all UiQuest_StateChange rows.
 */
using UnityEngine;

public class PanelControllTower : MonoBehaviour {

	public UiQuest_StateChange[] uis;
	public UIButton[] btns;
	public GameObject panel_qq1;
	public GameObject panel_qq2;
	public GameObject q2_lock;
	public GameObject panel_qq3;
	public GameObject q3_lock;
	public GameObject panel_ADS;
	public GameObject panel_qq4;
	public GameObject q4_lock;
	
	public void openPanel(){
		gameObject.SetActive(true);
	}
	
	public void open_qq1() {
		closesub ();
		panel_qq1.SetActive(true);

		q2_lock.SetActive (false);
	}
	
	public void open_ads() {
		closesub ();
		panel_ADS.SetActive(true);
	}
	
	/// <summary>
	/// If depth is below 500, only q2_lock is shown and the page stays hidden; the same pattern
	/// uses 3000 in open_qq3 and 6000 in open_qq4.
	/// </summary>
	public void open_qq2() {
		closesub ();
		
		q2_lock.SetActive (false);
		q3_lock.SetActive (false);
		q4_lock.SetActive (false);
		if (Earth.getInstance ().getdepth () < 500) {
				q2_lock.SetActive(true);
				panel_qq2.SetActive (false);
				return;
		}
		q2_lock.SetActive (false);
		panel_qq2.SetActive (true);
	}
	
	public void open_qq3() {
		closesub ();
		q2_lock.SetActive (false);
		q3_lock.SetActive (false);
		q4_lock.SetActive (false);
		
		if (Earth.getInstance ().getdepth () < 3000) {
			q3_lock.SetActive(true);
			panel_qq3.SetActive(false);
			return;
		}
		q3_lock.SetActive (false);
		panel_qq3.SetActive (true);
	}

	public void open_qq4() {
		closesub ();
		q2_lock.SetActive (false);
		q3_lock.SetActive (false);
		q4_lock.SetActive (false);
		
		if (Earth.getInstance ().getdepth () < 6000) {
			q4_lock.SetActive(true);
			panel_qq4.SetActive(false);
			return;
		}
		q4_lock.SetActive (false);
		panel_qq4.SetActive (true);
	}

	/// <summary>
	/// Only q2_lock is cleared here, which is why the open_qq methods also reset q3_lock and
	/// q4_lock.
	/// </summary>
	public void closesub () {
		panel_ADS.SetActive (false);
		panel_qq1.SetActive (false);
		panel_qq2.SetActive (false);
		panel_qq3.SetActive (false);
		panel_qq4.SetActive (false);


		q2_lock.SetActive (false);
	}

	public void acync () {
		for(int i = 0; i < uis.Length; ++i) {
			uis[i].Async();
		}
	}
	
	/// <summary>
	/// uis is indexed by quest number, so it needs an entry at every index up to 40 for
	/// ControllCenter's calls.
	/// </summary>
	public void acync (int questNum) {
		uis [questNum].Async ();
	}
}
