/*
 * Shows one reusable popup for an opened chest and steps it through three states on successive
 * clicks: closed, opened with a rolled reward, then rewarded and hidden. Chest calls appear or
 * appearAsGold with the chest depth. The first click asks ChestManager for a money or Viberanum
 * amount, and the second pays it into the Cargo singleton and deactivates the popup. Only a popup
 * in the rewarded state accepts a new chest, so clicks on further chests while it is showing do
 * not change it.
 */
using UnityEngine;

public class ChestGui : MonoBehaviour {
	
	enum stateOpened{close=0, open=1, rewarded=2};
	
	public Sprite sp_openedChest;
	public Sprite sp_closedChest;
	public Sprite sp_openedChest_gold;
	public Sprite sp_closedChest_gold;
	
	public UILabel label_reward;
	public Sprite sp_money;
	public Sprite sp_vibranum;
	public SpriteRenderer sp_moneyOrVibranum;
	
	
	ulong reward;
	bool isgold;
	int depth = -1;
	/// <summary>
	/// Starts as rewarded so the first appear call is accepted.
	/// </summary>
	stateOpened state = stateOpened.rewarded;
	
	static ChestGui instance;
	
	
	/// <summary>
	/// The static instance is set when the component object is constructed, so getInstance returns
	/// the most recently constructed ChestGui.
	/// </summary>
	public ChestGui(){
		instance = this;
	}
	
	void OnMouseUpAsButton(){
		if(!isgold){
			if(state == stateOpened.close)
			{
				sp_moneyOrVibranum.sprite = sp_money;
			reward = ChestManager.getInstance().reward(depth);
			GetComponent<SpriteRenderer>().sprite = sp_openedChest;
			Debug.Log(reward.ToString());
			label_reward.text = reward.ToString()+"$";
			state = stateOpened.open;				
			}
			else if(state == stateOpened.open){
				sp_moneyOrVibranum.sprite = null;
				Cargo.getInstance().moneyIncrease(reward);
				state = stateOpened.rewarded;
				label_reward.text = string.Empty;
				gameObject.SetActive(false);
			}
		}
		
		else{
			if(state == stateOpened.close)
			{
				sp_moneyOrVibranum.sprite = sp_vibranum;
			reward = ChestManager.getInstance().rewardVibranum(depth);
			GetComponent<SpriteRenderer>().sprite = sp_openedChest_gold;
			Debug.Log(reward.ToString());
			label_reward.text = reward.ToString();
			state = stateOpened.open;				
			}
			else if(state == stateOpened.open){
				sp_moneyOrVibranum.sprite = null;
				Cargo.getInstance().loadMineral(ENUM.MineralId.Viberanum,reward);
				state = stateOpened.rewarded;
				label_reward.text = string.Empty;
				gameObject.SetActive(false);
			}
			
		}
		
	}
	
	public void appear(int depth){
		if(state == stateOpened.rewarded)
		{
			sp_moneyOrVibranum.sprite = null;
			label_reward.text = string.Empty;
			state = stateOpened.close;
			this.depth = depth;
			GetComponent<SpriteRenderer>().sprite = sp_closedChest;
			gameObject.SetActive(true);
			isgold = false;
		}
		
	}
	
	public void appearAsGold(int depth){
		if(state == stateOpened.rewarded)
		{
			sp_moneyOrVibranum.sprite = null;
			label_reward.text = string.Empty;
			state = stateOpened.close;
			this.depth = depth;
			GetComponent<SpriteRenderer>().sprite = sp_closedChest_gold;
			gameObject.SetActive(true);
			isgold = true;
			
		}
	}
	
	
	
	// Use this for initialization
	void Awake () {
		
	}
	
	void Start () {
		
	}
	
	public static ChestGui getInstance(){
		return instance;
	}
}
