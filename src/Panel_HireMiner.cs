/*
 * Builds the miner hiring list. Start creates one frame per miner id in the configured range, sets
 * each frame's purchase state and sizes the container, then refreshes every frame through Async.
 * With fewer than ten hired miners, only the basic miner is owned and the rest are locked;
 * otherwise ownership follows the shop's current miner.
 */
using UnityEngine;
using System.Collections;
using ENUM;

public class Panel_HireMiner : MonoBehaviour {

    public GameObject prefab_frame_CarftDrill;
    public UIGrid Grid_Frames;
    public UIWidget Contaner;
	public Panel_Miner parent;

    public MinerId present_startMiner;
    public MinerId present_lastMiner;

    /// <summary>
    /// Holds the Frame_Miner components in creation order; Async walks this list, so it has nothing
    /// to refresh before Start.
    /// </summary>
    public ArrayList frame_MinerList = new ArrayList();

    public void Async()
    {
        for (int i = 0; i < frame_MinerList.Count; i++)
        {
            Frame_Miner frame = (Frame_Miner)frame_MinerList[i];
            frame.Async();
        }
    }



    void Start()
    {
        if (ShopOfMiner.getInstance().getHiredMinerNumber() < 10)
        {
            for (int i = ((int)present_startMiner); i <= ((int)present_lastMiner); i++)
            {
                GameObject temp = NGUITools.AddChild(Grid_Frames.gameObject, prefab_frame_CarftDrill);
                frame_MinerList.Add(temp.GetComponent<Frame_Miner>());

                if (i == (int)MinerId.BasicMiner)
                    temp.GetComponent<Frame_Miner>().setFrame(StateOfPurchase.Have, ((MinerId)i), parent);
                else
                    temp.GetComponent<Frame_Miner>().setFrame(StateOfPurchase.Lock, ((MinerId)i),parent);
            }
        }
        else
        {
            // This branch stops before present_lastMiner, so it creates one frame fewer than the
            // other branch.
            for (int i = ((int)present_startMiner); i < ((int)present_lastMiner); i++)
            {
                GameObject temp = NGUITools.AddChild(Grid_Frames.gameObject, prefab_frame_CarftDrill);
                frame_MinerList.Add(temp.GetComponent<Frame_Miner>());


                // Example: if the current miner is id 3, ids up to 3 are owned, id 4 is unlockable
                // and id 5 onward stay locked.
                if (i <= (int)ShopOfMiner.getInstance().getCurMiner())
                    temp.GetComponent<Frame_Miner>().setFrame(StateOfPurchase.Have, ((MinerId)i),parent);
                else if (i == ((int)ShopOfMiner.getInstance().getCurMiner() + 1))
                    temp.GetComponent<Frame_Miner>().setFrame(StateOfPurchase.Unlock, ((MinerId)i),parent);
                else
                    temp.GetComponent<Frame_Miner>().setFrame(StateOfPurchase.Lock, ((MinerId)i), parent);

            }

        }
        Contaner.height = (int)(Grid_Frames.cellHeight * 11);
        Grid_Frames.Reposition();

        Async();
    }



}
