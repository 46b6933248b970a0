using UnityEngine;

/// <summary>
/// Artificial intelligence: while on (it starts on), runs the time machine and the drill amplifier
/// whenever each is built and ready. panel_Artificial switches it.
/// </summary>
public class ArtificialInteligence : UFOSTUFF {

	private bool isOn = true;

	private static ArtificialInteligence instance;
	public static ArtificialInteligence getInstance() { return instance; }

	void Awake() {
		instance = this;
	}

	public override void asycWithUFOShop() {}

	public void on() {
		isOn = true;
	}

	public void off() {
		isOn = false;
	}

	void Update() {
		if (!isOn)
			return;
		// A built gadget is active, so its Awake has set its instance.
		if (UFOShop.getInstance().getUpgradeLevel(ENUM.UFO_Stuff.Timemachine) != 0)
			Timemachine.getInstance().run();
		if (UFOShop.getInstance().getUpgradeLevel(ENUM.UFO_Stuff.Amplifier) != 0)
			Amplifier.getInstance().run();
	}
}
