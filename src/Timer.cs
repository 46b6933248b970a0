using UnityEngine;

/// <summary>
/// Counts the real time played, across runs, and turns day and night: each lasts 300 seconds of
/// game time, and every run starts by day.
/// </summary>
public class Timer : MonoBehaviour {

	public delegate void callback();

	private const float DAYSPAN = 300f;

	/// <summary>
	/// Seconds of real play time, counted in unscaled time so the time machine does not speed it.
	/// </summary>
	private double realTimeSpend = 0;

	private float dayTime = 0;
	private bool isSun = true;

	private callback OnDayChange;

	private static Timer instance;

	public void save() {
		PlayerPrefs.SetFloat("realTimeSpend_timer", (float)realTimeSpend);
	}

	void load() {
		if (FileManager.isFirst())
			return;
		realTimeSpend = PlayerPrefs.GetFloat("realTimeSpend_timer");
	}

	void Awake() {
		FileManager.getInstance().addSaveFucns(save);
		instance = this;
		load();
	}

	public static Timer getInstance() {
		return instance;
	}

	void Update() {
		realTimeSpend += Time.unscaledDeltaTime;
		dayTime += Time.deltaTime;
		if (dayTime >= DAYSPAN) {
			dayTime -= DAYSPAN;
			isSun = !isSun;
			if (OnDayChange != null)
				OnDayChange();
		}
	}

	public float getRealTimeSpendHour() {
		return (float)(realTimeSpend / 3600);
	}

	/// <summary>
	/// True by day.
	/// </summary>
	public bool getSun() {
		return isSun;
	}

	public void AddDayChangeListener(callback listener) {
		OnDayChange += listener;
	}

	public void removeDayChangeListener(callback listener) {
		OnDayChange -= listener;
	}
}
