/*
 * Builds the engine crafting list. Start adds one Frame_CraftEngine for each EngineId from
 * BasicEngine up to, but not including, FocusedEngine, and passes the Panel_Drill parent to each.
 * Async refreshes every card in creation order.
 */
using UnityEngine;
using System.Collections;

public class Panel_CarftEngine : MonoBehaviour {
    public GameObject prefab_frame_CarftEngine;
    public UIGrid Grid_CraftEngine;
    public UIWidget Contaner;

    public Panel_Drill parent;

    ArrayList list_frame = new ArrayList();
    // Use this for initialization
    void Start()
    {
        for (int i = (int)ENUM.EngineId.BasicEngine; i < (int)ENUM.EngineId.FocusedEngine; i++)
        {
            GameObject temp = NGUITools.AddChild(Grid_CraftEngine.gameObject, prefab_frame_CarftEngine);
            temp.GetComponent<Frame_CraftEngine>().setFrame(ShopOfDrill.getInstance().getEnginePurchaseState((ENUM.EngineId)i), (ENUM.EngineId)i,parent);
            list_frame.Add(temp);
        }
        // The scroll container is sized to 17 cell heights, independent of how many cards were
        // made.
        Contaner.height = (int)(Grid_CraftEngine.cellHeight * 17);
        Grid_CraftEngine.Reposition();
    }

    public void Async()
    {
        for (int i = 0; i < list_frame.Count; i++)
        {
            GameObject temp = (GameObject)list_frame[i];
            temp.GetComponent<Frame_CraftEngine>().Async();
        }
    }
}
