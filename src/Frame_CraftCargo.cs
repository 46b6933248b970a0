/*
 * Fills one row of the cargo crafting list for a single cargo id and switches its locked,
 * unlockable and owned views. setFrame has to run first, since it stores the id and the owning
 * Panel_Cargo that the other methods rely on. Unlock, Craft and eauipCargo ask ShopOfCargo or
 * Cargo to act, then call the parent's Async so every row and the current cargo profile re-read
 * their state. Async on its own only re-applies the purchase state that ShopOfCargo reports for
 * this id.
 */
using UnityEngine;

public class Frame_CraftCargo : MonoBehaviour {
	
	/// <summary>
	/// Number of mineral slots a row has; slots beyond the minerals a cargo needs are hidden in
	/// setFrame.
	/// </summary>
	private const int MAXREGISTER = 4;
	
	public UILabel lable_name;
	public UISprite[] sprite_mineral;
	public UILabel[] lable_MineralNeeded;
	public UILabel lable_UnlockCost;
	public UISprite sprite_main;
	public UISprite sprite_main2;
	public UILabel lable_maxCapacity;
	
	public GameObject panel_lock;
	public GameObject panel_unlock;
	public GameObject panel_use;
	
	public UIGrid grid_star;
	
	public UISprite prefab_star;
	
	private ENUM.CargoId id;
	private Cargo cargo;
	private Panel_Cargo parent; //scrolling process
	
	public GameObject btn_equip;
	public GameObject label_use;

	public GameObject panel_base;

	public void Unlock(){
		// On success the row moves to the unlocked view; on failure it keeps its state, but the
		// parent refresh below still runs.
		if (ShopOfCargo.getInstance ().unLock (id, cargo)) {					
			setState (ENUM.StateOfPurchase.Unlock);
		}
		
		parent.Async ();
	}

	public void Craft(){
		if (ShopOfCargo.getInstance ().craft (id, cargo)) {
			setState (ENUM.StateOfPurchase.Have);
		}
		
		parent.Async ();
	}


	public void Async(){
		setState (ShopOfCargo.getInstance ().getCargoPurchaseState (id));
	}

	void Start(){
		cargo = Cargo.getInstance ();
		
	}
	
	public void eauipCargo(){
		
		Cargo.getInstance ().equipCargo (id);
		
		SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.craft);
		parent.Async ();
	}

	

	public void setFrame(ENUM.StateOfPurchase purchaseState, ENUM.CargoId id, Panel_Cargo _parent){
		parent = _parent;
		
		this.id = id;
		
		sprite_main.spriteName = id.ToString();
		sprite_main2.spriteName = id.ToString();

		setState (purchaseState);

		lable_name.text = ShopOfCargo.getInstance ().getNameOfKorea (id);
		
		int i = 0;
		// Scans mineral columns 1 to 26 of this cargo's TABLE_CRAFT row and puts each nonzero
		// amount into the next free slot. For example, if only columns 3 and 7 are nonzero, slots
		// 0 and 1 get those minerals, i ends at 2, and slots 2 and 3 are hidden by the next loop.
		for (int j=1; j < 27; j++) {
			if (ShopOfCargo.TABLE_CRAFT [(int)id, j] != 0) {
				sprite_mineral [i].spriteName = ((ENUM.MineralId)j).ToString ();
				lable_MineralNeeded [i].text = ShopOfCargo.TABLE_CRAFT [(int)id, j].ToString ();
				i++;
			}
		}
		
		for(int k = i; k<MAXREGISTER; k++){
			sprite_mineral[k].gameObject.SetActive(false);
			lable_MineralNeeded[k].gameObject.SetActive(false);
		}
		
		
		lable_UnlockCost.text = ShopOfCargo.getInstance ().getCargo_UnlockCost (id).ToString ("N0");
		
		lable_maxCapacity.text = ShopOfCargo.getInstance ().getCargo_MaxCapacity (id).ToString ();
		
		// Adds one star per step of the id's integer value, so id 3 gets three stars,
		// repositioning the grid after each one.
		for (int a = 0; a < (int)id; a++) {
			NGUITools.AddChild(grid_star.gameObject, prefab_star.gameObject);
			grid_star.Reposition();
		}
	}
	
	private void setState(ENUM.StateOfPurchase state){

		panel_base.SetActive (true);
		if (state == ENUM.StateOfPurchase.Lock) {
			// The locked view clears only sprite_main; sprite_main2 keeps the id image set in
			// setFrame.
			sprite_main.spriteName = string.Empty;
			
			panel_unlock.SetActive (false);
			panel_lock.SetActive (true);
			panel_use.SetActive (false);
		}

		else if (state == ENUM.StateOfPurchase.Unlock) {
			sprite_main.spriteName = id.ToString ();
			
			panel_unlock.SetActive (true);
			panel_lock.SetActive (false);
			panel_use.SetActive (false);
		} 
		
		else if (state == ENUM.StateOfPurchase.Have) {
			sprite_main.spriteName = id.ToString ();			
			
			panel_unlock.SetActive (false);
			panel_lock.SetActive (false);
			panel_use.SetActive (true);

			// Compares ids by enum order: an owned cargo at or below the current cargo shows the
			// in-use label, and a higher one shows the equip button.
			if(Cargo.getInstance().curId() >= id){
				label_use.SetActive(true);
				btn_equip.SetActive(false);
			}else{
				label_use.SetActive(false);				
				btn_equip.SetActive(true);
			}
		}
		

	}
	
}
