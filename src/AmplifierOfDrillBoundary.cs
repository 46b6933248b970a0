using UnityEngine;

/// <summary>
/// Shock transmitter: each time the drill breaks through a layer, it hits the next layer with the
/// shop's power times the drill's power.
/// </summary>
public class AmplifierOfDrillBoundary : UFOSTUFF {

	/// <summary>
	/// PlayerPrefs key set by save and cleared by FileManager.resetGame.
	/// </summary>
	public static readonly string isFirst = "amplifierOfDrillBoundaryFirst";

	void Awake() {
		FileManager.getInstance().addSaveFucns(save);
	}

	void Start() {
		Earth.getInstance().AddDigListener(digListener);
	}

	public override void asycWithUFOShop() {}

	public void digListener(int depth) {
		Earth.getInstance().beHited(UFOShop.getInstance().getPower(ENUM.UFO_Stuff.AmplifierOfDrillBoundary) * Drill.getInstance().getCurPower());
	}

	public void save() {
		PlayerPrefs.SetString(isFirst, "no");
	}
}
