/*
 * Shows the equipped cargo: Update writes the current load every frame, while the image, name and
 * maximum capacity change only when Async is called, as Panel_Cargo.Async does.
 */
using UnityEngine;

public class Frame_CurCargoProfile : MonoBehaviour {
	
	public UISprite sprite;
	public UILabel lable_name;
	public UILabel lable_MaxCapacity;
	public UILabel lable_CurCapacity;
	
	private Cargo cargo;
	
	// Use this for initialization
	void Start () {
		cargo = Cargo.getInstance ();
	}
	
	// Update is called once per frame
	void Update () {
		lable_CurCapacity.text = cargo.getCurCapacity ().ToString ();
	}
	
	public void Async() {
		ENUM.CargoId id = Cargo.getInstance ().getCurCargo ();
		sprite.spriteName = id.ToString ();
		lable_name.text = ShopOfCargo.getInstance ().getNameOfKorea (id);
		lable_MaxCapacity.text = ShopOfCargo.getInstance ().getCargo_MaxCapacity (id).ToString ();
	}
	
}
