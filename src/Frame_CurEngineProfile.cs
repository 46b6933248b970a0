/*
 * Shows the equipped engine's name, power and sprite, plus a booster readout. Start fills it, and
 * Panel_Drill's Async refreshes it after each change.
 */
using UnityEngine;

public class Frame_CurEngineProfile : MonoBehaviour {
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
		ENUM.EngineId     modelId = Drill.getInstance().getCurEngineId();
		label_name. text =          ShopOfDrill.getInstance().getEngineNameOfKorea(modelId);
		label_power.text =          ShopOfDrill.getInstance().getEnginePower(modelId).ToString();
		sprite_main.spriteName =    modelId.ToString();
		// A booster value of exactly 1 hides the booster object. Any other value is shown with one
		// decimal, so 2 appears as 2.0.
		if(ShopOfDrill.getInstance().getEngineBuster(modelId)==1)
		{
			buster.SetActive(false);
		}
		else
		{
			buster.SetActive(true);
			label_buster.text =            ShopOfDrill.getInstance().getEngineBuster(modelId).ToString("n1");
		}
	}
	public UILabel          label_buster;

	public GameObject       buster;
}
