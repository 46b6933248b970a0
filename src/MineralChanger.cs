using UnityEngine;

/// <summary>
/// Mineral changer: a tap opens the panel that trades vibranium for a mineral.
/// </summary>
public class MineralChanger : UFOSTUFF {

	public override void asycWithUFOShop() {}

	void OnMouseUpAsButton() {
		UIparent.getInstance().open_panel_mineralchanger();
	}
}
