/*
 * Builds the fan crafting list. Start creates one Frame_CraftFan for each FanId from BasicFan up
 * to, but not including, FocusedFan. Async then refreshes each stored card.
 */
using UnityEngine;
using System.Collections;

public class Panel_CraftFan : MonoBehaviour {
    public GameObject prefab_frame_CarftFan;
    public UIGrid Grid_CraftFan;
    public UIWidget Contaner;

    public Panel_Drill parent;

    ArrayList list_frame = new ArrayList();
    // Use this for initialization
    void Start()
    {
        for (int i = (int)ENUM.FanId.BasicFan; i < (int)ENUM.FanId.FocusedFan; i++)
        {
            GameObject temp = NGUITools.AddChild(Grid_CraftFan.gameObject, prefab_frame_CarftFan);
            temp.GetComponent<Frame_CraftFan>().setFrame(ShopOfDrill.getInstance().getFanPurchaseState((ENUM.FanId)i), (ENUM.FanId)i,parent);
            list_frame.Add(temp);
        }
        // Container height is fixed at 18 cell heights, whatever the number of fans.
        Contaner.height = (int)(Grid_CraftFan.cellHeight * 18);
        Grid_CraftFan.Reposition();
        // Deactivating and then reactivating this object fires Unity's disable and enable
        // callbacks on it and its active children once the grid has been laid out.
        this.gameObject.SetActive(false);
        this.gameObject.SetActive(true);
    }

    public void Async()
    {
        for (int i = 0; i < list_frame.Count; i++)
        {
            GameObject temp = (GameObject)list_frame[i];
            temp.GetComponent<Frame_CraftFan>().Async();
        }
    }
}
