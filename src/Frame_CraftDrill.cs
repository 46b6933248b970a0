/*
 * Drives one drill card in the crafting list. setFrame fills the card from ShopOfDrill data for a
 * single DrillId, and setState shows the lock, unlock or use panel for a purchase state. Unlock
 * and Craft are button handlers: each asks ShopOfDrill to spend from the cargo and, on success,
 * moves the card to its next state. Craft and eauipDrill then call the owning Panel_Drill's Async,
 * which refreshes every card and profile. The id and parent fields are set only in setFrame, and
 * cargo only in Start, so the buttons depend on both having run.
 */
using UnityEngine;
using System;

public class Frame_CraftDrill : MonoBehaviour
{

//_____________________________________________________________
  public UILabel              lable_name;//프레임에 표시될 이름
	/// <summary>
	/// setFrame writes to slots 0 to 3 of this array and of lable_MineralNeeded, so both arrays
	/// need at least four entries.
	/// </summary>
	public UISprite[]             sprite_mineral;//필요한 광물 
	public UILabel[]              lable_MineralNeeded;//필요한 광물의 수
	public UILabel              lable_UnlockCost;//언락에 든 돈
  public UILabel              label_explain;
	public UISprite             sprite_main;
  public UILabel              lable_power;

  /// <summary>
  /// After setState handles Lock, Unlock or Have, exactly one of these three panels is active.
  /// </summary>
  public GameObject            panel_lock;//락킹중일때 생기는 패널
  public GameObject            panel_unlock;//언락됬지만 크래프팅완료못헀을때 생길 패널
  public GameObject            panel_use;//착용가능할때 해당패널이 생기도록
//_____________________________________________________________
  public UIGrid grid_star;
  public UISprite prefab_star;
//_____________________________________________________________
  ENUM.DrillId id;//프레임의 아이디
  Cargo cargo;
  Panel_Drill parent;
//_____________________________________________________________
  public GameObject btn_equip;
  public GameObject label_use;

  public UILabel lable_name2;
  public UILabel lable_name3;

  public UISprite sprite_main2;

//_____________________________________________________________
  /// <summary>
  /// 언락 버튼하고 연동시킨다(유니티에서 설정함).
  /// </summary>
  public void Unlock()
  {
      // On success the card switches to the Unlock panel. On failure the card does not change.
      if(ShopOfDrill.getInstance().unLockDrill(id,cargo))
      {
          setState(ENUM.StateOfPurchase.Unlock);
      }
  }
  /// <summary>
  /// 언락된 상태에서 크래프팅 버튼하고 연동한다(유니티에서 설정).
  /// </summary>
  public void Craft()
  {
      // Only a successful craft moves the card to Have and refreshes the whole drill panel through
      // the parent. That refresh also reruns this card's Async.
      if (ShopOfDrill.getInstance().craftDrill(id, cargo, Drill.getInstance()))
      {
          setState(ENUM.StateOfPurchase.Have);
          parent.Async();
      }
  }
//_____________________________________________________________
  void Start()
  {
      // cargo stays unassigned until Start runs, and both Unlock and Craft pass this field to the
      // shop.
      cargo = Cargo.getInstance();
      
  }
  public void Async()
  {
      // Reapplies the purchase state stored in the shop, so the card catches up after another card
      // or set equip changed things.
      setState(ShopOfDrill.getInstance().getDrillPurchaseState(id));
  }
//_____________________________________________________________
  public void setFrame(ENUM.StateOfPurchase purchaseState, ENUM.DrillId id,Panel_Drill _parent)
  {
      parent = _parent;

      this.id = id;
      // This is set before setState, so a Lock state clears it again, while Unlock and Have set it
      // back to the id name. sprite_main2 keeps the id name in every state.
      sprite_main.spriteName = id.ToString();
      sprite_main2.spriteName = id.ToString();
      setState(purchaseState);

      lable_name.text = ShopOfDrill.getInstance().getDrillNameOfKorea(id);
      lable_name2.text = ShopOfDrill.getInstance().getDrillNameOfKorea(id);
      lable_name3.text = ShopOfDrill.getInstance().getDrillNameOfKorea(id);
      int count_mineral_need=0;//필요한 광물의 종류(즉 스프라이트 갯수)
      // Walks the mineral ids from Dirt_10 through eergium inclusive. Each nonzero cost in this
      // drill's table row takes the next free slot. For example, a row with costs only for the
      // second and fifth minerals fills slots 0 and 1.
      for(int i=(int)ENUM.MineralId.Dirt_10;i<(int)ENUM.MineralId.eergium+1;i++)
      {
          if (ShopOfDrill.TABLE_CRAFT_DRILL[(int)id, i] != 0)
          {
              sprite_mineral[count_mineral_need].spriteName = ((ENUM.MineralId)i).ToString();
              lable_MineralNeeded[count_mineral_need].text = ShopOfDrill.TABLE_CRAFT_DRILL[(int)id, i].ToString();
              count_mineral_need++;
          }
      }
      // Hides every slot from the first unused one up to slot 3; with two minerals that is slots 2
      // and 3. This class never reactivates them, so the card is meant to be filled once.
      for (int i = count_mineral_need; i < 4;i++)
      {
          sprite_mineral[i].gameObject.SetActive(false);
          lable_MineralNeeded[i].gameObject.SetActive(false);
      }
      // N0 formats with group separators and no decimal places.
      lable_UnlockCost.text = ShopOfDrill.getInstance().getDrillUnlockCost(id).ToString("N0");
      label_explain.text = ShopOfDrill.getInstance().getDrillExplain(id);
      lable_power.text = ShopOfDrill.getInstance().getDrillPower(id).ToString();

      //-------------------------------------------------------------
      for(int i=0;i<(int)id;i++)
      {
          NGUITools.AddChild(grid_star.gameObject, prefab_star.gameObject);
          grid_star.Reposition();
      }
//_____________________________________________________________

  }

  public void eauipDrill()
  {
      ENUM.FanId fanId;
      ENUM.EngineId engineId;
      ENUM.DrillId drillId;

      // Any id from SwordDrill_1 onward is treated as part of a matched set. This relies on those
      // members coming last in DrillId.
      if (id >= ENUM.DrillId.SwordDrill_1)
      {
          // Takes the text after the first underscore (SwordDrill_2 gives 2) and builds the
          // matching fan, drill and engine names. Enum.Parse throws if any of those names is not
          // defined.
          string[] nameParts = id.ToString().Split('_');

          string number = nameParts[1];

          string fanName = "SwordFan_" + number;
          string drillName = "SwordDrill_" + number;
          string engineName = "SwordEngine_" + number;
          Debug.Log(number);

          ENUM.FanId fanId_equip =(ENUM.FanId)Enum.Parse(typeof(ENUM.FanId), fanName);
          ENUM.DrillId drillId_equip = (ENUM.DrillId)Enum.Parse(typeof(ENUM.DrillId), drillName);
          ENUM.EngineId engineId_equip = (ENUM.EngineId)Enum.Parse(typeof(ENUM.EngineId), engineName);

          ENUM.StateOfPurchase fanState = ShopOfDrill.getInstance().getFanPurchaseState(fanId_equip);
          ENUM.StateOfPurchase drillState = ShopOfDrill.getInstance().getDrillPurchaseState(drillId_equip);
          ENUM.StateOfPurchase engineState = ShopOfDrill.getInstance().getEnginePurchaseState(engineId_equip);
          // The set is equipped only when all three of its parts are owned. Otherwise the warning
          // panel opens and nothing is equipped.
          if(fanState==ENUM.StateOfPurchase.Have && drillState==ENUM.StateOfPurchase.Have && engineState==ENUM.StateOfPurchase.Have)
          {
              Drill.getInstance().equipEngine(engineId_equip);
              Drill.getInstance().equipDrill(drillId_equip);
              Drill.getInstance().equipFan(fanId_equip);
              SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.craft);
              parent.Async();
          }
          else
          {
              Panel_Drill.getInstance().open_gumWarning();
          }
          return;
      }
      else
      {
          // For an ordinary drill, any set part still equipped is first swapped back to its basic
          // version, so no set part stays mixed with ordinary parts.
          fanId = Drill.getInstance().getCurFanId();
          engineId = Drill.getInstance().getCurEngineId();
          drillId = Drill.getInstance().getCurDrillId();

          if (fanId >= ENUM.FanId.SwordFan_1)
          {
              Drill.getInstance().equipFan(ENUM.FanId.BasicFan);
          }
          if (engineId >= ENUM.EngineId.SwordEngine_1)
          {
              Drill.getInstance().equipEngine(ENUM.EngineId.BasicEngine);
          }

          if (drillId >= ENUM.DrillId.SwordDrill_1)
          {
              Drill.getInstance().equipDrill(ENUM.DrillId.BasicDrill);
          }

          // Equipping the chosen drill last overrides the BasicDrill that may have been equipped
          // just above.
          Drill.getInstance().equipDrill(id);
          SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.craft);
          parent.Async();
          return;
      }
      
  }

  /// <summary>
  /// Lock returns early. Unlock and Have are separate checks, and any other state leaves the panels
  /// as they were.
  /// </summary>
  void setState(ENUM.StateOfPurchase state)
  {
      if (state == ENUM.StateOfPurchase.Lock)
      {
          sprite_main.spriteName = String.Empty;
          panel_use.SetActive(false);
          panel_unlock.SetActive(false);
          panel_lock.SetActive(true);
          return;
      }
      if (state == ENUM.StateOfPurchase.Unlock)
      {
          sprite_main.spriteName = id.ToString();
          panel_unlock.SetActive(true);
          panel_lock.SetActive(false);
          panel_use.SetActive(false);
      }
      if (state == ENUM.StateOfPurchase.Have)
      {

          sprite_main.spriteName = id.ToString();
          panel_unlock.SetActive(false);
          panel_lock.SetActive(false);
          panel_use.SetActive(true);

          // In the Have state, the equip button shows only for a drill that is not currently
          // equipped. The equipped one shows the in-use label instead.
          if (Drill.getInstance().getCurDrillId() == id)
          {
              btn_equip.SetActive(false);
              label_use.SetActive(true);
          }
          else
          {
              btn_equip.SetActive(true);
              label_use.SetActive(false);
          }
      }
  }

}
