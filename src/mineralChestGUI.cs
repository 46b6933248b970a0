/*
 * Drives the chest pop-up in three steps: Show fills in the mineral and shows the closed chest,
 * openChest swaps to the open one, and getMineral hides both and adds the stored mineral to Cargo.
 */
using UnityEngine;

public class mineralChestGUI : Singleton<mineralChestGUI> {
    public UISprite sprite_mineral;
    public UILabel label_mineralAmount;

    public GameObject gui_closedChest;
    public GameObject gui_opendChest;

    private ENUM.MineralId mineralid;
    private int mineralamount;

    public void Show(ENUM.MineralId id, int amount) {
        UIparent.getInstance().beforeOpen();
        mineralid = id;
        mineralamount = amount;

        // The sprite is looked up by the enum name, so the atlas needs a sprite named after each
        // mineral id.
        sprite_mineral.spriteName = mineralid.ToString();
        label_mineralAmount.text = amount.ToString();

        gui_closedChest.SetActive(true);
        gui_opendChest.SetActive(false);
    }

    public void openChest() {
        UIparent.getInstance().beforeOpen();
        gui_closedChest.SetActive(false);
        gui_opendChest.SetActive(true);
    }

    public void getMineral() {
        UIparent.getInstance().beforeClose();
        gui_closedChest.SetActive(false);
        gui_opendChest.SetActive(false);
        Cargo.getInstance().loadMineral(mineralid, (ulong)mineralamount);
    }
}
