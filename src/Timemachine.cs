using UnityEngine;

/// <summary>
/// Time machine: a tap, or the artificial intelligence, runs it when ready. For 10 s of real time
/// the game runs the shop's power times faster, then it cools down for 2 minutes.
/// </summary>
public class Timemachine : UFOSTUFF {

	private const float time = 10f;
	private const float coolTime = 120f;
	private bool ready = true;

	private static Timemachine instance;
	public static Timemachine getInstance() { return instance; }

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
		StartCoroutine("speedUp");
	}

	System.Collections.IEnumerator speedUp() {
		ready = false;
		Time.timeScale = UFOShop.getInstance().getPower(ENUM.UFO_Stuff.Timemachine);
		float spend = 0;
		while (spend < time) {
			spend += Time.unscaledDeltaTime;
			yield return null;
		}
		Time.timeScale = 1;
		yield return new WaitForSeconds(coolTime);
		ready = true;
	}

	/// <summary>
	/// Leaving the scene while it runs would keep time fast, so the scale goes back to 1.
	/// </summary>
	void OnDestroy() {
		Time.timeScale = 1;
	}
}
