/*
 * Builds the drill crafting list. Start adds one Frame_CraftDrill per DrillId from BasicDrill up
 * to, but not including, FocusedDrill, and gives each card the Panel_Drill parent. Async refreshes
 * every card it created.
 */
using UnityEngine;
using System.Collections;

public class Panel_CarftDrill : MonoBehaviour {
    public GameObject prefab_frame_CarftDrill;
    public UIGrid Grid_CraftDrill;
    public UIWidget Contaner;

    public Panel_Drill parent;

    ArrayList list_frame = new ArrayList();
    // Use this for initialization
    void Start()
    {
        for (int i = (int)ENUM.DrillId.BasicDrill; i < (int)ENUM.DrillId.FocusedDrill; i++)
        {
            GameObject temp = NGUITools.AddChild(Grid_CraftDrill.gameObject, prefab_frame_CarftDrill);
            temp.GetComponent<Frame_CraftDrill>().setFrame(ShopOfDrill.getInstance().getDrillPurchaseState((ENUM.DrillId)i), (ENUM.DrillId)i, parent);
            list_frame.Add(temp);
        }
        // The container height is fixed at 18 cell heights, whatever the number of cards.
        Contaner.height = (int)(Grid_CraftDrill.cellHeight * 18);
        Grid_CraftDrill.Reposition();
    }

    public void Async()
    {
        for(int i=0;i<list_frame.Count;i++)
        {
            GameObject temp = (GameObject)list_frame[i];
            temp.GetComponent<Frame_CraftDrill>().Async();
        }
    }
}
