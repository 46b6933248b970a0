/*
 * Drives one miner card in the miner shop. setFrame stores the MinerId and parent panel and fills
 * the name, upgrade cost, speed and stars. Async works out whether the card is locked, unlockable
 * or owned from the hire count and the miners already owned. setState then toggles the panels and
 * the use button. Upgrade, UpgradeAsVibera and changeMiner act through ShopOfMiner and then have
 * the parent Panel_Miner refresh its cards. cargo is assigned in Start.
 */
using UnityEngine;


public class Frame_Miner : MonoBehaviour {
    //_____________________________________________________________
    public UILabel lable_name;//프레임에 표시될 이름
    public UILabel lable_UpgradeCost;//업그레이드에 든 돈
    public UISprite sprite_main;
    public UILabel lable_power;
    //__________________
    public GameObject panel_lock;//락킹중일때 생기는 패널
    public GameObject panel_unlock;//언락됬지만 크래프팅완료못헀을때 생길 패널
    public GameObject panel_use;//착용가능할때 해당패널이 생기도록
    //_____________________________________________________________
    public UIGrid grid_star;
    public UISprite prefab_star;
    //_____________________________________________________________
    ENUM.MinerId id;//프레임의 아이디
    Cargo cargo;
    //_____________________________________________________________
    public Panel_Miner parent_Panel;
    //______________
    public GameObject btn_use;
    //_____________________________________________________________
    /// <summary>
    /// 크래프트를 호출한걸로 업그레이드임
    /// </summary>
    public void Upgrade()
    {
        // The panel refreshes only when the upgrade succeeds.
        if (ShopOfMiner.getInstance().UpgradeMiner(cargo, MinerManagement.getInstance()))
        {
            parent_Panel.Async();
        }
    }
    public void UpgradeAsVibera()
    {
        // The result is not checked here, so the panel refreshes after every attempt.
        ShopOfMiner.getInstance().UpgradeMiner_AS_Vibera(cargo, MinerManagement.getInstance());
        parent_Panel.Async();
        
    }


    //_____________________________________________________________
    void Start()
    {
        // Upgrade and UpgradeAsVibera pass this field, which is assigned only once Start has run.
        cargo = Cargo.getInstance();
    }
    //_____________________________________________________________
    public void setFrame(ENUM.StateOfPurchase purchaseState, ENUM.MinerId id, Panel_Miner parent)
    {
        parent_Panel = parent;

        this.id = id;
        setState(purchaseState);

        lable_name.text = ShopOfMiner.getInstance().getMinerNameOfKorea(id);

        lable_UpgradeCost.text = ShopOfMiner.getInstance().getUpgradeCost(id).ToString("N0");
        sprite_main.spriteName = id.ToString();

        lable_power.text = ShopOfMiner.getInstance().getMinerSpeed(id).ToString();

        //-------------------------------------------------------------
        for (int i = 0; i < (int)id; i++)
        {
            NGUITools.AddChild(grid_star.gameObject, prefab_star.gameObject);
            grid_star.Reposition();
        }
        //_____________________________________________________________
    }
    /// <summary>
    /// 이거는 프레임 에직접 호출하지 않고 부모에서 일괄적으로 호출 함으로 해당 아이디의 상태를 읽어와
    /// 상태에 따라 프레임을 off on 하는 방식으로 하기
    /// </summary>
    public void Async()
    {
        // Until the hire count reaches maxHire, every miner except BasicMiner stays locked. After
        // that, owned miners show as Have.
        if (ShopOfMiner.getInstance().getHiredMinerNumber() < ShopOfMiner.maxHire && id != ENUM.MinerId.BasicMiner)
        {
            setState(ENUM.StateOfPurchase.Lock);
        }else if(ShopOfMiner.getInstance().getHavingStateOfMiner(id))
        {
            setState(ENUM.StateOfPurchase.Have);
        }
        else if (id == ShopOfMiner.getInstance().getHeightestLevelMinerIHave() + 1)
        {
            // Only the miner one enum step above the highest owned one can be unlocked. For
            // example, if the highest owned has value 2, only value 3 shows Unlock and higher ones
            // stay locked.
            setState(ENUM.StateOfPurchase.Unlock);
        }
        else
            setState(ENUM.StateOfPurchase.Lock);
        
    }
    public void changeMiner()
    {
        ShopOfMiner.getInstance().changeMiner(id);
        parent_Panel.Async();
    }
    /// <summary>
    /// Lock returns early. This setState never switches panel_use off in the Lock or Unlock
    /// branches.
    /// </summary>
    void setState(ENUM.StateOfPurchase state)
    {
        if (state == ENUM.StateOfPurchase.Lock)
        {
            panel_unlock.SetActive(false);
            panel_lock.SetActive(true);            
            return;
        }
        if (state == ENUM.StateOfPurchase.Unlock)
        {
            panel_unlock.SetActive(true);
            panel_lock.SetActive(false);
        }
        if (state == ENUM.StateOfPurchase.Have)
        {
            panel_unlock.SetActive(false);
            panel_lock.SetActive(false);        
            // In the Have state, the current miner shows panel_use and hides the use button. Other
            // owned miners show the button instead.
            if (MinerManagement.getInstance().getCurMinerId()==id)
            {
                panel_use.SetActive(true);
                btn_use.SetActive(false);
            }
            else
            {
                panel_use.SetActive(false);
                btn_use.SetActive(true);
            }
        }
    }
}
