/*
 * Confirmation popup for selling one mineral. Awake registers the instance before Start hides the
 * popup, so Frame_Mineral can reach it through getInstance while it is inactive. openUI sets the
 * mineral and shows the popup, Update keeps the count current, and sell passes the sale to
 * ShopOfCargo and closes the popup.
 */
using UnityEngine;

public class panel_confirm : MonoBehaviour
{
	private Cargo cargo;
	
	public UISprite sprite_main;
	public UILabel label_number;
	
	
	private ENUM.MineralId id;
	private static panel_confirm instance;
	
	
	// Use this for initialization
	void Start ()
	{
		cargo = Cargo.getInstance ();
		// Starts hidden until openUI is called.
		gameObject.SetActive (false);
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		label_number.text = cargo.getMineralAmount (id).ToString();
	}
	
	public void openUI(ENUM.MineralId id_mineral){
		
		id = id_mineral;
		
		sprite_main.spriteName = id_mineral.ToString ();
		label_number.text = cargo.getMineralAmount (id_mineral).ToString ();
		
		gameObject.SetActive (true);
	}
	
	public void sell(){
		ShopOfCargo.getInstance ().sellMineral (id, Cargo.getInstance ());
		gameObject.SetActive (false);
	}
	
	public void closepanel(){
		gameObject.SetActive (false);
	}
	
	void Awake(){
		instance = this;
	}
	
	public static panel_confirm getInstance(){ return instance; }
}
