/*
 * Shows the current miner's name, speed and sprite, along with how many miners are hired and the
 * next hire cost. Hire spends through ShopOfMiner and refreshes the miner panel on success.
 */
using UnityEngine;

public class Frame_CurMiner : MonoBehaviour {
  public  UILabel   label_name;
  public  UILabel   label_power;
  public  UILabel   lable_employeeNumber;//몇명을 고용했는지 보여줌
  public  UILabel   lable_hireCost;
  public  UISprite  sprite_main;
  public Panel_Miner parent;	
  // Use this for initialization
  void Start () {
	  Async();
  }

  public void Async()
  {
	  ENUM.MinerId minerId = MinerManagement.getInstance().getCurMinerId();
	  label_name.text = ShopOfMiner.getInstance().getMinerNameOfKorea(minerId);
	  label_power.text = ShopOfMiner.getInstance().getMinerSpeed(minerId).ToString();
    lable_employeeNumber.text = ShopOfMiner.getInstance().getHiredMinerNumber().ToString()+"명";
    lable_hireCost.text = ShopOfMiner.getInstance().getHireCost().ToString();
	  sprite_main.spriteName = minerId.ToString();
    // Once the hire count equals maxHire, the cost text written above is replaced with MAX.
    if(ShopOfMiner.getInstance().getHiredMinerNumber()==ShopOfMiner.maxHire)
    {
      lable_hireCost.text = "MAX";
    }
  }

  public void Hire()
  {
      // Only a successful hire refreshes the parent panel.
      if (ShopOfMiner.getInstance().Hire(Cargo.getInstance(), MinerManagement.getInstance()))
      {
          parent.Async();
      }
  }
}
