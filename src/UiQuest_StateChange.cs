/*
 * One quest row. Start fills in the title, the explanation and the reward, written with thousands
 * separators, from ControllCenter, then Async sets the reward button for the quest's state. reward
 * claims through ControllCenter, and claiming quest 40 also loads the ending.
 */
using UnityEngine;

public class UiQuest_StateChange : MonoBehaviour {
	
	public int questNum;
	
	
	public UIButton btn_Reward;
	public GameObject sprite_complate;
	public UILabel  label_title;
	public UILabel  label_explain;
	public UILabel label_reward;
	
	// Use this for initialization
	void Start () {
		label_title.text = ControllCenter.getInstance ().getQuestTitle (questNum);
		label_explain.text = ControllCenter.getInstance ().getQuestExplain (questNum);
		label_reward.text = ControllCenter.getInstance ().getQuestReward (questNum).ToString ("N0");
		
		Async ();

	
	}
	
	public void Async(){
		
		// Not yet done: the button is shown but disabled. Complete: the button is enabled. Any
		// other state: the button is hidden and the completed mark is shown.
		if (ControllCenter.getInstance ().getQuestState (questNum) == ControllCenter.StateofQuest.no) {
			btn_Reward.isEnabled = false;
			sprite_complate.SetActive (false);
			
		} 
		
		else if (ControllCenter.getInstance ().getQuestState (questNum) == ControllCenter.StateofQuest.complate) {
			btn_Reward.isEnabled = true;
			sprite_complate.SetActive (false);
		} 
		
		else {
			// No branch turns the button object back on, so once hidden it stays hidden for this
			// row.
			btn_Reward.gameObject.SetActive(false);
			sprite_complate.SetActive (true);
		}
		
	}
	
	public void reward(){
		
		ControllCenter.getInstance ().reward (questNum);
		
		if (questNum == 40)
			FileManager.getInstance ().loadending();
		
	}
}
