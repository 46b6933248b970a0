using UnityEngine;
using System.Collections;

public class Sword_swear : MonoBehaviour {
	
	public GameObject effect;
	
	private const float productEffect = 100f;
	private const float time = 10f;
	private bool isactive;

	// Use this for initialization
	void Start () {
		isactive = false;
		Earth.getInstance ().AddDigListener (digListener);
		effect.SetActive (false);
	}
	
	public void digListener(int depth){
		// Inactive objects ignore dig events but stay subscribed.
		if (!gameObject.activeSelf) { return ; }

		// A dig during an active boost neither restarts nor extends the 10-second window.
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
	



	// Deactivation stops powerup, so its boost ends here and a later dig can start a new one.
	void OnDisable(){
		effect.SetActive (false);
		isactive = false;
		Drill.getInstance ().setProductSward (0);
	}

	// OnDisable, which runs just before this, has already ended the boost.
	void OnDestroy(){
		Earth.getInstance ().removeDigListener (digListener);
	}
}
