/*
 * A clickable chest on the tunnel holding a mineral kind and amount; a mouse release passes the
 * chest to OnChestClickedListener, which the chest manager assigns when it pools the chest.
 */
using UnityEngine;

public class mineralChest : MonoBehaviour {
    [HideInInspector]
    public OnClicked OnChestClickedListener;

    [HideInInspector]
    public int MineralAmount;

    [HideInInspector]
    public ENUM.MineralId MINERAL_id = ENUM.MineralId.Coal;

    public void setProperty(ENUM.MineralId mineralId, int mineralAmount) {
        MINERAL_id = mineralId;
        MineralAmount = mineralAmount;
    }

    private void OnMouseUp() {
        OnChestClickedListener(this);
    }

    public delegate void OnClicked(mineralChest chest);
}
