/*
 * Shows the cargo's mineral counters on the main screen. Start creates one frame per mineral id
 * from 1 to 26, with a background divider for each odd id, then subscribes to the cargo's full and
 * unload events. While the cargo is full, the capacity indicator's TweenColor loops from white to
 * red; unloading resets and stops it.
 */
using UnityEngine;

public class Panel_mainMineralView : MonoBehaviour {
    
    public GameObject prefab_frameMineralSimple;
    public GameObject prefab_sectionSaprate;

    public UIGrid grid;
    public UIGrid gridBacground;
    public UIWidget Contaner;

    public UILabel[] label_capacityPercent;
    public GameObject tweenMaxCapacity;
    private Cargo cargo;


    void Start()
    {
        cargo = Cargo.getInstance();

        for (int i = 1; i < 27; i++)
        {
            GameObject temp = NGUITools.AddChild(grid.gameObject, prefab_frameMineralSimple);
            temp.GetComponent<frame_mineralMainScreen>().setFrame((ENUM.MineralId)i);


            if (i % 2 == 1)
                NGUITools.AddChild(gridBacground.gameObject, prefab_sectionSaprate);

        }

        Contaner.height = (int)(grid.cellHeight * 26);

        grid.Reposition();
        gridBacground.Reposition();

        cargo.addFullOfCapacityListner(OnFullOfCapacity);
        cargo.addUnloadOfCapacityListner(OnUnload);
        tween = tweenMaxCapacity.GetComponent<TweenColor>();

    }

    /// <summary>
    /// Set by the full event and cleared by the unload event. While it is true, Update reapplies
    /// the tween settings every frame.
    /// </summary>
    bool full = false;
    TweenColor tween;

    void OnFullOfCapacity()
    {
        full = true;
        tween.enabled = true;
        tween.from = Color.white;
        tween.to = Color.red;
        tween.duration = 0.5f;
        tween.style = UITweener.Style.Loop;
    }

    void OnUnload()
    {
        full = false;       
        tween.ResetToBeginning();
        tween.enabled = false;
    }

    void Update()
    {
        if (full)
            OnFullOfCapacity();

    }


}
