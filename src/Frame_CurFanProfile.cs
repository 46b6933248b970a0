/*
 * Shows the name, power and sprite of the currently equipped fan. Start fills it, and
 * Panel_Drill's Async refreshes it after equip changes.
 */
using UnityEngine;

public class Frame_CurFanProfile : MonoBehaviour {
	public UILabel          label_name;
	public UILabel          label_power;
	public UISprite         sprite_main;

	// Use this for initialization
	void Start ()
	{
		Async();
	}


	public void Async()
	{
		ENUM.FanId     modelId = Drill.getInstance().getCurFanId();
		label_name. text =          ShopOfDrill.getInstance().getFanNameOfKorea(modelId);
		label_power.text =          ShopOfDrill.getInstance().getFanPower(modelId).ToString();
		sprite_main.spriteName =    modelId.ToString();
	}
}
