using UnityEngine;

/// <summary>
/// Plays the shops' sounds once each through this object's AudioSource.
/// </summary>
public class SoundManager : MonoBehaviour {

	public enum SOUND { click, fail, money, craft }

	/// <summary>
	/// One clip per SOUND, in the enum's order.
	/// </summary>
	public AudioClip[] clips;

	private static SoundManager instance;

	void Awake() {
		instance = this;
	}

	public static SoundManager getInstance() {
		return instance;
	}

	public void playSoundOnShop(SOUND sound) {
		GetComponent<AudioSource>().PlayOneShot(clips[(int)sound]);
	}
}
