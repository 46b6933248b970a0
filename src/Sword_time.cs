using UnityEngine;
using System.Collections;

public class Sword_time : MonoBehaviour {
	
	public GameObject effect;
	
	private const float productEffect = 10f;
	private const float time = 15f;
	private bool isactive;
	
	// Use this for initialization
	void Start () {
		isactive = false;
		effect.SetActive (false);
		Timer.getInstance ().AddDayChangeListener (changeListener);
	}
	
	public void changeListener(){
		// Ignored while inactive; the listener stays registered.
		if (!gameObject.activeSelf) { return ; }

		// A day change during an active boost neither restarts nor extends the 15-second window.
		if (!isactive) {
			StartCoroutine("powerup");	
		}
	}
	
	IEnumerator powerup(){
		isactive = true;
		effect.SetActive (true);
		Drill.getInstance().setProductSward(productEffect);
		yield return new WaitForSeconds(time);
		Drill.getInstance().setProductSward(0);
		effect.SetActive (false);
		isactive = false;
	}
	


	
	// Deactivation stops powerup, so its boost ends here and a later day change can start a new
	// one.
	void OnDisable(){
		effect.SetActive (false);
		isactive = false;
		Drill.getInstance ().setProductSward (0);
	}

	// OnDisable, which runs just before this, has already ended the boost.
	void OnDestroy(){
		Timer.getInstance ().removeDayChangeListener (changeListener);
	}
}
