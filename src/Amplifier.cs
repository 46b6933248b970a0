using UnityEngine;

/// <summary>
/// Drill power amplifier: a tap, or the artificial intelligence, runs it when ready. For 20 s the
/// drill's hits are multiplied by the shop's power, then it cools down for 3 minutes.
/// </summary>
public class Amplifier : UFOSTUFF {

	private const float time = 20f;
	private const float coolTime = 180f;
	private bool ready = true;

	private static Amplifier instance;
	public static Amplifier getInstance() { return instance; }

	void Awake() {
		instance = this;
	}

	public override void asycWithUFOShop() {}

	void OnMouseUpAsButton() {
		run();
	}

	public void run() {
		if (!ready)
			return;
		StartCoroutine("amplify");
	}

	System.Collections.IEnumerator amplify() {
		ready = false;
		Drill.getInstance().setProductAmplifier(UFOShop.getInstance().getPower(ENUM.UFO_Stuff.Amplifier));
		yield return new WaitForSeconds(time);
		Drill.getInstance().setProductAmplifier(0);
		yield return new WaitForSeconds(coolTime);
		ready = true;
	}
}
