using UnityEngine;

/// <summary>
/// Gold chest detector: glows while a gold chest is in the shaft; a tap moves the camera to it.
/// </summary>
public class ChestDetector : UFOSTUFF {

	/// <summary>
	/// The glow, shown while ChestManager knows a gold chest.
	/// </summary>
	public GameObject effect;

	public override void asycWithUFOShop() {}

	void Update() {
		effect.SetActive(ChestManager.getInstance().getExistGoldchestDepth() != -1);
	}

	void OnMouseUpAsButton() {
		int depth = ChestManager.getInstance().getExistGoldchestDepth();
		if (depth == -1)
			return;
		Scrolling.getInstance().setPoisition(-depth * ENUM.Unit.DEPTHUNIT);
	}
}
