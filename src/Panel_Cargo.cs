/*
 * Cargo shop screen with two views that are shown one at a time: mineral sale and cargo crafting.
 * Async refreshes the craft list and the current cargo profile, and the craft rows call it after
 * each purchase or equip. Opening the screen shows the trade license multiplier, refreshes, falls
 * back to the sale view and turns scrolling off.
 */
using UnityEngine;

public class Panel_Cargo : MonoBehaviour {
	
	public GameObject Panel_MineralSell;
	public GameObject Panel_CargoCraft;
	
	public Panel_CargoCraft panel_craft;
	public Frame_CurCargoProfile panel_curCargo;
	
	public UILabel label_tradelicense;
	
	public void Async() {
		panel_craft.Async ();
		panel_curCargo.Async ();
	}
	
	public void Open_MainPanel(){
		
		// The float power is cast to int, so a power of 2.0 shows as "x2".
		label_tradelicense.text = "x" + ((int)UFOShop.getInstance().getPower(ENUM.UFO_Stuff.TradeLicense)).ToString();

		Async ();
		// ClosePanel_CargoCraft turns scrolling back on, so the scrollingDisable call below has to
		// come after it for the panel to stay unscrollable.
		ClosePanel_CargoCraft ();

		gameObject.SetActive(true);
		
		Scrolling.getInstance().scrollingDisable ();
		
	}
	
	
	public void openPanel_MineralSell(){
		
		label_tradelicense.text = "x" + ((int)UFOShop.getInstance().getPower(ENUM.UFO_Stuff.TradeLicense)).ToString();

		Panel_CargoCraft.SetActive(false);
		Panel_MineralSell.SetActive (true);
		
		SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.click);
	}
	
	public void openPanel_CargoCraft(){
		
		// Acts as a toggle: a second press returns to the mineral sale view, which clicks itself.
		if (! Panel_CargoCraft.activeSelf) {
			SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.click);
			Panel_CargoCraft.SetActive(true);
			Panel_MineralSell.SetActive (false);

		} else {
			openPanel_MineralSell();	
		}
		
		// Refreshes after either branch, so the craft rows match the shop state whenever the view
		// changes.
		Async ();
	}
	
	
	public void ClosePanel_CargoCraft(){
		
		// Closing the craft view also turns scrolling back on, which Open_MainPanel then cancels.
		Scrolling.getInstance().scrollingAble ();
		
		Panel_CargoCraft.SetActive(false);
		Panel_MineralSell.SetActive (true);
	}
	
	public void ClosePanel_MineralSell(){
		
		Panel_CargoCraft.SetActive(true);
		Panel_MineralSell.SetActive (false);
	}
	
}
