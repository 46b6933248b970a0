/*
 * Shows the name, power and sprite of the currently equipped drill. Start fills it once, and
 * Panel_Drill's Async refills it after each change.
 */
using UnityEngine;

public class Frame_CurDrillProfile : MonoBehaviour
{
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
		ENUM.DrillId     modelId = Drill.getInstance().getCurDrillId();
		label_name. text =          ShopOfDrill.getInstance().getDrillNameOfKorea(modelId);
		label_power.text =          ShopOfDrill.getInstance().getDrillPower(modelId).ToString();
		sprite_main.spriteName =    modelId.ToString();
	}
}
