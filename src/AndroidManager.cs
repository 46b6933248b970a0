using UnityEngine;

/// <summary>
/// The game's side of the bridge to its Android activity: toasts, the KakaoTalk check and the
/// vibranium store. Kept across scenes, as the menu and the game both use it; the activity calls
/// back the object named "AndroidManager" by method name.
/// </summary>
public class AndroidManager : MonoBehaviour {

	private static AndroidManager instance;
	public static AndroidManager getInstance { get { return instance; } }

	private AndroidJavaObject activity;

	void Awake() {
		instance = this;
		DontDestroyOnLoad(gameObject);
		activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
	}

	public void toast(string msg) {
		activity.Call("toast", msg);
	}

	/// <summary>
	/// True once a KakaoTalk recommendation has been sent.
	/// </summary>
	public bool isKaKao() {
		return activity.Call<bool>("isKaKao");
	}

	/// <summary>
	/// Opens the store for a pack; the activity calls OnPurchased only when it is paid.
	/// </summary>
	public void Buy(string productId) {
		activity.Call("Buy", productId);
	}

	/// <summary>
	/// Called by the activity for a paid pack: vive1 gives 1000 vibranium, vive2 5000, vive3 20000.
	/// </summary>
	public void OnPurchased(string productId) {
		ulong amount = 0;
		if (productId == "vive1")
			amount = 1000;
		else if (productId == "vive2")
			amount = 5000;
		else if (productId == "vive3")
			amount = 20000;
		Cargo.getInstance().loadMineral(ENUM.MineralId.Viberanum, amount);
		FileManager.getInstance().save();
	}
}
