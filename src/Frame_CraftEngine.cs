/*
 * Drives one engine card in the crafting list, in the same way the drill cards work but keyed by
 * EngineId. setFrame fills name, mineral costs, unlock price, description, power and stars from
 * ShopOfDrill. setState picks the lock, unlock or use panel. Unlock and Craft spend from the cargo
 * through the shop and advance the card only on success. Craft and eauipDrill then ask the parent
 * Panel_Drill to refresh all cards and profiles. setFrame must run before any button is used,
 * because it sets id and parent.
 */
using UnityEngine;
using System;

public class Frame_CraftEngine : MonoBehaviour {

  //_____________________________________________________________
  public UILabel lable_name;//프레임에 표시될 이름
  /// <summary>
  /// setFrame uses slots 0 to 3 of this array and of lable_MineralNeeded, so each needs at least
  /// four entries.
  /// </summary>
  public UISprite[] sprite_mineral;//필요한 광물 
  public UILabel[] lable_MineralNeeded;//필요한 광물의 수
  public UILabel lable_UnlockCost;//언락에 든 돈

  public UISprite sprite_main;
  //NGUI universal Var

  public UILabel lable_power;
  public UILabel label_explain;


  /// <summary>
  /// After setState handles Lock, Unlock or Have, exactly one of these three panels is active.
  /// </summary>
  public GameObject panel_lock;//락킹중일때 생기는 패널
  public GameObject panel_unlock;//언락됬지만 크래프팅완료못헀을때 생길 패널
  public GameObject panel_use;//착용가능할때 해당패널이 생기도록
  //_____________________________________________________________
  public UIGrid grid_star;
  public UISprite prefab_star;
  //_____________________________________________________________
  ENUM.EngineId id;//프레임의 아이디
  Cargo cargo;
  Panel_Drill parent;
  //_____________________________________________________________

  public GameObject btn_equip;
  public GameObject label_use;
  public UISprite sprite_main2;
  //_____________________________________________________________
  /// <summary>
  /// 언락 버튼하고 연동시킨다(유니티에서 설정함).
  /// </summary>
  public void Unlock()
  {
      // A failed unlock leaves the card unchanged. A successful one shows the Unlock panel.
      if (ShopOfDrill.getInstance().unLockEngine(id, cargo))
      {
          setState(ENUM.StateOfPurchase.Unlock);
      }
  }
  /// <summary>
  /// 언락된 상태에서 크래프팅 버튼하고 연동한다(유니티에서 설정).
  /// </summary>
  public void Craft()
  {
      // Only a successful craft moves the card to Have and triggers the parent refresh. That
      // refresh calls this card's Async again.
      if (ShopOfDrill.getInstance().craftEngine(id, cargo, Drill.getInstance()))
      {
          setState(ENUM.StateOfPurchase.Have);
          parent.Async();
      }
  }
  //_____________________________________________________________
  void Start()
  {
      // Unlock and Craft pass this field, which is assigned only once Start has run.
      cargo = Cargo.getInstance();
  }
  public void Async()
  {
      // Pulls the current state from the shop, so the card follows changes made elsewhere.
      setState(ShopOfDrill.getInstance().getEnginePurchaseState(id));
  }
  //_____________________________________________________________
  public void setFrame(ENUM.StateOfPurchase purchaseState, ENUM.EngineId id,Panel_Drill _parent)
  {
      parent = _parent;

      this.id = id;
      // A Lock state in setState clears this again; sprite_main2 keeps the id name in every state.
      sprite_main.spriteName = id.ToString();

      sprite_main2.spriteName = id.ToString();

      setState(purchaseState);

      lable_name.text = ShopOfDrill.getInstance().getEngineNameOfKorea(id);
      int count_mineral_need = 0;//필요한 광물의 종류(즉 스프라이트 갯수)
      // Visits every mineral id from Dirt_10 to eergium inclusive and packs the nonzero costs into
      // the lowest free slots.
      for (int i =(int)ENUM.MineralId.Dirt_10; i < (int)ENUM.MineralId.eergium + 1; i++)
      {
          if (ShopOfDrill.TABLE_CRAFT_ENGINE[(int)id, i] != 0)
          {
              // Each used slot is switched on before it is filled, so a slot hidden by an earlier
              // fill shows again.
              sprite_mineral[count_mineral_need].gameObject.SetActive(true);
              lable_MineralNeeded[count_mineral_need].gameObject.SetActive(true);
              sprite_mineral[count_mineral_need].spriteName = ((ENUM.MineralId)i).ToString();
              lable_MineralNeeded[count_mineral_need].text = ShopOfDrill.TABLE_CRAFT_ENGINE[(int)id, i].ToString();
              count_mineral_need++;
          }
      }
      // Hides the leftover slots up to slot 3. For example, one required mineral leaves slots 1 to
      // 3 hidden.
      for (int i = count_mineral_need; i < 4; i++)
      {
          sprite_mineral[i].gameObject.SetActive(false);
          lable_MineralNeeded[i].gameObject.SetActive(false);
      }
      // N0 prints the cost with group separators and no decimal places.
      lable_UnlockCost.text = ShopOfDrill.getInstance().getEngineUnlockCost(id).ToString("N0");
      label_explain.text = ShopOfDrill.getInstance().getEngineExplain(id);
      lable_power.text = ShopOfDrill.getInstance().getEnginePower(id).ToString();

      //-------------------------------------------------------------
      for (int i = 0; i < (int)id; i++)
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

      // Ids from SwordEngine_1 onward count as set parts. This relies on those members coming last
      // in EngineId.
      if (id >= ENUM.EngineId.SwordEngine_1)
      {
          // The suffix after the first underscore picks the set: SwordEngine_3 yields 3 and the
          // names SwordFan_3, SwordDrill_3 and SwordEngine_3. Enum.Parse throws if any of those
          // names is missing.
          string[] nameParts = id.ToString().Split('_');

          string number = nameParts[1];

          string fanName = "SwordFan_" + number;
          string drillName = "SwordDrill_" + number;
          string engineName = "SwordEngine_" + number;

          ENUM.FanId fanId_equip =(ENUM.FanId)Enum.Parse(typeof(ENUM.FanId), fanName);
          ENUM.DrillId drillId_equip = (ENUM.DrillId)Enum.Parse(typeof(ENUM.DrillId), drillName);
          ENUM.EngineId engineId_equip = (ENUM.EngineId)Enum.Parse(typeof(ENUM.EngineId), engineName);

          ENUM.StateOfPurchase fanState = ShopOfDrill.getInstance().getFanPurchaseState(fanId_equip);
          ENUM.StateOfPurchase drillState = ShopOfDrill.getInstance().getDrillPurchaseState(drillId_equip);
          ENUM.StateOfPurchase engineState = ShopOfDrill.getInstance().getEnginePurchaseState(engineId_equip);
          // All three set parts must be in the Have state. If any is not, only the warning panel
          // opens.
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
          // Before an ordinary engine goes on, any equipped set part is returned to its basic
          // version, so set and ordinary parts do not stay mixed.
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
          // If the engine was a set part, it first went to BasicEngine just above and is now
          // replaced by this id.
          Drill.getInstance().equipEngine(id);
          SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.craft);
          parent.Async();
          return;
      }
  }

  /// <summary>
  /// Lock exits early. Unlock and Have are independent checks, and other states change nothing.
  /// </summary>
  void setState(ENUM.StateOfPurchase state)
  {
      if (state == ENUM.StateOfPurchase.Lock)
      {
          sprite_main.spriteName = String.Empty;
          panel_unlock.SetActive(false);
          panel_lock.SetActive(true);
          panel_use.SetActive(false);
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

          // Among owned engines, only the equipped one shows the in-use label. The others show the
          // equip button.
          if (Drill.getInstance().getCurEngineId()== id)
          {
              label_use.SetActive(true);
              btn_equip.SetActive(false);
          }
          else
          {
              label_use.SetActive(false);
              btn_equip.SetActive(true);
          }
      }

  }
}
